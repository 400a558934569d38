/*
 * Displays one message in a popup with its title, formatted text, icon and an optional gift that
 * can be claimed. The feed dispatcher's message-open event calls Open. Open formats the text,
 * chooses a fixed or scrolling layout by text height, lays out up to four reward views and
 * registers with the back-button handler. Claim raises the claim event and locks both buttons
 * until the data dispatcher's gift-claimed response arrives, which unlocks them and closes the
 * popup. Close and DeleteMessage report to DataTracker and undo what Open set up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Lorrorio.Core;

namespace Lorrorio.SabersEdge.MessageBox
{
    public class MessagePopupView : MonoBehaviour, IMessagePopupView, IBackButtonListener
    {
        /// <summary>
        /// Fraction of the UIRoot manual height at which the message text switches to the scroll
        /// view.
        /// </summary>
        private const float _ScreenRatioMessageHeightLimit = 0.6f;
        
        private IMessageDataEventDispatcher _dataEventDispatcher;
        private IFeedEventDispatcher _feedEventDispatcher;

        [SerializeField]
        private UILabel _titleLabel;
        [SerializeField]
        private UILabel _messageLabel;
        [SerializeField]
        private URLImage _iconUrlImage;
        [SerializeField]
        private UIButton _claimButton;
        [SerializeField]
        private UIButton _closeButton;
        [SerializeField]
        private UIRewardComponent _currencyPrefab;
        [SerializeField]
        private GameObject _anchor1;
        [SerializeField]
        private GameObject _anchor2;
        [SerializeField]
        private GameObject _anchor3;
        [SerializeField]
        private GameObject _anchor4;
        [SerializeField]
        private UIScrollView _scrollView;
        [SerializeField]
        private GameObject _contentDragger;
        [SerializeField]
        private UISprite _frameSprite;
        [SerializeField]
        private UIAnchor _giftAnchor;
        [SerializeField]
        private GameObject _giftClaimedGO;
        [SerializeField]
        private UIWaitingResponseComponent _uiWaitingResponse;

        private Message _message;
        private int _uiRootHeight;
        /// <summary>
        /// Reward views spawned for the current gift; Close despawns and clears them.
        /// </summary>
        private List<UIRewardComponent> _giftCurrencies = new List<UIRewardComponent>();

        IMessageDataEventDispatcher IMessagePopupView.DataEventDispatcher
        {
            get { return _dataEventDispatcher; }
            set
            {
                _dataEventDispatcher = value;
                _dataEventDispatcher.OnMessageGiftClaimedResponse.AddListener(OnGiftClaimed);
            }
        }

        IFeedEventDispatcher IMessagePopupView.FeedEventDispatcher
        {
            get { return _feedEventDispatcher; }
            set
            {
                _feedEventDispatcher = value;
                _feedEventDispatcher.OnMessageOpen.AddListener(Open);
            }
        }

        private void OnDestroy()
        {
            if (_feedEventDispatcher != null)
            {
                _feedEventDispatcher.OnMessageOpen.RemoveListener(Open);
            }
            if (_dataEventDispatcher != null)
            {
                _dataEventDispatcher.OnMessageGiftClaimedResponse.RemoveListener(OnGiftClaimed);
            }
        }

        public void DeleteMessage()
        {
            if (_message != null)
            {
                _dataEventDispatcher.OnMessageDeleted.Invoke(_message);
                DataTracker.Instance.OnDeleteMessage(_message.Type);
                // Cleared before Close, so the deletion is not also tracked as an ordinary close.
                _message = null;
            }
            Close();
        }

        public void Close()
        {
            if (_message != null)
            {
                DataTracker.Instance.OnCloseMessage(_message.Type);
            }
            _message = null;
            // Despawns the gift views and hides all four anchors, so the next Open starts from an
            // empty layout.
            RewardSpawner.DespawnRewardViews(_giftCurrencies);
            _giftCurrencies.Clear();
            _anchor1.SetActive(false);
            _anchor2.SetActive(false);
            _anchor3.SetActive(false);
            _anchor4.SetActive(false);
            gameObject.SetActive(false);
            _iconUrlImage.SetFromTexture2D(null);
            // Pairs with the AddListener at the end of Open.
            SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);
        }

        private void Open(Message message)
        {
            _uiRootHeight = RegisterComponent.GetComponent<UIRoot>("UIRoot").manualHeight;
            _message = message;
            var msg = message.GetLocalizedDescription();
            // The localized description is used as a format string; participation rewards fill
            // five slots with event name, player nickname, percentile rank, rank and score.
            if (_message.Type == MessageType.MultiplayerParticipationReward && _message.MultiplayerEventStatus != null)
            {
                // Rank is shown one higher than stored, so a stored 0 reads as 1.
                msg = string.Format(msg, Localization.Localization.GetString(_message.MultiplayerEventStatus.EventName),
                    DataManager.Instance.CurrentPlayer.Nickname, _message.MultiplayerEventStatus.PercentileRank,
                    _message.MultiplayerEventStatus.Rank + 1,
                    _message.MultiplayerEventStatus.Score);
            }
            else if (_message.SubscriptionStatus != null)
            {
                // Day index and day count both gain one, so stored values 0 and 6 display as 1 and
                // 7.
                msg = string.Format(msg, _message.SubscriptionStatus.DayIndex + 1, _message.SubscriptionStatus.DayCount + 1);
            }
            _titleLabel.text = message.GetLocalizedTitle();
            _messageLabel.text = msg;

            _claimButton.gameObject.SetActive(false);
            _giftClaimedGO.SetActive(false);
            _claimButton.isEnabled = true;
            _closeButton.isEnabled = true;

            // Example: a manual height of 1080 gives a limit of 648, so a label at least 648 high
            // enables the scroll view and its dragger.
            bool manageMaxHeight = _messageLabel.height >= (int)(_ScreenRatioMessageHeightLimit*_uiRootHeight);
            _scrollView.enabled = manageMaxHeight;
            _contentDragger.SetActive(manageMaxHeight);
            // In scrolling mode the frame sprite and gift anchor follow the scroll view; otherwise
            // they follow the label itself.
            _frameSprite.bottomAnchor.target = manageMaxHeight ? _scrollView.transform : _messageLabel.transform;
            _frameSprite.topAnchor.target = manageMaxHeight ? _scrollView.transform : _messageLabel.transform;
            _frameSprite.ResetAnchors();
            _giftAnchor.container = manageMaxHeight ? _scrollView.gameObject : _messageLabel.gameObject;
            _messageLabel.ResizeCollider();
            if (manageMaxHeight)
            {
                // The enumerator yields once before it resets the scroll position.
                new Task(RepositionScrollView());
            }
            else
            {
                // In fixed mode the scroll offset and position are zeroed and any SpringPanel is
                // removed, so leftover scrolling from a previous message does not move the
                // content.
                _scrollView.panel.clipOffset = Vector2.zero;
                _scrollView.transform.localPosition = Vector3.zero;
                var scrollspring = _scrollView.GetComponent<SpringPanel>();
                if (scrollspring != null)
                {
                    Destroy(scrollspring);
                }
            }

            // A message with a GiftId but no Gift object, and not yet claimed, shows neither the
            // claim button nor the claimed marker.
            if (!string.IsNullOrEmpty(message.GiftId))
            {
                if (!message.Claimed)
                {
                    if (message.Gift != null)
                    {
                        DisplayGiftCurrency(message.Gift);
                        _claimButton.gameObject.SetActive(true);
                        // The frame's bottom edge is stretched to the claim button here, and to
                        // the claimed marker in the claimed branch.
                        _frameSprite.bottomAnchor.target = _claimButton.transform;
                    }
                }
                else
                {
                    _giftClaimedGO.SetActive(true);
                    _frameSprite.bottomAnchor.target = _giftClaimedGO.transform;
                }
            }

            gameObject.SetActive(true);
            SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
            // The icon URL is read from _message after one yield, so it uses whichever message is
            // current when the enumerator resumes.
            new Task(LoadTexture());
        }

        private IEnumerator RepositionScrollView()
        {
            yield return null;
            _scrollView.ResetPosition();
        }

        private IEnumerator LoadTexture()
        {
            yield return null;
            _iconUrlImage.SetURL(_message.SmallIconUrl);
        }

        public void Claim()
        {
            _uiWaitingResponse.EnableWaiting(true);
            _dataEventDispatcher.OnClaimMessageGift.Invoke(_message);
            // Both buttons stay disabled until OnGiftClaimed runs, so the player cannot claim
            // again or close mid-request.
            _claimButton.isEnabled = false;
            _closeButton.isEnabled = false;
            if (_message.Type == MessageType.MultiplayerParticipationReward)
            {
                DataTracker.Instance.OnClaimMultiplayerReward(_message.MultiplayerEventStatus, _message.Gift);
            }
        }

        /// <summary>
        /// Runs for any claimed-response event and uses neither the message nor the success flag;
        /// it always clears the waiting state and closes.
        /// </summary>
        private void OnGiftClaimed(Message message, bool succeded)
        {
            _uiWaitingResponse.EnableWaiting(false);
            _claimButton.isEnabled = true;
            _closeButton.isEnabled = true;

            Close();
        }

        private void DisplayGiftCurrency(Reward reward)
        {
            foreach (var rewardView in RewardSpawner.SpawnRewardViews(reward, _currencyPrefab.transform))
            {
                _giftCurrencies.Add(rewardView);
            }
            // With no reward views nothing is anchored and the anchors stay hidden.
            if (_giftCurrencies.Count == 0)
            {
                return;
            }

            GameObject anchor = null;
            // The anchor layout is picked by reward count, 1 to 4, and each layout has children
            // named Element1 upward, one per reward view. Example: three rewards use _anchor3 and
            // its Element1, Element2 and Element3.
            switch (_giftCurrencies.Count)
            {
                case 1:
                    anchor = _anchor1;
                    break;
                case 2:
                    anchor = _anchor2;
                    break;
                case 3:
                    anchor = _anchor3;
                    break;
                case 4:
                    anchor = _anchor4;
                    break;
            }
            anchor.SetActive(true);

            for (int i = 0; i < _giftCurrencies.Count; i++)
            {
                var tr = anchor.transform.FindChild("Element" + (i + 1));
                _giftCurrencies[i].transform.ReParent(tr);
            }
        }

        public void OnBackButton()
        {
            Close();
        }
    }
}
