using System;

namespace Lorrorio.Http
{
    /// <summary>
    /// One HTTP request. The response members are valid once the Send callback runs.
    /// </summary>
    public interface IHttpRequest
    {
        string URL { get; }

        /// <summary>
        /// True for a 2xx answer.
        /// </summary>
        bool Succeeded { get; }

        /// <summary>
        /// The HTTP status; 0 when no answer came, -1001 when the request timed out.
        /// </summary>
        int StatusCode { get; }

        string StatusMessage { get; }

        byte[] ResponseData { get; }

        string ResponseText { get; }

        /// <summary>
        /// Sends the request; the callback runs on the engine's frame loop once it has ended.
        /// </summary>
        void Send(Action<IHttpRequest> onComplete);
    }
}
