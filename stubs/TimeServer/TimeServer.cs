// Replacement for the game's time server (GameManager.GetServerTime), not part of Unity: answers any HTTP request on 127.0.0.1 with the current UTC time.
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

/// <summary>A plain HTTP/1.1 server on a free loopback port. Every request, whatever its path, gets the current UTC time as
/// text in ISO 8601 with 'Z' (e.g. 2025-01-31T12:00:00.0000000Z), which DateTime.TryParse(...).ToUniversalTime() reads back to the same instant.</summary>
public static class TimeServer
{
    private static string url;

    /// <summary>Starts the server on a background thread (once) and returns its URL, e.g. http://127.0.0.1:41234/time.</summary>
    public static string Start()
    {
        if (url != null)
            return url;
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        new Thread(() => Accept(listener)) { IsBackground = true, Name = "TimeServer" }.Start();
        url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/time";
        return url;
    }

    private static void Accept(TcpListener listener)
    {
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            Task.Run(() => Answer(client));
        }
    }

    private static void Answer(TcpClient client)
    {
        using (client)
        {
            try
            {
                client.ReceiveTimeout = 5000;
                NetworkStream stream = client.GetStream();
                // Read the request head (up to the blank line); the request itself does not matter.
                var head = new StringBuilder();
                var buffer = new byte[1024];
                while (!head.ToString().Contains("\r\n\r\n"))
                {
                    int n = stream.Read(buffer, 0, buffer.Length);
                    if (n <= 0) break;
                    head.Append(Encoding.ASCII.GetString(buffer, 0, n));
                }
                byte[] body = Encoding.UTF8.GetBytes(DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
                stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
                stream.Write(body);
            }
            catch (Exception) { } // a client that went away or sent nothing
        }
    }
}
