/*
 * Queries and joins time-limited events on the backend. GetEvents and GetEventById fetch event
 * definitions with GET requests, while JoinMultiplayerEvent posts a join request carrying the
 * event id. Each response callback follows one pattern: an unsuccessful response is logged with
 * its URL, status and body text and reported as Failure with a null payload. Otherwise the body is
 * decoded into the expected Thrift type, and only a decoded object is reported as Success. In
 * debug builds the two fetch methods also log the decoded object re-encoded as JSON.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using System;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Social;
using Lorrorio.Http;
using Lorrorio.Unity.BuildTools;

namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
    public class EventService : BackendServiceBase, IEventService
    {
        /// <summary>
        /// Reads every event from EndpointUrl + "/events"; the request has no body.
        /// </summary>
        void IEventService.GetEvents(Action<EventServiceResult, Data.Events> onComplete)
        {            
            var url = string.Format("{0}/events", EndpointUrl);

            SendSecureRequestWithTokenValidation(url, HttpMethod.GET, AuthenticatedHeaders, null, response =>
            {
                if (!response.Succeeded)
                {
                    // The log holds the request URL, HTTP status code, status message and raw
                    // response text, because the callback itself receives only Failure and null.
                    UnityEngine.Debug.LogError(string.Format(
                                                    "[EventService] GetEvents request to url ({0}) failed with code ({1}), status ({2}), text ({3}).", 
                                                    response.URL,
                                                    response.StatusCode,
                                                    response.StatusMessage,
                                                    response.ResponseText));

                    onComplete(EventServiceResult.Failure, null);
                    return;
                }

                // A DecodeFailedException is caught here and reported as Failure.
                Data.Events events = null;
                try
                {
                    events = GameSerializer.DecodeWithConfigurableFormat<Data.Events>(response.ResponseData);
                }
                catch (DecodeFailedException e)
                {
                    UnityEngine.Debug.LogError(string.Format(
                                                    "[EventService] GetEvents request failed ({0}). Could not parse Thrift from backend response: ({1}).", 
                                                    e.Message, 
                                                    response.ResponseText));

                    onComplete(EventServiceResult.Failure, null);
                    return;
                }
                // Only debug builds do this extra work. The decoded object is encoded again as
                // ThriftSimpleJson and turned into a UTF-8 string. Regex.Unescape then makes
                // escape sequences such as \n appear as the characters they stand for.
                if (BuildInfo.AppBuildIsDebug)
                {
                    UnityEngine.Debug.Log(string.Format(
                                                    "[EventService] GetEvents to URL ({0}) succeeded with response ({1})", 
                                                    response.URL, 
                                                    System.Text.RegularExpressions.Regex.Unescape( 
                                                        System.Text.Encoding.UTF8.GetString(GameSerializer.Encode(events, SerializationFormat.ThriftSimpleJson)) ) ) );
                }

                onComplete(EventServiceResult.Success, events);
            });
        }

        /// <summary>
        /// Joins the given multiplayer event by POSTing a ServiceRequestMultiplayerJoinEvent whose
        /// Event_id is mpEvent.Id; mpEvent must be non-null, since its Id is read before anything
        /// is sent.
        /// </summary>
        void IEventService.JoinMultiplayerEvent(MultiplayerEvent mpEvent, Action<EventServiceResult, ServiceResponseMultiplayerJoinEvent> onComplete)
        {            
            var url = string.Format("{0}/multiplayer/events/join", EndpointUrl);

            ServiceRequestMultiplayerJoinEvent request = new ServiceRequestMultiplayerJoinEvent();
            request.Event_id = mpEvent.Id;

            SendSecureRequestWithTokenValidation(url, HttpMethod.POST, AuthenticatedHeaders, request, response =>
            {
                if (!response.Succeeded)
                {
                    // The event id is added to the log so a failed join can be matched to the
                    // event it targeted.
                    UnityEngine.Debug.LogError(string.Format(
                                                    "[EventService] JoinMultiplayerEvent request to url ({0}) failed with code ({1}), status ({2}), text ({3}), id ({4}).",
                                                    response.URL,
                                                    response.StatusCode,
                                                    response.StatusMessage,
                                                    response.ResponseText,
                                                    mpEvent.Id));
                    // This call has no null check, unlike the two below, so onComplete must be
                    // non-null whenever the request itself fails.
                    onComplete(EventServiceResult.Failure, null);
                    return;
                }

                // As in GetEvents and GetEventById, a decode failure here is caught and reported
                // as Failure.
                ServiceResponseMultiplayerJoinEvent joinResponse = null;
                try
                {
                    joinResponse = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseMultiplayerJoinEvent>(response.ResponseData);
                }
                catch (DecodeFailedException e)
                {
                    UnityEngine.Debug.LogError(string.Format(
                                                    "[EventService] JoinMultiplayerEvent request failed ({0}). Could not parse Thrift from backend response: ({1}).", 
                                                    e.Message, 
                                                    response.ResponseText));
                    
                    // With this check a caller may pass no callback and still reach this path when
                    // a reply arrives but cannot be decoded.
                    if( onComplete != null )                 
                    {
                        onComplete(EventServiceResult.Failure, null);
                    }
                    return;
                }

                // The decoded join response goes to the caller unchanged; the service keeps no
                // state from it.
                if ( onComplete != null )  
                {
                    onComplete(EventServiceResult.Success, joinResponse);
                }

            });
        }

        /// <summary>
        /// Fetches one event definition; the id is formatted straight into the path, so for id
        /// "abc" the URL is EndpointUrl + "/events/abc".
        /// </summary>
        void IEventService.GetEventById(string eventDefinitionId, Action<EventServiceResult, Data.Event> onComplete)
        {            
            var url = string.Format("{0}/events/{1}", EndpointUrl, eventDefinitionId);

            SendSecureRequestWithTokenValidation(url, HttpMethod.GET, AuthenticatedHeaders, null, response =>
            {
                if (!response.Succeeded)
                {
                    // Carries the same diagnostic fields as GetEvents plus the requested id.
                    UnityEngine.Debug.LogError(string.Format(
                                                    "[EventService] GetEventById request to url ({0}) failed with code ({1}), status ({2}), text ({3}), id ({4}).", 
                                                    response.URL,
                                                    response.StatusCode,
                                                    response.StatusMessage,
                                                    response.ResponseText,
                                                    eventDefinitionId));

                    onComplete(EventServiceResult.Failure, null);
                    return;
                }

                // As in GetEvents, a decode failure is caught and reported as Failure.
                Data.Event eventById = null;
                try
                {
                    eventById = GameSerializer.DecodeWithConfigurableFormat<Data.Event>(response.ResponseData);
                }
                catch (DecodeFailedException e)
                {
                    UnityEngine.Debug.LogError(string.Format(
                                                    "[EventService] GetEventById ({0}) request failed ({1}). Could not parse Thrift from backend response: ({2}).", 
                                                    eventDefinitionId,
                                                    e.Message, 
                                                    response.ResponseText));

                    onComplete(EventServiceResult.Failure, null);
                    return;
                }
                // Produces the same debug-only JSON dump as GetEvents, applied to the single
                // decoded event and tagged with its id.
                if (BuildInfo.AppBuildIsDebug)
                {
                    UnityEngine.Debug.Log(string.Format(
                                                    "[EventService] GetEventById ({0}) to URL ({1}) succeeded with response ({2})", 
                                                    eventDefinitionId,
                                                    response.URL, 
                                                    System.Text.RegularExpressions.Regex.Unescape( 
                                                        System.Text.Encoding.UTF8.GetString(GameSerializer.Encode(eventById, SerializationFormat.ThriftSimpleJson)) ) ) );
                }

                onComplete(EventServiceResult.Success, eventById);
            });
        }

    }

}
