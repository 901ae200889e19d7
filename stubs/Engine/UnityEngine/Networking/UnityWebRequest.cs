// Stands in for Unity's UnityEngine.Networking.UnityWebRequest and its handlers: a real HTTP request whose data reach the
// download handler on the main thread, chunk by chunk, during frames.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;

namespace UnityEngine.Networking
{
    public class DownloadHandler : IDisposable
    {
        protected virtual bool ReceiveData(byte[] data, int dataLength) { return true; }
        protected virtual void ReceiveContentLength(int contentLength) { }
        protected virtual void CompleteContent() { }
        protected virtual float GetProgress() { return 0f; }

        internal bool OnData(byte[] data) { return ReceiveData(data, data.Length); }
        internal void OnLength(int length) { ReceiveContentLength(length); }
        internal void OnComplete() { CompleteContent(); }
        internal float Progress { get { return GetProgress(); } }

        public void Dispose() { }
    }

    public class DownloadHandlerScript : DownloadHandler { }

    public class UploadHandler : IDisposable
    {
        public void Dispose() { }
    }

    public class UnityWebRequest : IDisposable
    {
        public const string kHttpVerbGET = "GET";

        readonly string m_Url, m_Method;
        readonly DownloadHandler m_Handler;
        readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
        long m_ResponseCode;
        bool m_NetworkError;
        string m_Error;

        /// <summary>
        /// The upload handler is ignored and no body is sent, whereas Unity sends the upload
        /// handler's data as the request body.
        /// </summary>
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            m_Url = url;
            m_Method = method;
            m_Handler = downloadHandler;
        }

        public int timeout { get; set; }
        public bool isHttpError { get { return m_ResponseCode >= 400; } }
        public bool isNetworkError { get { return m_NetworkError; } }
        public string error { get { return m_Error; } }

        public AsyncOperation Send()
        {
            var op = new AsyncOperation();
            Run(op);
            return op;
        }

        async void Run(AsyncOperation op)
        {
            DownloadHandler handler = m_Handler;
            try
            {
                if (timeout > 0) m_Cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
                var request = new HttpRequestMessage(new HttpMethod(m_Method), m_Url);
                using (HttpResponseMessage response = await WWW.s_Http.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, m_Cancel.Token))
                {
                    long? length = response.Content.Headers.ContentLength;
                    EngineHost.Post(() =>
                    {
                        m_ResponseCode = (int)response.StatusCode;
                        if (!response.IsSuccessStatusCode) m_Error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                        if (length.HasValue) handler?.OnLength((int)length.Value);
                    });
                    using (Stream stream = await response.Content.ReadAsStreamAsync(m_Cancel.Token))
                    {
                        var buffer = new byte[65536];
                        int n;
                        while ((n = await stream.ReadAsync(buffer, 0, buffer.Length, m_Cancel.Token)) > 0)
                        {
                            byte[] chunk = new byte[n];
                            Array.Copy(buffer, chunk, n);
                            EngineHost.Post(() =>
                            {
                                if (handler != null && !handler.OnData(chunk)) m_Cancel.Cancel();
                                if (handler != null) op.m_Progress = handler.Progress;
                            });
                        }
                    }
                }
                EngineHost.Post(() =>
                {
                    if (!m_Cancel.IsCancellationRequested) handler?.OnComplete();
                    else Fail("Request aborted");
                    op.Complete();
                });
            }
            catch (Exception e)
            {
                EngineHost.Post(() =>
                {
                    Fail(e is OperationCanceledException ? "Request timeout" : e.Message);
                    op.Complete();
                });
            }
        }

        void Fail(string error)
        {
            m_NetworkError = true;
            m_Error = error;
        }

        public void Dispose() { m_Cancel.Cancel(); }
    }
}
