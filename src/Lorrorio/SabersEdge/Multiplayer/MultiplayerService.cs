/*
 * Makes the multiplayer backend calls: fetching matches for an event, claiming a participation
 * reward and setting the player's nickname, each sent with the base class's
 * SendSecureRequestWithTokenValidation. Each method builds its endpoint from EndpointUrl, fills in
 * a request object and sends it with AuthenticatedHeaders. In the response callback, an
 * unsuccessful response is reported as Failure; otherwise the body is decoded with GameSerializer,
 * and a DecodeFailedException also becomes Failure. The interface methods are explicitly
 * implemented, so they can be called only through IMultiplayerService.
 */
namespace Lorrorio.SabersEdge.Multiplayer
{
	using System;
	using Thrift;
	using Thrift.Transport;
	using Thrift.Protocol;
	using UnityEngine;
	using Lorrorio.SabersEdge.Data;
	using Lorrorio.Http;
	using Lorrorio.SabersEdge.Services;
	using Lorrorio.SabersEdge.Serialization;
     	
	public class MultiplayerService : BackendServiceBase, IMultiplayerService
	{		
        public MultiplayerService()
            : base()
        {
        }

        /// <summary>
        /// Posts the event id. onComplete receives Success with the decoded matches, or Failure
        /// with null when the request fails or the body can't be decoded. A null onComplete is
        /// allowed; the outcome is then simply dropped.
        /// </summary>
        void IMultiplayerService.GetMatches(int eventId, Action<MultiplayerServiceResult, ServiceResponseMultiplayerGetMatches> onComplete)
        {   
            string endpoint = string.Format("{0}/multiplayer/matchmaking/match", EndpointUrl);
            
            ServiceRequestMultiplayerGetMatches request = new ServiceRequestMultiplayerGetMatches()
            {
                Event_id = eventId
            };
            
            SendSecureRequestWithTokenValidation(endpoint, HttpMethod.POST, AuthenticatedHeaders, request, (response) =>
            {
                if (!response.Succeeded)
                {
                    if (onComplete != null) onComplete(MultiplayerServiceResult.Failure, null);
                    return;
                }
                
                ServiceResponseMultiplayerGetMatches matchResponse = null;
                
                try
                {
                    matchResponse = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseMultiplayerGetMatches>(response.ResponseData);
                }
                catch (DecodeFailedException)
                {
                    if (onComplete != null) onComplete(MultiplayerServiceResult.Failure, null);
                    return;
                }
                
                if (onComplete != null) onComplete(MultiplayerServiceResult.Success, matchResponse);
            });
        }
        
        /// <summary>
        /// Unlike the other two methods, this one invokes onComplete without a null check, so
        /// callers must pass a callback.
        /// </summary>
        void IMultiplayerService.ClaimReward(int eventId, Action<MultiplayerServiceResult, ServiceResponseMultiplayerSendParticipationReward> onComplete)
        {   
            string endpoint = string.Format("{0}/multiplayer/events/reward", EndpointUrl);
            
            ServiceRequestMultiplayerSendParticipationReward request = new ServiceRequestMultiplayerSendParticipationReward()
            {
                Event_id = eventId
            };
            
            SendSecureRequestWithTokenValidation(endpoint, HttpMethod.POST, AuthenticatedHeaders, request, (response) =>
            {
                if (!response.Succeeded)
                {
                	// Not pretty, but since its the only case where a conflict will happen.
                	if (response.StatusCode == 409)
                	{
                		onComplete(MultiplayerServiceResult.Conflict, null);
                	}
                	else
                	{
                    	onComplete(MultiplayerServiceResult.Failure, null); 
                    }
                    return;
                }
                
                ServiceResponseMultiplayerSendParticipationReward rewardResponse = null;
                
                try
                {
                    rewardResponse = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseMultiplayerSendParticipationReward>(response.ResponseData);
                }
                catch (DecodeFailedException)
                {
                    onComplete(MultiplayerServiceResult.Failure, null);
                    return;
                }
                
                onComplete(MultiplayerServiceResult.Success, rewardResponse);
            });
        }
        
        /// <summary>
        /// The HTTP status code is passed to onComplete in every outcome, including failures. On a
        /// decode failure it is the status of a response that otherwise succeeded.
        /// </summary>
        void IMultiplayerService.SetNickname(string nickname, Action<MultiplayerServiceResult, ServerProfile, int> onComplete)
        {
            string endpoint = string.Format("{0}/player/nickname", EndpointUrl);
            
            var request = new ServiceRequestSetNickname()
            {
                Nickname = nickname
            };
            
            // Nickname changes use PUT rather than POST, and go to the player path instead of the
            // multiplayer one.
            SendSecureRequestWithTokenValidation(endpoint, HttpMethod.PUT, AuthenticatedHeaders, request, (response) =>
            {
                if (!response.Succeeded)
                {
                    if (onComplete != null) onComplete(MultiplayerServiceResult.Failure, null, response.StatusCode);
                    return;
                }
                
                ServerProfile nicknameResponse = null;

                try
                {
                    nicknameResponse = GameSerializer.DecodeWithConfigurableFormat<ServerProfile>(response.ResponseData);
                }
                catch (DecodeFailedException)
                {
                    if (onComplete != null) onComplete(MultiplayerServiceResult.Failure, null, response.StatusCode);
                    return;
                }
                
                if (onComplete != null) onComplete(MultiplayerServiceResult.Success, nicknameResponse, response.StatusCode);  
            });
        }
	}
}
