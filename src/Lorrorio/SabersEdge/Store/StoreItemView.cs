/*
 * Displays one purchasable pack in the store list and reports clicks on it. The IAPItem must be
 * set before Init. Init fills the reward scroller, banner, tag, title, icon and price button from
 * the item's visual data. Clicking shows a waiting indicator and raises OnIAPItemClicked, and any
 * later purchase success or failure event hides the indicator again. Listeners are removed both on
 * despawn and on destroy.
 */
namespace Lorrorio.SabersEdge.Store
{
	using Lorrorio.Localization;
	using Lorrorio.SabersEdge.Data;
	using Lorrorio.SabersEdge.Services;
	using UnityEngine;

	public class StoreItemView : MonoBehaviour, IStoreItemView 
	{
		[SerializeField] private UISprite _iconSprite;
		[SerializeField] private UILabel _tagTextLabel;
		[SerializeField] private UILabel _bannerLabel;
		[SerializeField] private UILabel _titleLabel;
		[SerializeField] private GameObject _bannerRoot;
		[SerializeField] private UISprite _bannerBg;
		[SerializeField] private GameObject _tagRoot;
		[SerializeField] private GameObject _highlightedBG;
		[SerializeField] private UIRewardScroller _rewardScroller;
		[SerializeField] private UILabel _buttonLabelPrice;
		[SerializeField] private UILabel _buttonLabelHardCurrencyPrice;
		[SerializeField] private UISprite _buttonSpriteHardCurrency;
		[SerializeField] private UIWaitingResponseComponent _waitingResponseComponent;

		private IStoreEventDispatcher _storeEventDispatcher;
		private IAPItem _iapItem;
		#region IStoreItemView implementation

		IStoreEventDispatcher IStoreItemView.StoreEventDispatcher
		{
			get
			{
				return this._storeEventDispatcher;
			}
			set
			{
				// Subscribes to both purchase outcome events. These fire for every item, not only
				// this one.
				this._storeEventDispatcher = value;
				this._storeEventDispatcher.OnPurchaseSuccessful.AddListener(this.OnPurchaseCompleted);
				this._storeEventDispatcher.OnPurchaseFailed.AddListener(this.OnPurchaseCompleted);
			}
		}

		IAPItem IStoreItemView.IAPItem
		{
			get 
			{ 
				return this._iapItem; 
			}
			set
			{
				this._iapItem = value;
			}
		}

		public void Init()
		{
			// The rewards are filled before the visual check. An item without IAPVisual still
			// shows its rewards, but its banner, labels, icon and price keep whatever they showed
			// before.
			this._rewardScroller.Initialize(this._iapItem.Reward, false);

			IAPVisual visualInfo = this._iapItem.IAPVisual;
			if (visualInfo == null)
			{
				return;
			}

			this._bannerRoot.SetActive(visualInfo.HasBanner);
			this._bannerBg.color = visualInfo.BannerColorUnity;

			this._tagRoot.SetActive(visualInfo.TagEnabled);
			this._highlightedBG.SetActive(visualInfo.HighlightedBackgroud);

			// The localized TagValue is the format argument for the tag text. For example, a
			// TagText string holding {0} gets the localized value inserted there, or an empty
			// string when TagValue is unset.
			var value = string.IsNullOrEmpty(visualInfo.TagValue) ? string.Empty : Localization.GetString(visualInfo.TagValue);

			this._tagTextLabel.text = string.IsNullOrEmpty(visualInfo.TagText) ? string.Empty : string.Format(Localization.GetString(visualInfo.TagText), value);
			this._bannerLabel.text = string.IsNullOrEmpty(visualInfo.BannerText) ? string.Empty : Localization.GetString(visualInfo.BannerText);
			this._titleLabel.text = string.IsNullOrEmpty(visualInfo.PackName) ? string.Empty : Localization.GetString(visualInfo.PackName);
			// This is the same stone-cost test the store services use to pick the hard currency
			// path, so the button shows the currency that will actually be charged.
			if (this._iapItem.CurrencyCost != null && this._iapItem.CurrencyCost.Stones > 0)
			{
				this._buttonSpriteHardCurrency.enabled = true;
				this._buttonLabelHardCurrencyPrice.enabled = true;
				this._buttonLabelPrice.enabled = false;
				this._buttonLabelHardCurrencyPrice.text = this._iapItem.CurrencyCost.Stones.ToString();
			}
			else
			{
				this._buttonSpriteHardCurrency.enabled = false;
				this._buttonLabelHardCurrencyPrice.enabled = false;
				this._buttonLabelPrice.enabled = true;
				// FormattedPrice is the value StoreService.RetrieveItems copies from the
				// platform's product info.
				this._buttonLabelPrice.text = this._iapItem.FormattedPrice;
			}

			this._iconSprite.spriteName = visualInfo.PackIconCurrencySprite;
		}

		public void OnIAPItemClicked()
		{
			this._waitingResponseComponent.EnableWaiting(true);
			this._storeEventDispatcher.OnIAPItemClicked.Invoke(this._iapItem);
		}

		/// <summary>
		/// The item argument is ignored, so any purchase outcome hides the waiting indicator on
		/// every item view that is listening.
		/// </summary>
		private void OnPurchaseCompleted(IAPItem item)
		{
			this._waitingResponseComponent.EnableWaiting(false);
		}

		/// <summary>
		/// Unhooks the same listeners as OnDestroy and also clears the waiting indicator, so a
		/// reused view neither shows an old indicator nor reacts to later purchases until a
		/// dispatcher is set again.
		/// </summary>
		private void OnDespawned()
		{
			if (this._storeEventDispatcher != null)
			{
				this._storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(this.OnPurchaseCompleted);
				this._storeEventDispatcher.OnPurchaseFailed.RemoveListener(this.OnPurchaseCompleted);
			}

			if (this._waitingResponseComponent != null)
			{
				this._waitingResponseComponent.EnableWaiting(false);
			}
		}

		private void OnDestroy()
		{
			if (this._storeEventDispatcher != null)
			{
				this._storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(this.OnPurchaseCompleted);
				this._storeEventDispatcher.OnPurchaseFailed.RemoveListener(this.OnPurchaseCompleted);
			}
		}
		#endregion
	}
}
