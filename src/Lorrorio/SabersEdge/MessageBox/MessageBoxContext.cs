/*
 * Wires up the message box at scene start. It creates one instance of each event dispatcher and
 * the message service, then finds each view in the scene and gives it the dispatchers it uses.
 * Because views, notifier and controller hold the same dispatcher objects, an event raised on one
 * side reaches listeners on the other. It then creates child objects for the subscription and
 * message-box controllers, which are destroyed along with this object. The controller's dispatcher
 * setters subscribe listeners as they are assigned, so every dispatcher must exist before the
 * controller is wired.
 */
using System.Collections;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox
{
	/// <summary>
	/// Owns the shared dispatchers and controllers for one message box; nothing else in this file
	/// creates them.
	/// </summary>
	public class MessageBoxContext : MonoBehaviour
	{
		private IMessageDataEventDispatcher _messageDataEventDispatcher;
		private IFriendDataEventDispatcher _friendDataEventDisapatcher;
		private ITabSelectionEventDispatcher _tabEventDispatcher;
		private IFeedEventDispatcher _feedEventDispatcher;
		private IFriendEventDispatcher _friendEventDispatcher;
		private IFightEventDispatcher _fightEventDispatcher;
		private SubscriptionDispatcher _subscriptionDispatcher;
		
		private IMessageBoxView _messageBoxView;
		private IFeedView _feedView;
		private IFriendListView _friendListView;
		private IComposeView _composeView;
		private IMessagePopupView _popupView;
		
		private SubscriptionController _subscriptionController;
		private MessageBoxController _messageBoxController;

		private IMessageService _messageService;

		/// <summary>
		/// Stays null until Start has run.
		/// </summary>
		public MessageBoxController MessageBoxController { get { return _messageBoxController; } }

		/// <summary>
		/// Unity runs this as a coroutine. All wiring happens before the yield, so it finishes
		/// within the first Start call, and the yield only ends the coroutine one frame later.
		/// </summary>
		private IEnumerator Start()
		{
			// setup event dispatchers
			_messageDataEventDispatcher = new MessageDataEventDispatcher();
			_friendDataEventDisapatcher = new FriendDataEventDispatcher();
			_tabEventDispatcher = new TabSelectionEventDispatcher();
			_feedEventDispatcher = new FeedEventDispatcher();
			_friendEventDispatcher = new FriendEventDispatcher();
			_fightEventDispatcher = new FightEventDispatcher();
			_subscriptionDispatcher = new SubscriptionDispatcher();

			_messageService = new MessageService();
			
			// setup views
			_messageBoxView = FindObjectOfType<MessageBoxView>();
			_messageBoxView.MessageDataEventDispatcher = _messageDataEventDispatcher;
			_messageBoxView.FriendDataEventDispatcher = _friendDataEventDisapatcher;
			_messageBoxView.TabEventDispatcher = _tabEventDispatcher;
			_messageBoxView.FriendEventDispatcher = _friendEventDispatcher;
			_messageBoxView.FightEventDispatcher = _fightEventDispatcher;
			_messageBoxView.FeedEventDispatcher = _feedEventDispatcher;
			
			_feedView = FindObjectOfType<FeedView>();
			_feedView.TabEventDispatcher = _tabEventDispatcher;
			_feedView.FeedEventDispatcher = _feedEventDispatcher;
			_feedView.FightEventDispatcher = _fightEventDispatcher;
			
			_friendListView = FindObjectOfType<FriendListView>();
			_friendListView.TabEventDispatcher = _tabEventDispatcher;
			_friendListView.FriendEventDispatcher = _friendEventDispatcher;
			
			_composeView = FindObjectOfType<ComposeView>();
			_composeView.MessageDataEventDispatcher = _messageDataEventDispatcher;
			_composeView.TabEventDispatcher = _tabEventDispatcher;
			_composeView.FriendEventDispatcher = _friendEventDispatcher;
			
			_popupView = FindObjectOfType<MessagePopupView>();
			_popupView.DataEventDispatcher = _messageDataEventDispatcher;
			_popupView.FeedEventDispatcher = _feedEventDispatcher;
			// Closed only after its dispatchers are set, so the popup starts hidden but is already
			// connected.
			_popupView.Close();
			
			Notifier.NotifierController notifierController = FindObjectOfType<Notifier.NotifierController>();
			notifierController.MessageDataEventDispatcher = _messageDataEventDispatcher;
			
			// Created as a child so it is destroyed with this context. It receives the same
			// SubscriptionDispatcher the message-box controller listens on for refresh requests.
			GameObject subscriptionObject = new GameObject("SubscriptionController");
			subscriptionObject.transform.SetParent(transform);
			_subscriptionController = subscriptionObject.AddComponent<SubscriptionController>();
			_subscriptionController.Initialize(new SubscriptionService(), _subscriptionDispatcher);
			
			// setup controller
			GameObject go = new GameObject("MessageBoxController");
			go.transform.SetParent(transform);
			_messageBoxController = go.AddComponent<MessageBoxController>();
			// The dispatcher and service properties are explicit interface members, so they can
			// only be set through this reference. Each dispatcher setter adds listeners, so each
			// one is assigned exactly once.
			IMessageBoxController mbController = _messageBoxController;
			mbController.MessageDataEventDispatcher = _messageDataEventDispatcher;
			mbController.FriendDataEventDispatcher = _friendDataEventDisapatcher;
			mbController.FightEventDispatcher = _fightEventDispatcher;
			mbController.FeedEventDispatcher = _feedEventDispatcher;
			mbController.TabSelectionEventDispatcher = _tabEventDispatcher;
			mbController.MessageService = _messageService;
			mbController.SubscriptionDispatcher = _subscriptionDispatcher;

			yield return null;
		}
		
	}
}
