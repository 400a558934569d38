/*
 * Runs a two-tab message box screen, a message feed and a friend list, by adding listeners to
 * injected dispatchers and turning their events into open and close calls on the tab dispatcher.
 * Message and friend data arrive through the data dispatchers and are cached in two lists that
 * later tab openings hand out. Clicks from feed rows and friend rows arrive through the feed and
 * friend dispatchers. Listeners are added when a dispatcher is assigned and removed in OnDestroy.
 * The tab dispatcher must be assigned before boot completes or any tab is shown, because it is
 * used without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;
using Color = UnityEngine.Color;

namespace Lorrorio.SabersEdge.MessageBox {
    /// <summary>
    /// Raised with no arguments when the back button handler runs; listeners subscribe through
    /// BackEvent.
    /// </summary>
    public class UIMessageViewBackEvent : UnityEngine.Events.UnityEvent { }

    public class MessageBoxView : MonoBehaviour, IMessageBoxView {
        [SerializeField]
        private UISprite _feedTabSprite;
        [SerializeField]
        private UILabel _feedTabLabel;
        [SerializeField]
        private UISprite _friendsTabSprite;
        [SerializeField]
        private UILabel _friendsTabLabel;
        [SerializeField]
        private Color _activeTabSpriteColor;
        [SerializeField]
        private Color _inactiveTabSpriteColor;
        [SerializeField]
        private Color _activeTabTextTopGradientColor;
        [SerializeField]
        private Color _activeTabTextBottomGradientColor;
        [SerializeField]
        private Color _inactiveTabTextTopGradientColor;
        [SerializeField]
        private Color _inactiveTabTextBottomGradientColor;
        [SerializeField]
        private GameObject _inputBlockerGO;
        
        private IMessageDataEventDispatcher _messageEventDispatcher;
        private IFriendDataEventDispatcher _friendDataEventDispatcher;
        private IFriendEventDispatcher _friendEventDispatcher;
        private ITabSelectionEventDispatcher _tabEventDispatcher;
        private IFightEventDispatcher _fightEventDispatcher;
        private IFeedEventDispatcher _feedEventDispatcher;
        /// <summary>
        /// Feed cache kept newest first; this same list instance is handed to OnOpenFeed listeners,
        /// so in-place updates made by MessageUpdated reach them.
        /// </summary>
        private List<Message> _messages = new List<Message>();
        /// <summary>
        /// Friend cache, replaced wholesale on each retrieval; it stays empty until the first
        /// OnFriendsRetrieved, so reply lookups and the friend tab see nothing before then.
        /// </summary>
        private List<Friend> _friends = new List<Friend>();
        private UIMessageViewBackEvent _backEvent = new UIMessageViewBackEvent();

        public MessageBoxView() {
        }

        IMessageDataEventDispatcher IMessageBoxView.MessageDataEventDispatcher {
            get { return _messageEventDispatcher; }
            // Subscribes as soon as the dispatcher is assigned, so the value must be non-null; the
            // matching removals happen in OnDestroy.
            set {
                _messageEventDispatcher = value;
                _messageEventDispatcher.OnMessageSent.AddListener(OnMessageSent);
                _messageEventDispatcher.OnGiftSent.AddListener(OnGiftSent);
                _messageEventDispatcher.OnMessagesReceived.AddListener(RefreshMessages);
                _messageEventDispatcher.OnMessageUpdated.AddListener(MessageUpdated);
            }
        }

        IFriendDataEventDispatcher IMessageBoxView.FriendDataEventDispatcher {
            get { return _friendDataEventDispatcher; }
            set {
                _friendDataEventDispatcher = value;
                _friendDataEventDispatcher.OnFriendsRetrieved.AddListener(RefreshFriends);
            }
        }

        IFriendEventDispatcher IMessageBoxView.FriendEventDispatcher {
            get { return _friendEventDispatcher; }
            set {
                _friendEventDispatcher = value;
                _friendEventDispatcher.OnBattleClicked.AddListener(ShowBattle);
                _friendEventDispatcher.OnComposeClicked.AddListener(ShowCompose);
                _friendEventDispatcher.OnSendGiftClicked.AddListener(ShowGifting);
            }
        }

        ITabSelectionEventDispatcher IMessageBoxView.TabEventDispatcher {
            get { return _tabEventDispatcher; }
            set { _tabEventDispatcher = value; }
        }

        IFightEventDispatcher IMessageBoxView.FightEventDispatcher {
            get { return _fightEventDispatcher; }
            set { _fightEventDispatcher = value; }
        }

        IFeedEventDispatcher IMessageBoxView.FeedEventDispatcher {
            get { return _feedEventDispatcher; }
            set {
                _feedEventDispatcher = value;
                _feedEventDispatcher.OnFightClicked.AddListener(OnFightMessageClicked);
                _feedEventDispatcher.OnReplyClicked.AddListener(OnReplyMessageClicked);
                _feedEventDispatcher.OnEnableInputBlocker.AddListener(OnEnableInputBlocker);
            }
        }

        public UIMessageViewBackEvent BackEvent {
            get { return _backEvent; }
        }

        /// <summary>
        /// Waits for the global boot notification instead of acting here, so the panels are closed
        /// only after loading has finished.
        /// </summary>
        private void Awake()
        {
            Messenger.Default.Register<BootEvent>(this, OnLoadingCompleted);
        }

        /// <summary>
        /// Each block is guarded because any dispatcher may never have been assigned.
        /// </summary>
        private void OnDestroy() {
            if (_messageEventDispatcher != null) {
                _messageEventDispatcher.OnMessageSent.RemoveListener(OnMessageSent);
                _messageEventDispatcher.OnGiftSent.RemoveListener(OnGiftSent);
                _messageEventDispatcher.OnMessagesReceived.RemoveListener(RefreshMessages);
                _messageEventDispatcher.OnMessageUpdated.RemoveListener(MessageUpdated);
            }

            if (_friendDataEventDispatcher != null) {
                _friendDataEventDispatcher.OnFriendsRetrieved.RemoveListener(RefreshFriends);
            }

            if (_friendEventDispatcher != null) {
                _friendEventDispatcher.OnBattleClicked.RemoveListener(ShowBattle);
                _friendEventDispatcher.OnComposeClicked.RemoveListener(ShowCompose);
                _friendEventDispatcher.OnSendGiftClicked.RemoveListener(ShowGifting);
            }

            if (_feedEventDispatcher != null) {
                _feedEventDispatcher.OnFightClicked.RemoveListener(OnFightMessageClicked);
                _feedEventDispatcher.OnReplyClicked.RemoveListener(OnReplyMessageClicked);
                _feedEventDispatcher.OnEnableInputBlocker.RemoveListener(OnEnableInputBlocker);
            }
        }

        private void OnLoadingCompleted(BootEvent bootEvent)
        {
            // Other boot event types are ignored and leave the registration in place. On
            // LoadingCompleted the view unregisters first, so the four close calls run only once.
            if (bootEvent.Type == BootEventType.LoadingCompleted) {
                Messenger.Default.Unregister<BootEvent>(this, OnLoadingCompleted);
                _tabEventDispatcher.OnCloseCompose.Invoke();
                _tabEventDispatcher.OnCloseFeed.Invoke();
                _tabEventDispatcher.OnCloseFriendList.Invoke();
                _tabEventDispatcher.OnCloseGifting.Invoke();
            }
        }

        private void OnFightMessageClicked(Message message) {
            ShowFriends();
        }

        /// <summary>
        /// Finds the sender among the cached friends by matching Friend.Id to Message.SenderId. If
        /// friends are not loaded yet or none matches, the click does nothing.
        /// </summary>
        private void OnReplyMessageClicked(Message message) {
            var friend = _friends.Find(f => f.Id == message.SenderId);
            if (friend != null) {
                ShowCompose(friend);
            }
        }

        private void OnEnableInputBlocker(bool enable) {
            _inputBlockerGO.SetActive(enable);
        }

        /// <summary>
        /// After a text or a gift is sent, the friend tab is shown again, which also closes the
        /// compose and gifting panels.
        /// </summary>
        private void OnMessageSent(Friend friend, string message) {
            ShowFriends();
        }

        private void OnGiftSent(Friend friend, Gear gear) {
            ShowFriends();
        }

        /// <summary>
        /// Tab colours are switched first so the feed tab looks active. The feed then opens with
        /// the cached messages and the three other panels close.
        /// </summary>
        public void ShowFeed() {
            ToggleTabColors(true);
            _tabEventDispatcher.OnOpenFeed.Invoke(_messages);
            _tabEventDispatcher.OnCloseCompose.Invoke();
            _tabEventDispatcher.OnCloseFriendList.Invoke();
            _tabEventDispatcher.OnCloseGifting.Invoke();
        }

        public void ShowFriends() {
            ToggleTabColors(false);
            _tabEventDispatcher.OnOpenFriendList.Invoke(_friends);
            _tabEventDispatcher.OnCloseCompose.Invoke();
            _tabEventDispatcher.OnCloseFeed.Invoke();
            _tabEventDispatcher.OnCloseGifting.Invoke();
        }

        /// <summary>
        /// Clear empties the list object that earlier OnOpenFeed receivers were given, then the
        /// field points at a new list sorted newest first. For example, two messages with the same
        /// ReceptionDate and Ids 3 and 7 come out as 7, then 3. The feed is reopened whichever tab
        /// is showing.
        /// </summary>
        private void RefreshMessages(IEnumerable<Message> messages) {
            _messages.Clear();
            _messages = messages.OrderByDescending(m => m.ReceptionDate).ThenByDescending(m => m.Id).ToList();
            _tabEventDispatcher.OnOpenFeed.Invoke(_messages);
        }

        /// <summary>
        /// Copies the new data into the cached message with the same Id, so its place in the list
        /// is kept. An unknown Id changes nothing, but the feed is still reopened.
        /// </summary>
        private void MessageUpdated(Message message) {
            var original = _messages.Find(m => m.Id == message.Id);
            if (original != null) {
                original.Update(message);
            }
            _tabEventDispatcher.OnOpenFeed.Invoke(_messages);
        }

        private void RefreshFriends(IEnumerable<Friend> friends) {
            _friends = friends.ToList();
        }

        /// <summary>
        /// A battle goes straight to the fight dispatcher and leaves the tab panels as they are.
        /// </summary>
        private void ShowBattle(Friend friend) {
            _fightEventDispatcher.OnStartFight.Invoke(friend);
        }

        /// <summary>
        /// Compose and gifting share one compose panel, told apart by ComposeType, and the friend
        /// list is closed behind it.
        /// </summary>
        private void ShowCompose(Friend friend) {
            _tabEventDispatcher.OnOpenCompose.Invoke(friend, ComposeType.Text);
            _tabEventDispatcher.OnCloseFriendList.Invoke();
        }

        private void ShowGifting(Friend friend) {
            _tabEventDispatcher.OnOpenCompose.Invoke(friend, ComposeType.Gift);
            _tabEventDispatcher.OnCloseFriendList.Invoke();
        }

        public void OnBackButtonClicked() {
            BackEvent.Invoke();
        }

        /// <summary>
        /// With isFeed true, the feed sprite and label take the active sprite colour and text
        /// gradient and the friends tab takes the inactive ones; false reverses the roles.
        /// </summary>
        private void ToggleTabColors(bool isFeed) {
            var activeTabSprite = isFeed ? _feedTabSprite : _friendsTabSprite;
            var inactiveTabSprite = isFeed ? _friendsTabSprite : _feedTabSprite;
            var activeTabLabel = isFeed ? _feedTabLabel : _friendsTabLabel;
            var inactiveTabLabel = isFeed ? _friendsTabLabel : _feedTabLabel;

            activeTabSprite.color = _activeTabSpriteColor;
            inactiveTabSprite.color = _inactiveTabSpriteColor;
            activeTabLabel.gradientTop = _activeTabTextTopGradientColor;
            activeTabLabel.gradientBottom = _activeTabTextBottomGradientColor;
            inactiveTabLabel.gradientTop = _inactiveTabTextTopGradientColor;
            inactiveTabLabel.gradientBottom = _inactiveTabTextBottomGradientColor;
        }
    }
}
