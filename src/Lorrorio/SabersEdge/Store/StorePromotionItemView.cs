/*
 * Displays one store promotion pack: a banner, a limited-time countdown, a character portrait, two
 * gear icons, a reward list, a rebate tag, a text description built from the reward, and a
 * purchase button. The store assigns the IAP item and event dispatcher through the IStoreItemView
 * properties and then calls Init, which reads the item's visual data and fills the widgets. Update
 * drives the countdown every frame, but the server-time comparison runs only once per
 * _timerUpdateDelay seconds, and the button is disabled once time runs out. A click raises the
 * dispatcher's click event and shows a waiting indicator until the dispatcher reports success or
 * failure. Despawning or destroying the view unhooks those listeners.
 */
using System;
using Lorrorio.AssetBundles;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Store
{
	public class StorePromotionItemView : MonoBehaviour, IPromotionTabItemView, IStoreItemView
	{
		#region fields
		[SerializeField]
		private GameObject _characterIconRoot;
		[SerializeField]
		private UITexture _characterIconTexture;

		[SerializeField]
		private GameObject _gearIconsRoot;
		[SerializeField]
		private UISprite _gear1IconSprite;
		[SerializeField]
		private UISprite _gear2IconSprite;

		[SerializeField]
		private GameObject _bannerRoot;
		[SerializeField]
		private UILabel _bannerLabel;
		[SerializeField]
		private UISprite _bannerBg;

		[SerializeField]
		private GameObject _limitedTimeRoot;
		[SerializeField]
		private UILabel _limitedTimeTitle;
		[SerializeField]
		private UILabel _limitedTimeTimer;
		[SerializeField]
		private UILabel _timeOverLabel;

		[SerializeField]
		private GameObject _rebateTagRoot;
		[SerializeField]
		private UILabel _rebateTagLabel1;
		[SerializeField]
		private UILabel _rebateTagLabel2;

		[SerializeField]
		private UILabel _descLabel;

		[SerializeField]
		private UILabel _buttonLabelPrice;
		[SerializeField]
		private UILabel _buttonLabelHardCurrencyPrice;
		[SerializeField]
		private UISprite _buttonSpriteHardCurrency;
		[SerializeField]
		private UIButton _button;

		[SerializeField]
		private UIRewardScroller _rewardScroller;
		[SerializeField]
		private UIRewardComponent _rewardPrefab;

		[SerializeField]
		private UIWaitingResponseComponent _waitingResponseComponent;

		/// <summary>
		/// Seconds between countdown refreshes. The first refresh happens at once because
		/// _timeForNextTimeUpdate starts at 0.
		/// </summary>
		private float _timerUpdateDelay = 5f;
		private IStoreEventDispatcher _storeEventDispatcher;
		private IAPItem _iapItem;
		private IAPVisual _iapVisual;
		/// <summary>
		/// End date of the event tied to this item. Null hides the limited-time section and keeps
		/// UpdateTimer idle.
		/// </summary>
		private DateTime? _endTime;
		private float _timeForNextTimeUpdate;
		/// <summary>
		/// Set once the countdown reaches zero so UpdateTimer stops recomputing. Only OnDespawned
		/// clears it.
		/// </summary>
		private bool _ended;

		private System.Collections.Generic.List<UIRewardComponent> _rewardComponents = new System.Collections.Generic.List<UIRewardComponent>();
		#endregion

		#region IStoreItemView implementation
		IStoreEventDispatcher IStoreItemView.StoreEventDispatcher {
			get {
				return _storeEventDispatcher;
			}
			// Every assignment subscribes OnPurchaseCompleted to this dispatcher, which is why
			// OnDespawned and OnDestroy remove the same two listeners. Success and failure both
			// route to one handler, so the waiting indicator is cleared either way.
			set {
				_storeEventDispatcher = value;
				_storeEventDispatcher.OnPurchaseSuccessful.AddListener(OnPurchaseCompleted);
				_storeEventDispatcher.OnPurchaseFailed.AddListener(OnPurchaseCompleted);
			}
		}

		IAPItem IStoreItemView.IAPItem {
			get {
				return _iapItem;
			}
			set {
				_iapItem = value;
			}
		}

		/// <summary>
		/// Needs the IAPItem property set beforehand, because _iapItem is dereferenced at once. If
		/// the item has no visual, the method returns right after Clear and leaves the widgets as
		/// they were.
		/// </summary>
		public void Init()
		{
			Clear();

			_iapVisual = _iapItem.IAPVisual;

			if(_iapVisual == null)
				return;
			
			_bannerRoot.SetActive(_iapVisual.HasBanner);
			// An empty banner key yields an empty label instead of a localization lookup.
			_bannerLabel.text = string.IsNullOrEmpty(_iapVisual.BannerText) ? string.Empty : Localization.Localization.GetString(_iapVisual.BannerText);
			_bannerBg.color = _iapVisual.BannerColorUnity;

			_endTime = DataManager.Instance.EventDatabase.GetEndDateForEvent(_iapItem.Id);

			_limitedTimeRoot.SetActive(_endTime.HasValue);

			if(_endTime.HasValue)
			{
				string tagValue = string.IsNullOrEmpty(_iapVisual.TagValue) ? string.Empty : Localization.Localization.GetString(_iapVisual.TagValue);
				// TagText is localized as a format string whose {0} receives the localized
				// TagValue.
				_limitedTimeTitle.text = string.IsNullOrEmpty(_iapVisual.TagText) ? string.Empty : string.Format(Localization.Localization.GetString(_iapVisual.TagText), tagValue);
				// Because the countdown accumulator is at or below zero here, this call shows the
				// remaining time immediately instead of after the first interval.
				UpdateTimer();
			}

			_descLabel.text = GetDescription();

			RefreshPurchaseButton();

			if(_iapVisual.CharacterSkin != null && !string.IsNullOrEmpty(_iapVisual.CharacterSkin.GachaPortrait))
			{
				_characterIconTexture.mainTexture =  ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _iapVisual.CharacterSkin.GachaPortrait, typeof(Texture)) as Texture;
				_characterIconRoot.SetActive(true);
			}
			else
			{
				_characterIconRoot.SetActive(false);
			}

			//set sprites
			if(_iapVisual.PackIconGearVisuals != null && _iapVisual.PackIconGearVisuals.Count > 1 && !string.IsNullOrEmpty(_iapVisual.PackIconGearVisuals[0]) && !string.IsNullOrEmpty(_iapVisual.PackIconGearVisuals[1]))
			{
				// The gear icons appear only when the list has at least two non-empty ids. Entries
				// after the second are ignored.
				InitGearVisual(_iapVisual.PackIconGearVisuals[0], _gear1IconSprite);
				InitGearVisual(_iapVisual.PackIconGearVisuals[1], _gear2IconSprite);

				_gearIconsRoot.SetActive(true);
			}
			else
			{
				_gearIconsRoot.SetActive(false);
			}

			if(_iapItem.Reward != null)
			{
				// When the item has no reward, the scroller is left untouched.
				_rewardScroller.Initialize(_iapItem.Reward, false);
			}

			if (_rebateTagRoot != null)
			{
				// && binds tighter than ||, so the root shows when RebateTagEnabled is set and the
				// text is non-empty, or whenever RebateTagValue is non-empty regardless of the
				// flag.
				_rebateTagRoot.SetActive(_iapVisual.RebateTagEnabled && !string.IsNullOrEmpty(_iapVisual.RebateTagText) || !string.IsNullOrEmpty(_iapVisual.RebateTagValue));
				
				// Empty keys leave the labels with whatever text they already had.
				if(!string.IsNullOrEmpty(_iapVisual.RebateTagValue))
				{
					_rebateTagLabel1.text = Localization.Localization.GetString(_iapVisual.RebateTagValue);
				}
				
				if(!string.IsNullOrEmpty(_iapVisual.RebateTagText))
				{
					_rebateTagLabel2.text = Localization.Localization.GetString(_iapVisual.RebateTagText);
				}
			}
		}

		/// <summary>
		/// Joins one phrase per reward entry with ", " in a fixed order: characters, gears, XP
		/// packs, random loot, stones, doubloons, energy, then custom currencies. A period is
		/// appended at the end. For example, one unlocked character plus 100 stones gives
		/// "&lt;unlock phrase&gt;, &lt;currency phrase&gt;.". A null reward returns "." alone.
		/// </summary>
		private string GetDescription()
		{
			string characterUnlockDescription = Localization.Localization.GetString("Store_pack_content_character_unlock");
			string gearDescription = Localization.Localization.GetString("Store_pack_content_gear");
			string characterShardsDescription = Localization.Localization.GetString("Store_pack_content_character_cards");
			string gearRandomDescription = Localization.Localization.GetString("Store_pack_content_gear_random");
			string currencyDesc = Localization.Localization.GetString("Store_pack_content_currency");
			string xpPackDesc = Localization.Localization.GetString("Store_pack_content_xppack");

			Reward reward = _iapItem.Reward;

			if(reward == null)
				return ".";

			string description = string.Empty;

			foreach(var characterStack in reward.RewardCharacters)
			{
				CheckAndAddDescDelimiter(ref description);

				if(characterStack.Unlock)
				{
					description += string.Format(characterUnlockDescription, Localization.Localization.GetString(characterStack.Character.Localization.Name));
				}
				else
				{
					description += string.Format(characterShardsDescription, characterStack.ShardsQuantity, Localization.Localization.GetString(characterStack.Character.Localization.Name));
				}
			}

			foreach(var gearStack in reward.RewardGears)
			{
				CheckAndAddDescDelimiter(ref description);
				// Each gear stack is described with a quantity of "1". Its name comes from the
				// weapon type's gear visual for that rarity.
				description += string.Format(gearDescription, "1", Gear.GetLocalizedRarity(gearStack.Rarity), Localization.Localization.GetString(gearStack.WeaponType.GetGearVisual(gearStack.Rarity).Name));
			}
			foreach(var xpPack in reward.RewardXpPacks)
			{
				CheckAndAddDescDelimiter(ref description);
				description += string.Format(xpPackDesc, xpPack.Quantity, Gear.GetLocalizedRarity(xpPack.XpPack.Rarity));
			}
			foreach(var c in reward.RewardRandoms)
			{
				CheckAndAddDescDelimiter(ref description);
				// Random loot is described by its most probable rarity, using a key built as
				// "UI_Rarity_" + rarity + "_loc".
				if(c.LootTable.GetMostProbableLootType() == LootType.GEAR)
				{
					var rarity = c.LootTable.GetMostProbableRarity();
					
					string rarityLoc = Localization.Localization.GetString("UI_Rarity_" + rarity.ToString() + "_loc");
					
					description += string.Format(gearRandomDescription, c.Quantity, rarityLoc);
				}
			}

			if(reward.Currency != null)
			{
				// Stones, doubloons and energy are listed only when positive. Custom currencies
				// below are listed whatever their value.
				if(reward.Currency.Stones > 0)
				{
					CheckAndAddDescDelimiter(ref description);
					description += string.Format(currencyDesc, reward.Currency.Stones, Localization.Localization.GetString(DataManager.Instance.GameConfiguration.StoneCurrencyVisual.NameLoc));
				}
				
				if(reward.Currency.Doubloons > 0)
				{
					CheckAndAddDescDelimiter(ref description);
					description += string.Format(currencyDesc, reward.Currency.Doubloons, Localization.Localization.GetString(DataManager.Instance.GameConfiguration.DoubloonCurrencyVisual.NameLoc));
				}

				if(reward.Currency.Energy > 0)
				{
					CheckAndAddDescDelimiter(ref description);
					description += string.Format(currencyDesc, reward.Currency.Energy, Localization.Localization.GetString(DataManager.Instance.GameConfiguration.EnergyCurrencyVisual.NameLoc));
				}

				foreach(var rewardCurrency in reward.Currency.CustomCurrencies)
				{
					CheckAndAddDescDelimiter(ref description);
					description += string.Format(currencyDesc, rewardCurrency.Value, Localization.Localization.GetString(rewardCurrency.Key.CurrencyVisual.NameLoc));
				}
			}

			description += ".";

			return description;
		}

		/// <summary>
		/// Called once from Init and then every frame from Update. Frame time is subtracted from
		/// the accumulator, and the end date is compared with server time only when the accumulator
		/// reaches zero. With a delay of 5, the label therefore changes about every 5 seconds.
		/// </summary>
		private void UpdateTimer()
		{
			if(_endTime.HasValue && !_ended)
			{
				_timeForNextTimeUpdate -= Time.deltaTime;
				
				if(_timeForNextTimeUpdate <= 0f)
				{
					// Uses server time rather than the device clock, so changing the local clock
					// does not move the countdown.
					TimeSpan timeLeft = _endTime.Value - TimeTracker.Instance.ServerTime;

					if(timeLeft.TotalMilliseconds <= 0)
					{
						// On expiry the view shows a zero time in the time-over label, hides the
						// live timer, disables the button and swaps in the "event ended" title.
						// The accumulator is not rearmed, and _ended blocks further checks.
						timeLeft = TimeSpan.Zero;
						_ended = true;
						
						_timeOverLabel.text = TimeUtil.GetTimerLocalized(timeLeft);
						_timeOverLabel.gameObject.SetActive(true);
						_limitedTimeTimer.gameObject.SetActive(false);
						_button.isEnabled = false;
						_limitedTimeTitle.text = Localization.Localization.GetString("UI_IAP_event_ended");
					}
					else
					{
						_limitedTimeTimer.text = TimeUtil.GetTimerLocalized(timeLeft);
						_timeForNextTimeUpdate = _timerUpdateDelay;
					}
				}
			}
		}

		private void Update()
		{
			UpdateTimer();
		}

		/// <summary>
		/// Adds a separator only when text already exists, so the first phrase has none.
		/// </summary>
		private void CheckAndAddDescDelimiter(ref string desc)
		{
			if(!string.IsNullOrEmpty(desc))
				desc += ", ";
		}

		/// <summary>
		/// False only for a one-time item that player tracking already lists as purchased.
		/// </summary>
		public bool IsPurchasable
		{
			get
			{
				return !_iapItem.CanOnlyBePurchasedOnce || !DataManager.Instance.CurrentPlayer.Tracking.IapPurchasedAtLeastOnceContains(_iapItem.Id);
			}
		}
		#endregion

		private void InitGearVisual(string gearVisualId, UISprite sprite)
		{
			GearVisual gearVisual = DataManager.Instance.GearVisualDatabase.GetGearVisualById(gearVisualId);
			WeaponType weaponType = DataManager.Instance.GearVisualDatabase.GetWeaponTypeForGearVisual(gearVisual);

			UIAtlas atlas = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.UI, weaponType.IconAtlas, typeof(UIAtlas)) as UIAtlas;

			sprite.atlas = atlas;
			sprite.spriteName = gearVisual.Icon;
		}

		/// <summary>
		/// When the item cannot be bought, no event fires and the button is redrawn in its bought
		/// state.
		/// </summary>
		public void OnIAPItemClicked()
		{
			if(IsPurchasable)
			{
				_waitingResponseComponent.EnableWaiting(true);
				_storeEventDispatcher.OnIAPItemClicked.Invoke(_iapItem);
			}
			else
			{
				RefreshPurchaseButton();
			}
		}

		/// <summary>
		/// A positive stone cost takes precedence and shows the hard-currency sprite with the
		/// amount. Otherwise the store's formatted price is shown. Items that are no longer
		/// purchasable get the "bought" label and a disabled button.
		/// </summary>
		private void RefreshPurchaseButton()
		{
			if(IsPurchasable)
			{
				if(_iapItem.CurrencyCost != null && _iapItem.CurrencyCost.Stones > 0)
				{
					_buttonSpriteHardCurrency.gameObject.SetActive(true);
					_buttonLabelHardCurrencyPrice.gameObject.SetActive(true);

					_buttonLabelPrice.gameObject.SetActive(false);

					_buttonLabelHardCurrencyPrice.text = _iapItem.CurrencyCost.Stones.ToString();
				}
				else
				{
					_buttonSpriteHardCurrency.gameObject.SetActive(false);
					_buttonLabelHardCurrencyPrice.gameObject.SetActive(false);
					_buttonLabelPrice.gameObject.SetActive(true);

					_buttonLabelPrice.text = _iapItem.FormattedPrice;
				}

				_button.isEnabled = true;
			}
			else
			{
				_buttonSpriteHardCurrency.gameObject.SetActive(false);
				_buttonLabelHardCurrencyPrice.gameObject.SetActive(false);

				_buttonLabelPrice.gameObject.SetActive(true);
				_buttonLabelPrice.text = Localization.Localization.GetString("UI_IAP_Bought");

				_button.isEnabled = false;
			}
		}

		/// <summary>
		/// Uses this view's own _iapItem rather than the item argument. It marks the matching
		/// promotion as bought when one exists, hides the waiting indicator and redraws the button.
		/// </summary>
		private void OnPurchaseCompleted(IAPItem item)
		{
			Promotion promotion = PromotionManager.Instance.GetPromotionFromIAP(_iapItem);

			if(promotion != null)
			{
				PromotionManager.Instance.SetPromotionBought(promotion);
			}

			_waitingResponseComponent.EnableWaiting(false);
			
			RefreshPurchaseButton();
		}

		/// <summary>
		/// Returns the timer state and widgets to their defaults so the instance can show another
		/// item. The listener removal keeps a later dispatcher assignment from subscribing a second
		/// time.
		/// </summary>
		private void OnDespawned()
		{
			_timeForNextTimeUpdate = 0;
			_ended = false;
			_endTime = null;
			_limitedTimeTimer.gameObject.SetActive(true);
			_timeOverLabel.gameObject.SetActive(false);
			_button.isEnabled = true;
			Clear();

			if(_storeEventDispatcher != null)
			{
				_storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnPurchaseCompleted);
				_storeEventDispatcher.OnPurchaseFailed.RemoveListener(OnPurchaseCompleted);
			}
		}

		private void Clear()
		{
			// Returns the tracked reward views to the spawner before the list is emptied, so they
			// are not despawned twice.
			RewardSpawner.DespawnRewardViews(_rewardComponents);
			_rewardComponents.Clear();
		}

		/// <summary>
		/// Performs the same unsubscription when the object is destroyed without being despawned,
		/// so the dispatcher holds no handler on a destroyed view.
		/// </summary>
		private void OnDestroy()
		{
			if(_storeEventDispatcher != null)
			{
				_storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnPurchaseCompleted);
				_storeEventDispatcher.OnPurchaseFailed.RemoveListener(OnPurchaseCompleted);
			}
		}
	}
}
