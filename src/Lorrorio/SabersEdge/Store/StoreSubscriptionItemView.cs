/*
 * Shows one subscription offer in the store and drives its purchase button. A caller sets the item
 * and the event dispatcher through the explicit interface properties, then calls Init. Init fills
 * the tag, banner, description and icon from the item's visual settings and sets the button. A
 * click sends the item through the dispatcher and shows a waiting indicator. The dispatcher's
 * success and failure events then hide the indicator and recompute the button from the current
 * player's subscriptions.
 */
using System.Linq;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Store
{
    public class StoreSubscriptionItemView : MonoBehaviour, IPromotionTabItemView, IStoreItemView
    {
        [SerializeField]
        private UISprite _iconSprite;

        [SerializeField]
        private GameObject _tagRoot;

        [SerializeField]
        private UILabel _tagTextLabel;

        [SerializeField]
        private GameObject _bannerRoot;

        [SerializeField]
        private UILabel _bannerLabel;

        [SerializeField]
        private UISprite _bannerBg;

        [SerializeField]
        private UILabel _descLabel;

        [SerializeField]
        private UILabel _buttonLabel;

        [SerializeField]
        private UIButton _buttonSubscribe;

        [SerializeField]
        private UIWaitingResponseComponent _waitingResponseComponent;

        private IStoreEventDispatcher _storeEventDispatcher;
        private IAPItem _iapItem;

        IStoreEventDispatcher IStoreItemView.StoreEventDispatcher
        {
            get { return _storeEventDispatcher; }
            // The value must be non-null. Each assignment adds both handlers again, and they are
            // removed only in OnDespawned and OnDestroy.
            set
            {
                _storeEventDispatcher = value;
                _storeEventDispatcher.OnPurchaseSuccessful.AddListener(OnPurchaseCompleted);
                _storeEventDispatcher.OnPurchaseFailed.AddListener(OnPurchaseCompleted);
            }
        }

        IAPItem IStoreItemView.IAPItem
        {
            get { return _iapItem; }
            set { _iapItem = value; }
        }

        /// <summary>
        /// The IAPItem must be set first. If the item has no visual settings, nothing is changed,
        /// including the button state.
        /// </summary>
        public void Init()
        {
            var iapVisual = _iapItem.IAPVisual;

            if (iapVisual == null)
            {
                return;
            }

            _bannerRoot.SetActive(iapVisual.HasBanner);
            _tagRoot.SetActive(iapVisual.TagEnabled);

            // The localized tag value becomes argument {0} of the localized tag text. For example,
            // a tag text of "Save {0}" with a value of "50%" gives "Save 50%". A missing value
            // leaves {0} filled with an empty string.
            var tagValueString = string.IsNullOrEmpty(iapVisual.TagValue)
                ? string.Empty
                : Localization.Localization.GetString(iapVisual.TagValue);

            _tagTextLabel.text = string.IsNullOrEmpty(iapVisual.TagText)
                ? string.Empty
                : string.Format(Localization.Localization.GetString(iapVisual.TagText), tagValueString);

            _bannerLabel.text = string.IsNullOrEmpty(iapVisual.BannerText)
                ? string.Empty
                : Localization.Localization.GetString(iapVisual.BannerText);

            _bannerBg.color = iapVisual.BannerColorUnity;

            // Both stay "0" when there is no subscription or reward list, or when the list is too
            // short. Reward 0 fills {0} and reward 1 fills {1} in the pack description. For
            // example, stones of 100 and 3000 give the arguments "100" and "3000".
            var dailyStones = "0";
            var totalStones = "0";

            if (_iapItem.Subscription != null && _iapItem.Subscription.Rewards != null)
            {
                var rewards = _iapItem.Subscription.Rewards;

                if (rewards.Count >= 1)
                {
                    dailyStones = rewards[0].Currency.Stones.ToString();
                }

                if (rewards.Count >= 2)
                {
                    totalStones = rewards[1].Currency.Stones.ToString();
                }
            }

            _descLabel.text = string.IsNullOrEmpty(iapVisual.PackName)
                ? string.Empty
                : string.Format(Localization.Localization.GetString(iapVisual.PackName), dailyStones, totalStones);

            RefreshPurchaseButton();

            _iconSprite.spriteName = iapVisual.PackIconCurrencySprite;
        }

        /// <summary>
        /// Checks run in order, so a null subscription list returns true even when no item is set.
        /// Otherwise the item counts as purchasable only if no player subscription key equals its
        /// SubscriptionId.
        /// </summary>
        public bool IsPurchasable
        {
            get
            {
                if (DataManager.Instance.CurrentPlayer.Subscriptions == null)
                {
                    return true;
                }

                if (_iapItem == null)
                {
                    return false;
                }

                return !DataManager.Instance.CurrentPlayer.Subscriptions.Any(s => s.Key == _iapItem.SubscriptionId);
            }
        }

        /// <summary>
        /// If the player already holds this subscription, the click is not dispatched. It only
        /// redraws the button in its disabled, active-subscription state.
        /// </summary>
        public void OnIAPItemClicked()
        {
            if (IsPurchasable)
            {
                _waitingResponseComponent.EnableWaiting(true);
                _storeEventDispatcher.OnIAPItemClicked.Invoke(_iapItem);
            }
            else
            {
                RefreshPurchaseButton();
            }
        }

        private void RefreshPurchaseButton()
        {
            if (IsPurchasable)
            {
                _buttonLabel.text = _iapItem.FormattedPrice;
                _buttonSubscribe.SetState(UIButtonColor.State.Normal, true);
                // The collider is switched together with the visual state, so a disabled button
                // also stops receiving clicks.
                _buttonSubscribe.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                _buttonLabel.text = Localization.Localization.GetString("Store_pack_Subscription_Active_btn");
                _buttonSubscribe.SetState(UIButtonColor.State.Disabled, true);
                _buttonSubscribe.GetComponent<BoxCollider>().enabled = false;
            }
        }

        /// <summary>
        /// Success and failure share this handler and ignore the item. Any purchase outcome
        /// reported by the dispatcher clears the waiting state and re-evaluates this view's button.
        /// </summary>
        private void OnPurchaseCompleted(IAPItem item)
        {
            _waitingResponseComponent.EnableWaiting(false);
            RefreshPurchaseButton();
        }

        /// <summary>
        /// Unregisters both handlers and hides the waiting indicator. The dispatcher reference
        /// itself is kept.
        /// </summary>
        private void OnDespawned()
        {
            if (_storeEventDispatcher != null)
            {
                _storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnPurchaseCompleted);
                _storeEventDispatcher.OnPurchaseFailed.RemoveListener(OnPurchaseCompleted);
            }

            if (_waitingResponseComponent != null)
            {
                _waitingResponseComponent.EnableWaiting(false);
            }
        }

        /// <summary>
        /// Unregisters the handlers so that dispatcher events do not call into a destroyed view.
        /// </summary>
        private void OnDestroy()
        {
            if (_storeEventDispatcher != null)
            {
                _storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnPurchaseCompleted);
                _storeEventDispatcher.OnPurchaseFailed.RemoveListener(OnPurchaseCompleted);
            }
        }
    }
}
