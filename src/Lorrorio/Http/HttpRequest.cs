/*
 * Sends one HTTP request through a static HttpClient shared by all instances and keeps the outcome
 * in fields that the properties read. Send starts the async exchange, whose header and body setup
 * runs within that call, and then starts a coroutine that polls each frame until the task
 * completes before calling onComplete. The exchange writes status, message and data on pool
 * threads. Until the callback runs, the properties hold their initial values: StatusCode 0 and
 * empty data. A timeout, any other failure and an HTTP reply all end in the same fields and are
 * told apart by StatusCode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using Lorrorio.Core;

namespace Lorrorio.Http
{
    /// <summary>
    /// A request sent with HttpClient. The exchange runs off the frame loop; a coroutine on the
    /// CoroutineHelper waits for it and runs the callback on the frame loop.
    /// </summary>
    public class HttpRequest : IHttpRequest
    {
        /// <summary>
        /// Negative, so a timeout is distinguished both from other failures, which leave 0, and
        /// from any HTTP status.
        /// </summary>
        private const int TimeoutStatusCode = -1001;

        private static readonly HttpClient _client = new HttpClient(new HttpClientHandler
        {
            UseProxy = false,
            AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
        })
        {
            // Infinite, so only each request's own token ends a slow exchange; a Timeout on the
            // shared client would apply to every request.
            Timeout = System.Threading.Timeout.InfiniteTimeSpan
        };

        private readonly string _url;
        private readonly HttpMethod _method;
        private readonly Dictionary<string, string> _headers;
        private readonly byte[] _body;
        private readonly int _timeoutMilliseconds;

        private int _statusCode;
        private string _statusMessage = string.Empty;
        private byte[] _responseData = new byte[0];

        public HttpRequest(string url, HttpMethod method, Dictionary<string, string> headers, byte[] body, int timeoutMilliseconds)
        {
            _url = url;
            _method = method;
            // Null headers become an empty set, so Exchange can always enumerate them.
            _headers = headers ?? new Dictionary<string, string>();
            _body = body;
            _timeoutMilliseconds = timeoutMilliseconds;
        }

        public string URL
        {
            get { return _url; }
        }

        public bool Succeeded
        {
            // For example, 200 and 204 succeed, while 304, 0 and -1001 do not.
            get { return _statusCode >= 200 && _statusCode < 300; }
        }

        public int StatusCode
        {
            get { return _statusCode; }
        }

        public string StatusMessage
        {
            get { return _statusMessage; }
        }

        public byte[] ResponseData
        {
            get { return _responseData; }
        }

        public string ResponseText
        {
            get { return Encoding.UTF8.GetString(_responseData); }
        }

        public void Send(Action<IHttpRequest> onComplete)
        {
            System.Threading.Tasks.Task exchange = Exchange();
            SingletonBehaviour<CoroutineHelper>.Instance.StartCoroutine(DeliverOnFrame(exchange, onComplete));
        }

        /// <summary>
        /// Delivers on a later frame, even when the exchange has already ended: as with Unity's
        /// WWW, the callback never runs inside the Send that starts the request.
        /// </summary>
        private IEnumerator DeliverOnFrame(System.Threading.Tasks.Task exchange, Action<IHttpRequest> onComplete)
        {
            do
            {
                // The do-while yields before its first test, so onComplete always waits at least
                // one frame.
                yield return null;
            }
            while (!exchange.IsCompleted);
            if (onComplete != null)
            {
                onComplete(this);
            }
        }

        private async System.Threading.Tasks.Task Exchange()
        {
            var request = new HttpRequestMessage(new System.Net.Http.HttpMethod(_method.ToString()), _url);
            if (_body != null)
            {
                request.Content = new ByteArrayContent(_body);
            }
            foreach (KeyValuePair<string, string> header in _headers)
            {
                // Content-Length follows from the body; the other content headers go on the body.
                if (string.Equals(header.Key, "Content-Length", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                // Headers that the request's own collection refuses, such as Content-Type, are
                // retried on the content. When there is no body, they are dropped.
                if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null)
                {
                    request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }

            // A timeout of 0 or less gives a source that never cancels by itself, so the exchange
            // may wait indefinitely.
            using (var timeout = _timeoutMilliseconds > 0 ? new CancellationTokenSource(_timeoutMilliseconds) : new CancellationTokenSource())
            {
                try
                {
                    // ConfigureAwait(false) lets the rest of the method run on a pool thread. The
                    // coroutine reads the fields this writes only after IsCompleted.
                    using (HttpResponseMessage response = await _client.SendAsync(request, timeout.Token).ConfigureAwait(false))
                    {
                        // The body is read for every status, not only 2xx, and the status code is
                        // written last.
                        _responseData = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        _statusMessage = response.ReasonPhrase ?? string.Empty;
                        _statusCode = (int)response.StatusCode;
                    }
                }
                catch (OperationCanceledException)
                {
                    // Any cancellation lands here, and the only token passed is the timeout's, so
                    // it is reported as a timeout.
                    _statusMessage = "The request timed out";
                    _statusCode = TimeoutStatusCode;
                }
                catch (Exception e)
                {
                    // Other failures keep the exception's message with status 0, and ResponseData
                    // stays empty.
                    _statusMessage = e.Message;
                    _statusCode = 0;
                }
            }
        }
    }
}
