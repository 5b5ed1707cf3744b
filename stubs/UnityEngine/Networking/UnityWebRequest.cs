// Stand-in for UnityEngine.Networking's UnityWebRequest (not the real engine): real HTTP GET through HttpClient, run in the background while frames go on. Stand-in-only API: WaitForPending.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        private static readonly HttpClient client = new HttpClient();
        private static int s_Pending;

        private readonly string url;
        /// <summary>Seconds before the request is given up; 0 waits without limit (Unity's default).</summary>
        public int timeout;
        public DownloadHandler downloadHandler;
        internal volatile bool done;

        /// <summary>Stand-in only: blocks (wall-clock) until no request is in flight or <paramref name="seconds"/> have passed.
        /// The frame loop runs faster than real time, so a caller that wants a request answered before game time moves on waits here first.</summary>
        public static void WaitForPending(float seconds)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (Volatile.Read(ref s_Pending) > 0 && clock.Elapsed.TotalSeconds < seconds)
                Thread.Sleep(1);
        }

        public UnityWebRequest(string url) { this.url = url; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri) { downloadHandler = new DownloadHandler() };

        /// <summary>Starts the request in the background; the returned operation is done when the answer (or the failure) is in.
        /// On a failure the download handler holds no data (text "").</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // Unity refuses to send one request twice; this stub starts another background fetch
            // on every call.
            Interlocked.Increment(ref s_Pending);
            Task.Run(Run);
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
                using var response = await client.GetAsync(url, timer.Token);
                body = await response.Content.ReadAsByteArrayAsync(timer.Token);
            }
            catch (Exception) { } // no answer
            downloadHandler.Receive(body);
            done = true;
            Interlocked.Decrement(ref s_Pending);
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        private readonly UnityWebRequest request;
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { this.request = request; }
        public override bool isDone => request.done;
    }

    /// <summary>Holds what a request downloaded once it is done.</summary>
    public class DownloadHandler
    {
        public byte[] data { get; private set; }
        internal void Receive(byte[] bytes) { data = bytes; }
        public string text => System.Text.Encoding.UTF8.GetString(data);
    }
}
