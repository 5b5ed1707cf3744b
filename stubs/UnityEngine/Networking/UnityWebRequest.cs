// Stand-in for UnityEngine.Networking's UnityWebRequest (not the real engine): real HTTP through HttpClient, run in the background while frames go on. Stand-in-only API: pendingCount, WaitForPending.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        private static readonly HttpClient client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        public string url;
        public string method = "GET";
        /// <summary>Seconds before the request is given up; 0 waits without limit (Unity's default).</summary>
        public int timeout;
        public DownloadHandler downloadHandler;

        private volatile bool done;
        private Task running;
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();

        private static int s_Pending;

        /// <summary>Stand-in only (the game never calls it): requests sent and not yet done.</summary>
        public static int pendingCount => Volatile.Read(ref s_Pending);

        /// <summary>Stand-in only: blocks (wall-clock) until no request is in flight or <paramref name="seconds"/> have passed; true when none is left.
        /// The frame loop runs faster than real time, so a caller that wants a request answered before game time moves on waits here first.</summary>
        public static bool WaitForPending(float seconds)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (pendingCount > 0)
            {
                if (clock.Elapsed.TotalSeconds >= seconds) return false;
                Thread.Sleep(1);
            }
            return true;
        }

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };

        public bool isDone => done;
        public Result result { get; private set; } = Result.InProgress;
        /// <summary>Null on success; otherwise what went wrong (e.g. "Request timeout", "HTTP/1.1 404 Not Found").</summary>
        public string error { get; private set; }
        public long responseCode { get; private set; }

        /// <summary>Starts the request in the background; the returned operation is done when the answer (or the failure) is in.
        /// On a failure the download handler holds no data (text "") and error says why.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (running != null)
                throw new InvalidOperationException("UnityWebRequest has already been sent; its method cannot be called twice.");
            Interlocked.Increment(ref s_Pending);
            running = Task.Run(Run);
            return new UnityWebRequestAsyncOperation(this);
        }

        private async Task Run()
        {
            byte[] body = Array.Empty<byte>();
            try
            {
                using var timer = new CancellationTokenSource();
                if (timeout > 0)
                    timer.CancelAfter(TimeSpan.FromSeconds(timeout));
                using var both = CancellationTokenSource.CreateLinkedTokenSource(timer.Token, cancel.Token);
                try
                {
                    Uri uri = ToUri(url);
                    if (uri.IsFile)
                    {
                        body = await File.ReadAllBytesAsync(uri.LocalPath, both.Token);
                        Finish(Result.Success, null, 200);
                    }
                    else
                    {
                        using var request = new HttpRequestMessage(new HttpMethod(method), uri);
                        using var response = await client.SendAsync(request, both.Token);
                        body = await response.Content.ReadAsByteArrayAsync(both.Token);
                        if (response.IsSuccessStatusCode)
                            Finish(Result.Success, null, (long)response.StatusCode);
                        else
                            Finish(Result.ProtocolError, "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase, (long)response.StatusCode);
                    }
                }
                catch (OperationCanceledException) when (timer.IsCancellationRequested)
                {
                    Finish(Result.ConnectionError, "Request timeout", 0);
                }
            }
            catch (OperationCanceledException) { Finish(Result.ConnectionError, "Request aborted", 0); }
            catch (Exception e) { Finish(Result.ConnectionError, e.GetBaseException().Message, 0); }
            if (result != Result.Success && result != Result.ProtocolError)
                body = Array.Empty<byte>();
            downloadHandler?.Receive(body);
            done = true;
            Interlocked.Decrement(ref s_Pending);
        }

        private void Finish(Result result, string error, long code) { this.result = result; this.error = error; responseCode = code; }

        /// <summary>A rooted path without a scheme is read as a file, as Unity does with file:// URLs.</summary>
        private static Uri ToUri(string url)
        {
            if (string.IsNullOrEmpty(url))
                throw new ArgumentException("URL is empty");
            if (Path.IsPathRooted(url) && !url.Contains("://"))
                return new Uri(Path.GetFullPath(url));
            return new Uri(url, UriKind.Absolute);
        }

        public void Abort() { if (!done) cancel.Cancel(); }

        public void Dispose() { Abort(); }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; }
        public UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }
        public override bool isDone => webRequest.isDone;
    }

    /// <summary>Holds what a request downloaded once it is done.</summary>
    public abstract class DownloadHandler : IDisposable
    {
        private byte[] received;
        internal void Receive(byte[] bytes) { received = bytes; }
        public byte[] data => received;
        public string text => received == null ? "" : System.Text.Encoding.UTF8.GetString(received);
        public bool isDone => received != null;
        public void Dispose() { }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }
}
