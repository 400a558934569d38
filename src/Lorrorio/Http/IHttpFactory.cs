/*
 * Makes IHttpRequest objects. Create also takes NativeRequestOptions and CreateSecure does not;
 * both take a timeout in milliseconds.
 */
using System.Collections.Generic;

namespace Lorrorio.Http
{
    public interface IHttpFactory
    {
        IHttpRequest Create(string url, HttpMethod method, Dictionary<string, string> headers, byte[] body, NativeRequestOptions options, int timeoutMilliseconds);

        IHttpRequest CreateSecure(string url, HttpMethod method, Dictionary<string, string> headers, byte[] body, int timeoutMilliseconds);
    }
}
