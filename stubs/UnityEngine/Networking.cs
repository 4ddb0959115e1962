// Stand-in for UnityEngine.Networking.UnityWebRequest (form POST only) and UnityEngine.WWWForm:
// a real HTTP POST made with System.Net on a background thread; result, error and
// downloadHandler.text are given as Unity gives them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    /// <summary>Form fields, sent url-encoded (application/x-www-form-urlencoded).</summary>
    public class WWWForm
    {
        /// <summary>
        /// Form fields are kept in order and url-encoded into the request body. SendWebRequest
        /// posts that body on a background thread, where Exchange writes it and turns an HTTP error
        /// status back into a response to read, and Run records a connection failure. isDone is set
        /// last, so callers polling it find result and error already filled in.
        /// </summary>
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));


        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&",
            fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value))));
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; } = new byte[0];
        public string text => Encoding.UTF8.GetString(data);
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }
        public UnityWebRequest webRequest { get; }
        public override bool isDone => webRequest.isDone;

    }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Unity's enum also has DataProcessingError, which this stub never reports.
        /// </summary>
        public enum Result { InProgress, Success, ConnectionError, ProtocolError }

        readonly byte[] body;
        volatile bool done;
        volatile HttpWebRequest pending;

        UnityWebRequest(string url, string method, byte[] body)
        {
            this.url = url; this.method = method; this.body = body;
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest(uri, "POST", formData.data);
        }

        public string url { get; }
        public string method { get; }
        public bool isDone => done;
        public Result result { get; private set; } = Result.InProgress;
        /// <summary>Null on success; "HTTP/1.1 500 Internal Server Error" for an HTTP error status.</summary>
        public string error { get; private set; }
        public DownloadHandler downloadHandler { get; } = new DownloadHandler();

        /// <summary>Starts the request on a background thread; the operation is done when it ends.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var operation = new UnityWebRequestAsyncOperation(this);
            new Thread(Run) { IsBackground = true, Name = "UnityWebRequest " + url }.Start();
            return operation;
        }

        void Run()
        {
            try { Exchange(); }
            catch (Exception e)
            {
                result = Result.ConnectionError;
                error = ConnectionMessage(e);
            }
            finally
            {
                pending = null;
                done = true;
            }
        }

        void Exchange()
        {
            HttpWebResponse response;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = body.Length;
                request.ServicePoint.Expect100Continue = false;
                pending = request;
                using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response is HttpWebResponse r) { response = r; }
            using (response) Read(response);
        }

        void Read(HttpWebResponse response)
        {
            long code = (long)response.StatusCode;
            using (var ms = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(ms);
                downloadHandler.data = ms.ToArray();
            }
            if (code >= 400)
            {
                result = Result.ProtocolError;
                error = "HTTP/" + response.ProtocolVersion + " " + code + " " + response.StatusDescription;
            }
            else result = Result.Success;
        }

        static string ConnectionMessage(Exception e)
        {
            switch ((e as WebException)?.Status)
            {
                case WebExceptionStatus.ConnectFailure: return "Cannot connect to destination host";
                case WebExceptionStatus.NameResolutionFailure: return "Cannot resolve destination host";
                case WebExceptionStatus.Timeout: return "Request timeout";
                case WebExceptionStatus.RequestCanceled: return "Request aborted";
                default: return e.Message;
            }
        }

        /// <summary>Aborts a request still in progress.</summary>
        public void Dispose()
        {
            pending?.Abort();
        }
    }
}
