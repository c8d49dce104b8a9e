// Stand-in for UnityEngine.Networking.UnityWebRequest: a real HTTP GET (System.Net.Http), done
// synchronously in Send so that runs repeat; the operation it returns is then already done.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        internal byte[] bytes = new byte[0];

        /// <summary>The response body as UTF-8 text.</summary>
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
    }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// url and method are plain fields here, so changing them after Send is not stopped; in
        /// Unity, setting them once the request is sent throws InvalidOperationException.
        /// </summary>
        public string url;
        public string method = "GET";
        /// <summary>Seconds before the request is given up as an error; 0 means no limit.</summary>
        public int timeout;
        /// <summary>
        /// Every request gets a download handler here, including ones made with the two-argument
        /// constructor; Unity's constructors without handler arguments attach none.
        /// </summary>
        public DownloadHandler downloadHandler = new DownloadHandler();

        public bool isDone { get; private set; }
        public bool isError { get; private set; }
        public long responseCode { get; private set; }

        bool sent;
        bool disposed;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET");
        }

        public AsyncOperation Send()
        {
            if (disposed) throw new ObjectDisposedException("UnityWebRequest");
            if (sent) throw new InvalidOperationException("UnityWebRequest has already been sent; its fields cannot be altered");
            sent = true;
            Perform();
            isDone = true;
            return new Operation(this);
        }

        /// <summary>What Send returns: a coroutine waiting on it resumes once the request is done.</summary>
        sealed class Operation : AsyncOperation
        {
            readonly UnityWebRequest request;

            internal Operation(UnityWebRequest request) { this.request = request; }

            public override bool isDone { get { return request.isDone; } }
        }

        void Perform()
        {
            try
            {
                using (var client = new HttpClient())
                using (var request = new HttpRequestMessage(new HttpMethod(method), url))
                using (var limit = new CancellationTokenSource())
                {
                    client.Timeout = Timeout.InfiniteTimeSpan;
                    if (timeout > 0) limit.CancelAfter(TimeSpan.FromSeconds(timeout));
                    using (HttpResponseMessage response = client.Send(request, limit.Token))
                    using (Stream body = response.Content.ReadAsStream(limit.Token))
                    using (var buffer = new MemoryStream())
                    {
                        responseCode = (long)response.StatusCode;
                        body.CopyTo(buffer);
                        downloadHandler.bytes = buffer.ToArray();
                    }
                }
            }
            catch (OperationCanceledException)
            {
                Fail();
            }
            catch (Exception e) when (e is HttpRequestException || e is IOException || e is UriFormatException || e is ArgumentException || e is NotSupportedException)
            {
                Fail();
            }
        }

        void Fail()
        {
            isError = true;
            responseCode = 0;
            downloadHandler.bytes = new byte[0];
        }

        public void Dispose()
        {
            // This only sets the flag that Send checks; the response fields stay readable.
            disposed = true;
        }
    }
}
