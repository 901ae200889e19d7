// Stands in for Unity's UnityEngine.WWW and WWWForm: real HTTP requests, finished on the main thread during a frame.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Unity's WWWForm also takes int fields, binary data and headers, and switches to multipart
    /// once binary data is added. This one only builds a URL-encoded string of text fields.
    /// </summary>
    public class WWWForm
    {
        readonly StringBuilder m_Fields = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (m_Fields.Length > 0) m_Fields.Append('&');
            m_Fields.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
        }

        internal byte[] data { get { return Encoding.UTF8.GetBytes(m_Fields.ToString()); } }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        internal static readonly HttpClient s_Http = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        bool m_Done;
        byte[] m_Bytes = new byte[0];
        string m_Error;

        public WWW(string url) : this(url, (byte[])null) { }
        public WWW(string url, WWWForm form) : this(url, form.data) { }

        WWW(string url, byte[] postData)
        {
            HttpRequestMessage request;
            try { request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url); }
            catch (Exception e) { m_Error = e.Message; m_Done = true; return; }
            if (postData != null)
            {
                request.Content = new ByteArrayContent(postData);
                request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
            }
            Run(request);
        }

        async void Run(HttpRequestMessage request)
        {
            byte[] bytes = new byte[0];
            string error = null;
            try
            {
                using (HttpResponseMessage response = await s_Http.SendAsync(request))
                {
                    bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) { error = e.Message; }
            EngineHost.Post(() => { m_Bytes = bytes; m_Error = error; m_Done = true; });
        }

        public bool isDone { get { return m_Done; } }
        public string error { get { return m_Error; } }
        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
        public override bool keepWaiting { get { return !m_Done; } }

        public void Dispose() { }
    }
}
