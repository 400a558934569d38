/*
 * Turns message-box events into IMessageService calls and reports the results back through the
 * shared dispatchers. Assigning each dispatcher subscribes this controller's handlers at once, and
 * OnDestroy removes them again. Fetched messages are cached in one list that is cleared on every
 * fetch. A failed fetch sets a flag, so the next feed opening fetches again. Opening an unread
 * message first marks it read on the server and blocks input while waiting.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Notifier;
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Unity.BuildTools;
using Lorrorio.SabersEdge.Store;

namespace Lorrorio.SabersEdge.MessageBox
{
	public class MessageBoxController : MonoBehaviour, IMessageBoxController
	{
		private IMessageDataEventDispatcher _messageDataEventDispatcher;
		private IFriendDataEventDispatcher _friendDataEventDispatcher;
		private IFightEventDispatcher _fightEventDispatcher;
		private IFeedEventDispatcher _feedEventDispatcher;
		private ITabSelectionEventDispatcher _tabSelectionEventDispacher;
		private SubscriptionDispatcher _subscriptionDispatcher;

		private IMessageService _messageService;

		/// <summary>
		/// Cleared and refilled on each fetch. The same List instance is passed to listeners every
		/// time.
		/// </summary>
		private List<Message> _globalMessages = new List<Message>();
		
		/// <summary>
		/// Set by a failed fetch; OnOpenFeed clears it and fetches again.
		/// </summary>
		private bool _failedToRetreiveMessages;

		IMessageDataEventDispatcher IMessageBoxController.MessageDataEventDispatcher
		{
			get { return _messageDataEventDispatcher; }
			// Subscribes the send, gift, delete and claim handlers as soon as the dispatcher is
			// assigned.
			set
			{
				_messageDataEventDispatcher = value;
				_messageDataEventDispatcher.OnMessageSent.AddListener(SendMessage);
				_messageDataEventDispatcher.OnGiftSent.AddListener(SendGift);
				_messageDataEventDispatcher.OnMessageDeleted.AddListener(DeleteMessage);
				_messageDataEventDispatcher.OnClaimMessageGift.AddListener(ClaimMessageGift);
			}
		}

		IFriendDataEventDispatcher IMessageBoxController.FriendDataEventDispatcher
		{
			get { return _friendDataEventDispatcher; }
			set { _friendDataEventDispatcher = value; }
		}

		IFightEventDispatcher IMessageBoxController.FightEventDispatcher
		{
			get { return _fightEventDispatcher; }
			set
			{
				_fightEventDispatcher = value;
				_fightEventDispatcher.OnStartFight.AddListener(StartPrefight);
			}
		}

		IFeedEventDispatcher IMessageBoxController.FeedEventDispatcher
		{
			get { return _feedEventDispatcher; }
			set
			{
				_feedEventDispatcher = value;
				_feedEventDispatcher.OnMessageClicked.AddListener(OnMessageOpen);
				_feedEventDispatcher.OnClaimClicked.AddListener(OnMessageOpen);
			}
		}

		ITabSelectionEventDispatcher IMessageBoxController.TabSelectionEventDispatcher
		{
			get { return _tabSelectionEventDispacher; }
			set
			{
				_tabSelectionEventDispacher = value;
				_tabSelectionEventDispacher.OnOpenFeed.AddListener(OnOpenFeed);
			}
		}

		SubscriptionDispatcher IMessageBoxController.SubscriptionDispatcher
		{
			get { return _subscriptionDispatcher; }
			set
			{
				_subscriptionDispatcher = value;
				_subscriptionDispatcher.OnRefreshMessagesRequired.AddListener(RefreshMessages);
			}
		}

		IMessageService IMessageBoxController.MessageService
		{
			get { return _messageService; }
			set { _messageService = value; }
		}

		/// <summary>
		/// Removes MvvmLight registrations for this object, then detaches from every dispatcher
		/// that was assigned. The null checks cover a controller destroyed before it was wired. The
		/// friend-data dispatcher has no listeners from this class, so it is skipped.
		/// </summary>
		private void OnDestroy() 
		{
			Messenger.Default.Unregister(this);
			
			if (_messageDataEventDispatcher != null)
			{
				_messageDataEventDispatcher.OnMessageSent.RemoveListener(SendMessage);
				_messageDataEventDispatcher.OnGiftSent.RemoveListener(SendGift);
				_messageDataEventDispatcher.OnMessageDeleted.RemoveListener(DeleteMessage);
				_messageDataEventDispatcher.OnClaimMessageGift.RemoveListener(ClaimMessageGift);
			}

			if (_feedEventDispatcher != null)
			{
				_feedEventDispatcher.OnMessageClicked.RemoveListener(OnMessageOpen);
				_feedEventDispatcher.OnClaimClicked.RemoveListener(OnMessageOpen);
			}

			if (_fightEventDispatcher != null)
			{
				_fightEventDispatcher.OnStartFight.RemoveListener(StartPrefight);
			}
			
			if (_tabSelectionEventDispacher != null)
			{
				_tabSelectionEventDispacher.OnOpenFeed.RemoveListener(OnOpenFeed);
			}	

			if (_subscriptionDispatcher != null)
			{
				_subscriptionDispatcher.OnRefreshMessagesRequired.RemoveListener(RefreshMessages);
			}
		}

		private void RefreshMessages()
		{
			_messageService.GetUserMessages(OnMessagesReceived);
		}

		/// <summary>
		/// The cache is cleared before the result is checked. After a failure it is empty, no event
		/// is raised, and the flag is set. For example, a successful fetch of 3 messages leaves 3
		/// cached; a failing fetch after it leaves 0 cached and the flag true.
		/// </summary>
		public void OnMessagesReceived(ServiceResult result, IEnumerable<Message> messages)
		{
			_globalMessages.Clear();
			if (result == ServiceResult.Success)
			{
				foreach (Message message in messages)
				{
					_globalMessages.Add(message);
				}
				_messageDataEventDispatcher.OnMessagesReceived.Invoke(_globalMessages);
			}
			else
			{
				_failedToRetreiveMessages = true;
			}
		}


		/// <summary>
		/// Only a successful result is forwarded; a failure raises nothing.
		/// </summary>
		private void OnFriendsReceived(ServiceResult result, IEnumerable<Friend> friends)
		{
			if (result == ServiceResult.Success)
				_friendDataEventDispatcher.OnFriendsRetrieved.Invoke(friends);
		}

		private void SendMessage(Friend friend, string text)
		{
		}

		private void SendGift(Friend friend, Gear gear)
		{
		}

		/// <summary>
		/// On success the whole list is fetched again rather than removing one entry from the
		/// cache. A failure is only logged.
		/// </summary>
		private void DeleteMessage(Message message)
		{
			_messageService.DeleteMessage(message, 
				(result, updatedMessage) =>
				{
					if (result == ServiceResult.Success)
					{
						RefreshMessages();
					}
					else
					{
						Debug.LogWarning("Message delete request failed: " + result);
					}
				});
		}

		/// <summary>
		/// A Survey message opens the survey site first, but the claim request is still sent for
		/// every message type.
		/// </summary>
		private void ClaimMessageGift(Message message)
		{
			if (message.Type == MessageType.Survey)
			{
				Application.OpenURL(BuildInfo.ServiceSurveyUrl);	// open survey web site
			}
			_messageService.ClaimMessageGift(message, 
			                                (result, updatedMessage) =>
			{
				if (result == ServiceResult.Success)
				{
					DataTracker.Instance.OnClaimMessage(message);
					UpdateMessage(updatedMessage);
				}

				// Raised after every attempt with a success flag. On failure the service passes a
				// null message.
				_messageDataEventDispatcher.OnMessageGiftClaimedResponse.Invoke(updatedMessage, result == ServiceResult.Success);
			});
		}

		// Fighting

		private void StartPrefight(Friend friend)
		{
		}
		
		/// <summary>
		/// Records the view. A read message opens at once. An unread one blocks input and is
		/// flagged as waiting while ReadMessage runs; the reply undoes both before anything else.
		/// Only on success is the updated copy broadcast and the original instance opened, so a
		/// failed read leaves the message closed.
		/// </summary>
		private void OnMessageOpen(Message message)
		{
			DataTracker.Instance.OnViewMessage(message.Type);
			// if message hasn't been read, we need to tell the server so that we don't see it in our feed
			if (!message.IsRead())
			{
				_feedEventDispatcher.OnEnableInputBlocker.Invoke(true);
				_feedEventDispatcher.OnMessageWaitingResponse.Invoke(message, true);

				_messageService.ReadMessage(message, 
					(result, updatedMessage) =>
					{
						_feedEventDispatcher.OnMessageWaitingResponse.Invoke(message, false);
						_feedEventDispatcher.OnEnableInputBlocker.Invoke(false);
						if (result == ServiceResult.Success)
						{
							UpdateMessage(updatedMessage);
							_feedEventDispatcher.OnMessageOpen.Invoke(message);
						}
					});
			}
			else
			{
				_feedEventDispatcher.OnMessageOpen.Invoke(message);
			}
		}

		private void UpdateMessage(Message updatedMessage)
		{
			_messageDataEventDispatcher.OnMessageUpdated.Invoke(updatedMessage);
		}

		/// <summary>
		/// The passed messages are ignored. A new fetch happens only when the previous one failed.
		/// </summary>
		private void OnOpenFeed(IEnumerable<Message> messages)
		{
			if (_failedToRetreiveMessages)
			{
				_failedToRetreiveMessages = false;
				RefreshMessages();
			}
		}
	}
}
