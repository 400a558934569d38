using System.Collections.Generic;

namespace Lorrorio.Http
{
    /// <summary>
    /// Makes requests over System.Net.Http. A secure request differs only in its URL's scheme,
    /// which the caller gives.
    /// </summary>
    public class HttpFactory : IHttpFactory
    {
        public IHttpRequest Create(string url, HttpMethod method, Dictionary<string, string> headers, byte[] body, NativeRequestOptions options, int timeoutMilliseconds)
        {
            return new HttpRequest(url, method, headers, body, timeoutMilliseconds);
        }

        public IHttpRequest CreateSecure(string url, HttpMethod method, Dictionary<string, string> headers, byte[] body, int timeoutMilliseconds)
        {
            return new HttpRequest(url, method, headers, body, timeoutMilliseconds);
        }
    }
}
