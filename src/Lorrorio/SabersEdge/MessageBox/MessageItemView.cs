/*
 * Fills one row of the message feed from a Message: sender text, localized title, icon, unread
 * marker and which action button is visible, with the background alpha alternating by index. Its
 * button handlers pass the row's message to the feed dispatcher. It also listens there for
 * waiting-response notices and reacts only to those about its own message. Init must run before
 * any handler or notice reaches the row, since they all read the stored message.
 */
using System;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.MessageBox {
    public class MessageItemView : MonoBehaviour, IMessageItemView {
        [SerializeField]
        private UILabel _senderLabel;
        [SerializeField]
        private UILabel _messageLabel;
        [SerializeField]
        private UITexture _iconTexture;
        [SerializeField]
        private UISprite _buttonSprite;
        [SerializeField]
        private UILabel _buttonLabel;
        [SerializeField]
        private GameObject _customerSupportButton;
        [SerializeField]
        private GameObject _challengeButton;
        [SerializeField]
        private GameObject _giftButton;
        [SerializeField]
        private GameObject _replyButton;
        [SerializeField]
        private GameObject _newMessageGO;
        [SerializeField]
        private UISprite _bgSprite;
        [SerializeField]
        private float _bgAlphaForOddIndex;
        [SerializeField]
        private float _bgAlphaForEvenIndex;
        [SerializeField]
        private string _customerSupportMessageSenderLocKey;
        [SerializeField]
        private UIWaitingResponseComponent _uiWaitingResponse;

        private IFeedEventDispatcher _feedEventDispatcher;
        private IFightEventDispatcher _fightEventDispatcher;
        private IMessageDataEventDispatcher _messageDataEventDispatcher;
        private Message _message;

        public MessageItemView() {
        }

        IFeedEventDispatcher IMessageItemView.FeedEventDispatcher {
            get { return _feedEventDispatcher; }
            set {
                _feedEventDispatcher = value;
                _feedEventDispatcher.OnMessageWaitingResponse.AddListener(OnWaitingResponse);
            }
        }

        IFightEventDispatcher IMessageItemView.FightEventDispatcher {
            get { return _fightEventDispatcher; }
            set { _fightEventDispatcher = value; }
        }

        Message IMessageItemView.Message {
            get { return _message; }
        }

        private void OnDestroy() {
            if (_feedEventDispatcher != null) {
                _feedEventDispatcher.OnMessageWaitingResponse.RemoveListener(OnWaitingResponse);
            }
        }

        public void Init(Message message) {
            _message = message;

            // These four message types show a localized sender name from the configured key; every
            // other type shows the numeric sender id as text.
            if (_message.Type == MessageType.CustomerSupport ||
                _message.Type == MessageType.Survey ||
                _message.Type == MessageType.Subscription ||
                _message.Type == MessageType.MultiplayerParticipationReward ) {
                _senderLabel.text = Lorrorio.Localization.Localization.GetString(_customerSupportMessageSenderLocKey);
            } else {
                _senderLabel.text = _message.SenderId.ToString();
            }

            _messageLabel.text = _message.GetLocalizedTitle();

            // All four buttons are hidden first, so calling Init again leaves no button from the
            // previous message visible. Only the gift or the support button is switched back on
            // below.
            _customerSupportButton.SetActive(false);
            _challengeButton.SetActive(false);
            _giftButton.SetActive(false);
            _replyButton.SetActive(false);

            // A gift that is present and not yet claimed shows the gift button; every other
            // message, including one whose gift was claimed, shows the support button instead.
            if (!string.IsNullOrEmpty(_message.GiftId) && !_message.Claimed) {
                _giftButton.SetActive(true);
            } else {
                _customerSupportButton.SetActive(true);
            }

            _newMessageGO.SetActive(!_message.IsRead());

            _iconTexture.GetComponent<URLImage>().SetURL(_message.SmallIconUrl);
        }

        public void Read() {
            _feedEventDispatcher.OnMessageClicked.Invoke(_message);
        }

        public void Reply() {
            _feedEventDispatcher.OnReplyClicked.Invoke(_message);
        }

        public void Fight() {
            _feedEventDispatcher.OnFightClicked.Invoke(_message);
        }

        public void Claim() {
            _feedEventDispatcher.OnClaimClicked.Invoke(_message);
        }

        /// <summary>
        /// Alternates backgrounds for a zero-based index: index 1 gives (1+1)%2 == 0 and the odd
        /// alpha, while index 0 or 2 gives the even alpha.
        /// </summary>
        public void SetIndex(int index) {
            if ((index+1) % 2 == 0) {
                _bgSprite.alpha = _bgAlphaForOddIndex;
            } else {
                _bgSprite.alpha = _bgAlphaForEvenIndex;
            }
        }

        /// <summary>
        /// The notice carries a message, so the row compares Ids and toggles its waiting indicator
        /// only when the Id matches its own.
        /// </summary>
        private void OnWaitingResponse(Message message, bool waiting) {
            if (message.Id == _message.Id) {
                _uiWaitingResponse.EnableWaiting(waiting);
            }
        }
    }
}
