/*
 * Sends serialized game-service requests over HTTP and handles their failures in one shared way.
 * Subclasses build a header set from ThriftHeaders or AuthenticatedHeaders and pass it, with a
 * request object, to CreateRequest, CreateSecureRequest or SendSecureRequestWithTokenValidation.
 * Each of these encodes the body, optionally gzips it, sends it, and routes the response through
 * RenewTokenNeeded and then HandleFailureWithTokenValidation. A 401 stops the flow and offers a
 * reload of the title screen. Status 0, the native timeout code, 503 and 504 park the request in a
 * static queue behind a retry popup, and the queue drains one request at a time as retries
 * succeed.
 */
using System;
using System.Collections.Generic;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

namespace Lorrorio.SabersEdge.Services
{
    public abstract class BackendServiceBase
    {
        private const string AcceptHeader = "Accept";
        private const string AuthorizationHeader = "Authorization";
        private const string ContentLengthHeader = "Content-Length";
        private const string ContentTypeHeader = "Content-Type";
        private const string ContentEncodingHeader = "Content-Encoding";
        private const string AcceptEncodingHeader = "Accept-Encoding";
        private const string ThriftTypeHeader = "x-thrift-type";
        static readonly IHttpFactory _httpFactory = new HttpFactory();
        /// <summary>
        /// Holds everything needed to send a failed request again, so a retry re-encodes
        /// requestData rather than reusing the earlier bytes.
        /// </summary>
        private struct FailedRequest
        {
            public string Uri;
            public HttpMethod Method;
            public Dictionary<string,string> Headers;
            public ServiceRequestBase RequestData;
            public Action<IHttpRequest> OnComplete;
        }
        /// <summary>
        /// Static, so it is shared by every service instance, and any retryable failure from any
        /// service joins the same queue.
        /// </summary>
        static Queue<FailedRequest> _failedRequests = new Queue<FailedRequest>();
        /// <summary>
        /// Tracks whether the retry popup is showing and _onRetryConnection is subscribed, so that
        /// the handler is added only once and removed before the popup closes.
        /// </summary>
        static bool _connectionErrorPopupOpen = false;
        static Action _onRetryConnection = null;
        static readonly int _nativeTimeoutErrorCode = -1001;

        protected BackendServiceBase() {}

        protected string EndpointUrl
        {
            get
            {
                return BuildInfo.ServiceAppBasedConnectRootUrl( ServiceId.LorrorioGameGateway, ConfiguredItem.app );
            }
        }

        /// <summary>
        /// Builds a new dictionary on each access, so the send methods can add body headers to it
        /// without touching other requests.
        /// </summary>
        protected Dictionary<string, string> ThriftHeaders
        {
            get
            {
                SerializationFormat serializationFormat = GameSerializer.GetConfiguredSerializationFormat();
                string contentTypeHeader = GetContentTypeHeader(serializationFormat);
                Dictionary<string, string> headers = new Dictionary<string, string>
                {
                    { AcceptHeader, contentTypeHeader }
                };

                // Only Thrift formats get the x-thrift-type header; plain Json gets only Accept.
                if (serializationFormat.IsThrift())
                {
                    headers[ThriftTypeHeader] = "Request";
                }

                return headers;
            }
        }

        /// <summary>
        /// Reads the account token at the moment of access, so a renewed token is picked up by the
        /// next request that asks for these headers.
        /// </summary>
        protected Dictionary<string, string> AuthenticatedHeaders
        {
            get
            {
                string contentTypeHeader = GetContentTypeHeader(GameSerializer.GetConfiguredSerializationFormat());
                return new Dictionary<string, string>
                {
                    { AuthorizationHeader, string.Format("Bearer {0}", DataManager.Instance.Account.Token) },
                    { AcceptHeader, contentTypeHeader }
                };
            }
        }

        int? _timeoutMilliseconds;
        /// <summary>
        /// Reads the build-configured timeout on first use and caches it for the life of this
        /// instance.
        /// </summary>
        int TimeoutMilliseconds
        {
            get { 
                if (!_timeoutMilliseconds.HasValue)
                {
                    _timeoutMilliseconds = BuildInfo.ClientUnityAppHttpRequestTimeoutInMilliseconds;
                }
                
                return _timeoutMilliseconds.Value;
            }
        }

        /// <summary>
        /// Maps the configured format to a MIME type, for example ThriftJson gives
        /// "application/x-thrift-json". Any value not listed falls back to the binary Thrift type.
        /// </summary>
        private static string GetContentTypeHeader(SerializationFormat format)
        {
            switch (format)
            {
                case SerializationFormat.ThriftBinary:
                    return "application/x-thrift";
                case SerializationFormat.ThriftJson:
                    return "application/x-thrift-json";
                case SerializationFormat.ThriftSimpleJson:
                case SerializationFormat.Json:
                    return "application/json";
                default:
                    return "application/x-thrift";
            }
        }

        /// <summary>
        /// Returns true only for a 401, and in that case takes over the UI. It closes the
        /// connection-error popup, unsubscribing the retry handler if it was open, and opens the
        /// generic "Popup" so that OK reloads the title. Callers return at once on true, so
        /// onComplete is never called for a 401.
        /// </summary>
        bool RenewTokenNeeded(IHttpRequest response)
        {
            bool tokenExpired = response.StatusCode == 401;
            if (tokenExpired)
            {
                if (_connectionErrorPopupOpen)
                {
                    UIPopupConnectionError.Instance.CenterButtonClicked -= _onRetryConnection;
                    _connectionErrorPopupOpen = false;
                }
                UIPopupConnectionError.Instance.Close();
                UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
                if (popup!=null)
                {
                    // Declared as null first so the lambda can refer to itself and unsubscribe on
                    // its first click, which stops it from firing again on later uses of the
                    // shared popup.
                    Action onRestablishConnection = null;
                    onRestablishConnection =
                    () =>
                    {
                        popup.CenterButtonClicked -= onRestablishConnection;
                        TransitionManager.Instance.ReloadTitle();
                    };
                    popup.CenterButtonClicked += onRestablishConnection;
                    popup.Open(
                        PopupMessage.RestablishConnectionTitle,
                        PopupMessage.RestablishConnectionDesc,
                        PopupMessage.ButtonOk,
                        true,
                        false);
                }
            }
            return tokenExpired;
        }

        protected void CreateRequest(
            string uri,
            HttpMethod method,
            Dictionary<string, string> headers,
            ServiceRequestBase requestData,
            Action<IHttpRequest> onComplete
            )
        {
            CreateRequest(false, uri, method, headers, requestData, onComplete);
        }
        
        protected void CreateSecureRequest(
                        string uri,
                        HttpMethod method,
                        Dictionary<string, string> headers,
                        ServiceRequestBase requestData,
                        Action<IHttpRequest> onComplete
            )
        {
            CreateRequest(true, uri, method, headers, requestData, onComplete);
        }

        /// <summary>
        /// The headers dictionary is changed in place, so the caller's dictionary keeps
        /// Content-Length and Content-Type after the call.
        /// </summary>
        private void CreateRequest(
            bool secure,
            string uri,
            HttpMethod method,
            Dictionary<string, string> headers,
            ServiceRequestBase requestData,
            Action<IHttpRequest> onComplete
            )
        {
            byte[] encodedRequestData = null;
            if (requestData != null)
            {
                encodedRequestData = GameSerializer.EncodeWithConfigurableFormat(requestData as Thrift.Protocol.TBase);
                // Compression needs both the request's opt-in and a build setting of exactly
                // "gzip". Content-Length is set afterward, so it gives the compressed size.
                if (requestData.UsesCompression() && BuildInfo.AppHttpAcceptEncoding == "gzip")
                {
                    encodedRequestData = CompressionHelper.CompressData(encodedRequestData);
                    headers[ContentEncodingHeader] = "gzip";
                }

                headers[ContentLengthHeader] = encodedRequestData.Length.ToString();
                // Copies Accept into Content-Type, so when requestData is non-null the headers
                // must already hold Accept. Both header properties add it.
                headers[ContentTypeHeader] = headers[AcceptHeader];
            }
            
            // Only the non-secure path passes NativeRequestOptions.ForceNative. Both paths use the
            // cached TimeoutMilliseconds.
            IHttpRequest http = secure
                ? _httpFactory.CreateSecure(uri, method, headers, encodedRequestData, TimeoutMilliseconds)
                : _httpFactory.Create(uri, method, headers, encodedRequestData, NativeRequestOptions.ForceNative, TimeoutMilliseconds);
            
            Action<IHttpRequest> handleResponse = response =>
            {
                if (RenewTokenNeeded(response))
                {
                    return;
                }
                // Passes false, so a later retry of this request goes through CreateSecureRequest.
                HandleFailureWithTokenValidation(false, response, uri, method, headers, requestData, onComplete);
            };
            http.Send(handleResponse);
        }

        /// <summary>
        /// Same encoding as CreateRequest, always sent through CreateSecure. It passes true, so
        /// retries of requests from here come back through this method.
        /// </summary>
        protected void SendSecureRequestWithTokenValidation(
            string uri,
            HttpMethod method,
            Dictionary<string, string> headers,
            ServiceRequestBase requestData,
            Action<IHttpRequest> onComplete
            )
        {
            byte[] encodedRequestData = null;
            if (requestData != null)
            {
                encodedRequestData = GameSerializer.EncodeWithConfigurableFormat(requestData as Thrift.Protocol.TBase);

                if (requestData.UsesCompression() && BuildInfo.AppHttpAcceptEncoding == "gzip")
                {
                    encodedRequestData = CompressionHelper.CompressData(encodedRequestData);
                    headers[ContentEncodingHeader] = "gzip";
                }

                headers[ContentLengthHeader] = encodedRequestData.Length.ToString();
                headers[ContentTypeHeader] = headers[AcceptHeader];
            }
            
            IHttpRequest http = _httpFactory.CreateSecure(uri, method, headers, encodedRequestData, TimeoutMilliseconds);
            
            Action<IHttpRequest> handleResponse = response =>
            {
                if (RenewTokenNeeded(response))
                {
                    return;
                }
                HandleFailureWithTokenValidation(true, response, uri, method, headers, requestData, onComplete);
            };
            http.Send(handleResponse);
        }

        void HandleFailureWithTokenValidation(bool validateToken, IHttpRequest response, string uri, HttpMethod method, Dictionary<string, string> headers, ServiceRequestBase requestData, Action<IHttpRequest> onComplete)
        {
            // A retryable failure needs both Succeeded false and a status in the set. Status 0 and
            // the native timeout code count as lost connection, 503 and 504 count as a busy
            // server. Every other response, including other failed ones, goes to onComplete.
            if (!response.Succeeded && (response.StatusCode == 0 || response.StatusCode == _nativeTimeoutErrorCode || response.StatusCode == 503 || response.StatusCode == 504))
            {
                FailedRequest failedRequest = new FailedRequest();
                failedRequest.Uri = uri;
                failedRequest.Method = method;
                failedRequest.Headers = headers;
                failedRequest.RequestData = requestData;
                failedRequest.OnComplete = onComplete;
                // The request is queued even when no popup instance exists. In that case no click
                // handler is subscribed to retry it.
                _failedRequests.Enqueue(failedRequest);

                UIPopupConnectionError popup = UIPopupConnectionError.Instance;
                if (popup != null)
                {
                    if (_connectionErrorPopupOpen)
                    {
                        // The popup is already up, for example after a retry has failed again, so
                        // it only calls DisplayReconnecting(false), undoing the true set when
                        // Retry was clicked.
                        popup.DisplayReconnecting(false);
                    }
                    else
                    {
                        _connectionErrorPopupOpen = true;
                        // The handler captures this failure's validateToken, and that flag then
                        // picks the resend method for every request dequeued by later clicks.
                        _onRetryConnection = () =>
                        {
                            popup.DisplayReconnecting(true);
                            RetryNextFailedRequest(validateToken);
                        };
                        popup.CenterButtonClicked += _onRetryConnection;
                        // Chooses the message from the status. For example, 504 shows ServerBusy,
                        // while 0 shows ConnectionFailed.
                        if (response.StatusCode == 0 || response.StatusCode == _nativeTimeoutErrorCode)
                        {
                            popup.Open(
                                PopupMessage.ConnectionFailedTitle,
                                PopupMessage.ConnectionFailedMessage,
                                PopupMessage.ButtonRetry,
                                true,
                                false);
                        }
                        else
                        {
                            popup.Open(
                                PopupMessage.ServerBusyTitle,
                                PopupMessage.ServerBusyMessage,
                                PopupMessage.ButtonRetry,
                                true,
                                false);
                        }
                    }
                }
            }
            else
            {
                // onComplete runs before the queue check, so a caller sees its response before any
                // parked request is resent.
                if (onComplete != null)
                {
                    onComplete(response);
                }

                // The popup closes only once the queue is empty. Until then each success sends the
                // next queued request, so the queue drains one at a time, in order.
                if (_failedRequests.Count == 0)
                {
                    if (_connectionErrorPopupOpen)
                    {
                        UIPopupConnectionError popup = UIPopupConnectionError.Instance;
                        if (popup != null)
                        {
                            popup.CenterButtonClicked -= _onRetryConnection;
                            popup.Close();
                        }
                        _connectionErrorPopupOpen = false;
                    }
                }
                else
                {
                    RetryNextFailedRequest(validateToken);
                }
            }
        }

        /// <summary>
        /// Dequeues at most one request. Its response comes back through
        /// HandleFailureWithTokenValidation, which either queues it again or continues the chain.
        /// It does nothing when the queue is empty.
        /// </summary>
        void RetryNextFailedRequest(bool validateToken)
        {
            if (_failedRequests.Count > 0)
            {
                FailedRequest failedRequest = _failedRequests.Dequeue();
                if (validateToken)
                {
                    // Resends with the stored headers dictionary, which already holds the earlier
                    // Content-Length and Content-Type. Those entries are overwritten when the body
                    // is encoded again.
                    SendSecureRequestWithTokenValidation(
                        failedRequest.Uri,
                        failedRequest.Method,
                        failedRequest.Headers,
                        failedRequest.RequestData,
                        failedRequest.OnComplete);
                }
                else
                {
                    CreateSecureRequest(
                        failedRequest.Uri,
                        failedRequest.Method,
                        failedRequest.Headers,
                        failedRequest.RequestData,
                        failedRequest.OnComplete);
                }
            }

        }
    }
}
