// Part of the stand-in for the Unity engine (UnityEngine.dll): WWW, a download that finishes over frames.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Fetches a URL in the background: http(s) to a loopback host through HttpClient (other hosts are refused:
    /// nothing leaves this machine), file:// URLs and plain paths from disk. A coroutine yielding it resumes once it is done.
    /// </summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        // No proxy and no redirects: a request can only reach the loopback host it names.
        private static readonly HttpClient _client = new HttpClient(new HttpClientHandler { UseProxy = false, AllowAutoRedirect = false });
        private volatile bool _isDone;
        private string _error;

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            Task.Run(() => Fetch(url, postData));
        }

        public string url { get; private set; }

        public override bool keepWaiting
        {
            get { return !_isDone; }
        }

        /// <summary>Null on success; the reason otherwise.</summary>
        public string error
        {
            get { return _isDone ? _error : null; }
        }

        /// <summary>A texture for the downloaded image (nothing is decoded: it only carries the URL as its name).</summary>
        public Texture2D texture
        {
            get { return new Texture2D { name = url }; }
        }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        public void Dispose()
        {
        }

        private async Task Fetch(string address, byte[] postData)
        {
            try
            {
                Uri uri;
                if (!Uri.TryCreate(address, UriKind.Absolute, out uri) || uri.IsFile)
                {
                    string path = uri != null && uri.IsFile ? uri.LocalPath : address;
                    if (!File.Exists(path))
                    {
                        _error = "Couldn't open file " + path;
                    }
                }
                else if (!uri.IsLoopback)
                {
                    _error = "Cannot connect to destination host " + uri.Host;
                }
                else
                {
                    HttpResponseMessage response = postData == null
                        ? await _client.GetAsync(uri)
                        : await _client.PostAsync(uri, new ByteArrayContent(postData));
                    if (!response.IsSuccessStatusCode)
                    {
                        _error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                _error = e.Message;
            }
            _isDone = true;
        }
    }
}
