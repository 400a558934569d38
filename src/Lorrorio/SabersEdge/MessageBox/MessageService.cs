/*
 * Talks to the backend message endpoints under EndpointUrl. Each call sends an authenticated
 * request and decodes the response body. It reports through the callback: Success with the decoded
 * data, or Failure when the response did not succeed or decoding threw. On failure, list results
 * come back as an empty sequence and single messages as null. Claiming also applies the returned
 * inventory and profile to game state before reporting. GetFriends sends no request and reports an
 * empty list after one second.
 */
using Lorrorio.Core;
using Lorrorio.Unity.BuildTools;
using Lorrorio.Http;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using System;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using System.Linq;
using System.Collections;
using Lorrorio.SabersEdge.Store;

namespace Lorrorio.SabersEdge.MessageBox
{
	public class MessageService : BackendServiceBase, IMessageService
	{
		void IMessageService.GetUserMessages(Action<ServiceResult, IEnumerable<Message>> onComplete)
		{
			// For a base value B this yields "B/messages".
			string endpoint = string.Format("{0}/messages", EndpointUrl);

			SendSecureRequestWithTokenValidation(endpoint, HttpMethod.GET, AuthenticatedHeaders, null, response => 
			{
				if (!response.Succeeded)
				{
					// Failure passes an empty sequence rather than null, so callers can enumerate
					// the result without a check.
					onComplete(ServiceResult.Failure, Enumerable.Empty<Message>());
					return;
				}

				Messages messages = null;
				try
				{
					messages = GameSerializer.DecodeWithConfigurableFormat<Messages>(response.ResponseData);
				}
				catch (Exception)
				{
					onComplete(ServiceResult.Failure, Enumerable.Empty<Message>());
					return;
				}

				// Called outside the try, so an exception thrown by the callback is not caught and
				// turned into a second, Failure, callback.
				onComplete(ServiceResult.Success, messages.MessageList);
			});
		}

		void IMessageService.ClaimMessageGift(Message message, 
		                                      Action<ServiceResult, Message> onComplete)
		{
			// The message Id is placed in the path, as in "B/messages/{Id}/claim".
			string endpoint = string.Format("{0}/messages/{1}/claim", EndpointUrl, message.Id);

			SendSecureRequestWithTokenValidation(endpoint, HttpMethod.POST, AuthenticatedHeaders, null, response => 
			{
				if (!response.Succeeded)
				{
					onComplete(ServiceResult.Failure, null);
					return;
				}

				ServiceResponseClaimGift responseClaimGift = null;
				PlayerItem profile = null;
				try
				{
					responseClaimGift = GameSerializer.DecodeWithConfigurableFormat<ServiceResponseClaimGift>(response.ResponseData);
					profile = Serializer.JsonDecode<PlayerItem>(responseClaimGift.Profile.Properties);
				}
				catch (Exception)
				{
					onComplete(ServiceResult.Failure, null);
					return;
				}

				// Runs only after both decodes succeed. It applies inventory and profile,
				// broadcasts the profile through MvvmLight and records the reward. The callback
				// comes last, so its handler already sees the updated state.
				ServerData.Parse(responseClaimGift.Inventory, profile);
				Messenger.Default.Send(new OnPlayerProfileReceivedEvent(profile));

				DataTracker.Instance.OnRewardEarned(responseClaimGift.Gift, StoreLocation.MessageBox);

				onComplete(ServiceResult.Success, responseClaimGift.Message);
			});
		}

		void IMessageService.ReadMessage(Message message, 
		                                 Action<ServiceResult, Message> onComplete)
		{
			// POST to "B/messages/{Id}/read"; the response body is decoded as the updated Message.
			string endpoint = string.Format("{0}/messages/{1}/read", EndpointUrl, message.Id);

			SendSecureRequestWithTokenValidation(endpoint, HttpMethod.POST, AuthenticatedHeaders, null, response => 
			{
				if (!response.Succeeded)
				{
					onComplete(ServiceResult.Failure, null);
					return;
				}

				Message updatedMessage = null;
				try
				{
					updatedMessage = GameSerializer.DecodeWithConfigurableFormat<Message>(response.ResponseData);
				}
				catch (Exception)
				{
					onComplete(ServiceResult.Failure, null);
					return;
				}

				onComplete(ServiceResult.Success, updatedMessage); 
			});
		}

		void IMessageService.DeleteMessage(Message message, Action<ServiceResult, Message> onComplete)
		{
			// DELETE on the message's own path. The body is decoded as a Message, though the
			// controller's handler refetches the list instead of using it.
			string endpoint = string.Format("{0}/messages/{1}", EndpointUrl, message.Id);

			SendSecureRequestWithTokenValidation(endpoint, HttpMethod.DELETE, AuthenticatedHeaders, null, response => 
			{
				if (!response.Succeeded)
				{
					onComplete(ServiceResult.Failure, null);
					return;
				}

				Message updatedMessage = null;
				try
				{
					updatedMessage = GameSerializer.DecodeWithConfigurableFormat<Message>(response.ResponseData);
				}
				catch (Exception)
				{
					onComplete(ServiceResult.Failure, null);
					return;
				}

				onComplete(ServiceResult.Success, updatedMessage); 
			});
		}

		void IMessageService.GetFriends(Action<ServiceResult, IEnumerable<Friend>> onComplete)
		{
			// Hands the GetMockFriends enumerator to Task; no backend request is made.
			new Task(GetMockFriends(onComplete), true);
		}

		private IEnumerator GetMockFriends(Action<ServiceResult, IEnumerable<Friend>> onComplete)
		{
			// Waits one second, then reports Success with an empty friend list.
			yield return new WaitForSeconds(1);
			onComplete(ServiceResult.Success, Enumerable.Empty<Friend>());
		}
	}
}
