/*
 * Drives the in-app store screen. Assigning the dispatcher subscribes the view to open, close and
 * purchase events. Open builds one pooled view per item, putting stone packs in a grid and
 * everything else in a promotions table, then picks a tab and can center the view on one
 * promotion. Clicking an item shows a full-screen blocker, which an error, a cancellation or a
 * success hides again. Close returns every pooled view and hides the root. Update polls the
 * player's currency each frame to keep the displayed amount current.
 */
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Store
{
	public class StoreView : MonoBehaviour, IStoreView, IBackButtonListener
	{
		[SerializeField]
		private GameObject _root = null;

		[SerializeField]
		private GameObject _currenciesPacksGO = null;
		[SerializeField]
		private UIGrid _grid = null;
		[SerializeField]
		private UIScrollView _gridScrollView = null;

		[SerializeField]
		private GameObject _promoPacksGO = null;
		[SerializeField]
		private UITable _tablePromo = null;
		[SerializeField]
		private UIScrollView _tablePromoScrollview = null;

		[SerializeField]
		private UILabelValueTweener _hardCurrencyLabel = null;

		[SerializeField]
		private UIFullScreenInputComponent _blocker = null;

		[SerializeField]
		private UITabController _tabController = null;

		[Header("Prefabs")]
		[SerializeField]
		private StoreItemView _itemViewPrefab = null;
		[SerializeField]
		private StoreSubscriptionItemView _subscriptionItemViewPrefab = null;
		[SerializeField]
		private StorePromotionItemView _promotionItemViewPrefab = null;

		/// <summary>
		/// Every spawned view across both containers, so ClearStoreItemList can despawn all of
		/// them; Open and SelectInitialTab also search this list.
		/// </summary>
		private List<Transform> _storeItemViews = new List<Transform>();

		private IStoreEventDispatcher _storeEventDispatcher = null;
		private IEnumerable<IAPItem> _items = null;
		/// <summary>
		/// Last currency values seen by Update; a change in either one triggers a label update.
		/// </summary>
		private int _soulstones = 0;
		private int _doubloons = 0;
		/// <summary>
		/// Guards Open and Close, so repeated calls in the same state do nothing.
		/// </summary>
		private ViewState _viewState = ViewState.Closed;

		private UIPopup _popup = null;

		IStoreEventDispatcher IStoreView.StoreEventDispatcher
		{
			get
			{
				return _storeEventDispatcher;
			}
			// The value must not be null, since listeners are added to it immediately.
			set
			{
				_storeEventDispatcher = value;
				_storeEventDispatcher.OnOpenStore.AddListener(Open);
				_storeEventDispatcher.OnCloseStore.AddListener(Close);
				_storeEventDispatcher.OnIAPItemClicked.AddListener(OnItemClicked);
				_storeEventDispatcher.OnPurchaseServiceError.AddListener(OnPurchaseError);
				_storeEventDispatcher.OnPurchaseCancelled.AddListener(OnPurchaseCancelled);
				_storeEventDispatcher.OnPurchaseSuccessful.AddListener(OnPurchaseSuccessful);
			}
		}

		private void Start()
		{
			// The popup is looked up here, so OnPurchaseError relies on Start having run.
			_popup = RegisterComponent.GetComponent<UIPopup>("Popup");

			_root.SetActive(false);
		}

		/// <summary>
		/// Compares both currencies every frame and only updates the label when one differs. A
		/// change in doubloons alone still triggers UpdateValue, with an unchanged stone count.
		/// With the format shown, 1234567 is displayed as "1 234 567".
		/// </summary>
		private void Update()
		{
			Player player = DataManager.Instance.CurrentPlayer;
			if (player != null)
			{
				if (_soulstones != player.Inventory.Currency.Stones || _doubloons != player.Inventory.Currency.Doubloons)
				{
					_soulstones = player.Inventory.Currency.Stones;
					_doubloons = player.Inventory.Currency.Doubloons;
					_hardCurrencyLabel.UpdateValue(_soulstones, "{0:# ### ##0}");
				}
			}
		}

		/// <summary>
		/// Unsubscribes the open, close and purchase-success handlers, but only if a dispatcher was
		/// assigned.
		/// </summary>
		private void OnDestroy()
		{
			if (_storeEventDispatcher != null)
			{
				_storeEventDispatcher.OnOpenStore.RemoveListener(Open);
				_storeEventDispatcher.OnCloseStore.RemoveListener(Close);
				_storeEventDispatcher.OnPurchaseSuccessful.RemoveListener(OnPurchaseSuccessful);
			}
		}

		/// <summary>
		/// While the view is already open, a second call returns at once and its items, tab and id
		/// are ignored. RefreshStoreItemList must run before SelectInitialTab and the promotion
		/// lookup, because both of those search _storeItemViews. The reposition handlers added here
		/// are removed again in Close.
		/// </summary>
		private void Open(IEnumerable<IAPItem> items, StoreTab tab, string iapItemId)
		{
			if (_viewState == ViewState.Open)
			{
				return;
			}
			_viewState = ViewState.Open;

			_root.SetActive(true);
			SetBlockerEnabled(false);

			_soulstones = DataManager.Instance.CurrentPlayer.Inventory.Currency.Stones;
			_hardCurrencyLabel.SetValue(_soulstones, "{0:# ### ##0}");

			_items = items;
			_tablePromo.onReposition += _tablePromoScrollview.ResetPosition;
			_tablePromoScrollview.disableDragIfFits = true;
			_grid.onReposition += _gridScrollView.ResetPosition;
			_gridScrollView.disableDragIfFits = true;

			RefreshStoreItemList();

			// Index 0 is promotions and index 1 is currencies; this order must match TabSelected
			// and the cast in SelectInitialTab.
			string [] tabsNames = new string[2] { Localization.Localization.GetString("Store_Section_Promotions"), Localization.Localization.GetString("Store_Section_Currencies") };
			bool[] thirdColumnFlags = new bool[2] { true, true };

			// # Tabs

			_tabController.Initialize(tabsNames, thirdColumnFlags);
			_tabController.TabSelected.AddListener(TabSelected);

			SelectInitialTab(tab);

			// Only promotion views carry StorePromotionItemView, so an id belonging to a stone
			// pack or a subscription finds nothing and no focusing happens.
			if (!string.IsNullOrEmpty(iapItemId))
			{
				Transform promotionPack = _storeItemViews.FirstOrDefault(i => i.GetComponent<StorePromotionItemView>() != null && ((IStoreItemView)i.GetComponent<StorePromotionItemView>()).IAPItem.Id == iapItemId);
				if (promotionPack != null)
				{
					new Task(DelayedFocusOnPromotionPack(promotionPack.transform));
				}
			}

			// # InputBackbutton
			_storeEventDispatcher.OnStoreViewOpened.Invoke();
			BackButtonHandlerComponent.Instance.AddListener(this);
		}

		/// <summary>
		/// Waits one frame before centering. The null check covers a view that was destroyed during
		/// that frame.
		/// </summary>
		private IEnumerator DelayedFocusOnPromotionPack(Transform transform)
		{
			yield return null;

			if (transform != null)
			{
				NGUIScrollviewHelper.CenterOnTargetInstantly(_tablePromoScrollview, transform);
			}
		}

		/// <summary>
		/// Waits one frame, repositions the table, then deactivates and reactivates it.
		/// </summary>
		private IEnumerator TogglePromoTab()
		{
			yield return null;
			_tablePromo.Reposition();
			_tablePromo.gameObject.SetActive(false);
			_tablePromo.gameObject.SetActive(true);
		}

		/// <summary>
		/// If no view reports a purchasable deal, the requested tab is overridden with StonePacks.
		/// For example, a request for Promotions when every promotion is unpurchasable opens the
		/// currencies tab. Any tab other than Promotions maps to the StonePacks index.
		/// </summary>
		private void SelectInitialTab(StoreTab tab)
		{
			//  Select appropriate tab
			bool hasPurchaseableDeal = false;
			foreach (Transform promo in _storeItemViews)
			{
				IPromotionTabItemView promotionTabItemView = promo.GetComponent(typeof(IPromotionTabItemView)) as IPromotionTabItemView;
				if (promotionTabItemView != null && promotionTabItemView.IsPurchasable)
				{
					hasPurchaseableDeal = true;
					break;
				}
			}

			if (!hasPurchaseableDeal)
				tab = StoreTab.StonePacks;

			// TabSelected treats 0 as promotions and 1 as currencies, so StoreTab.Promotions and
			// StoreTab.StonePacks must cast to those indices.
			_tabController.OnTabClicked(tab == StoreTab.Promotions ? (int)StoreTab.Promotions : (int)StoreTab.StonePacks);

			if (hasPurchaseableDeal)
			{
				new Task(TogglePromoTab());	// fix vertical spacing (workaround)
			}
		}

		/// <summary>
		/// Index 0 shows promotions and index 1 shows currencies. Any other index hides both and
		/// repositions the grid.
		/// </summary>
		private void TabSelected(int tab)
		{
			_promoPacksGO.SetActive(tab == 0);
			_currenciesPacksGO.SetActive(tab == 1);

			if (tab == 0)
			{
				_tablePromo.Reposition();
			}
			else
			{
				_grid.Reposition();
			}
		}

		private void SetBlockerEnabled(bool enabled)
		{
			_blocker.gameObject.SetActive(enabled);
		}

		/// <summary>
		/// The blocker stays up until an error, a cancellation or a success hides it again.
		/// </summary>
		private void OnItemClicked(IAPItem item)
		{
			SetBlockerEnabled(true);
		}

		/// <summary>
		/// The error code is substituted into the localized message through string.Format.
		/// </summary>
		private void OnPurchaseError(int errorCode)
		{
			_popup.Open(PopupMessage.IAPPurchaseErrorTitle,
						 string.Format(Localization.Localization.GetString(PopupMessage.IAPPurchaseErrorMessage), errorCode),
						 PopupMessage.IAPPurchaseErrorButton,
						 closeOnClick: true,
						 pauseGame: false);
			SetBlockerEnabled(false);
		}

		private void OnPurchaseCancelled()
		{
			SetBlockerEnabled(false);
		}

		/// <summary>
		/// The promotion is marked as bought before the list is rebuilt, so the new views reflect
		/// that. When the store is closed, only the blocker is hidden.
		/// </summary>
		private void OnPurchaseSuccessful(IAPItem item)
		{
			Promotion promotion = PromotionManager.Instance.GetPromotionFromIAP(item);
			if (promotion != null)
			{
				PromotionManager.Instance.SetPromotionBought(promotion);
			}

			if (_viewState == ViewState.Open)
			{
				RefreshStoreItemList();
			}
			SetBlockerEnabled(false);
		}

		/// <summary>
		/// Merges the items passed to Open with the promotion manager's items and sorts them by
		/// SortIndex. OrderBy is stable, so tied items keep that merged order. Because _items is
		/// read here, Open must have run first. Stone packs go to the grid, subscriptions to the
		/// table, and every other type becomes a promotion view in the table.
		/// </summary>
		private void RefreshStoreItemList()
		{
			ClearStoreItemList();
			List<IAPItem> itemList = _items.Concat(PromotionManager.Instance.GetStoreItems()).ToList();
			foreach (IAPItem item in itemList.OrderBy(i => i.IAPVisual.SortIndex))
			{
				IStoreItemView storeItem;
				if (item.Type == IAPType.StonePack)
				{
					storeItem = CreateStoreItemView(item);
				}
				else if (item.Type == IAPType.Subscription)
				{
					storeItem = CreateStoreSubscriptionItemView(item);
				}
				else
				{
					storeItem = CreateStorePromotionItemView(item);
				}
				// The dispatcher and item are assigned before Init, so Init can use both.
				storeItem.StoreEventDispatcher = _storeEventDispatcher;
				storeItem.IAPItem = item;
				storeItem.Init();
			}

			_grid.Reposition();
			_tablePromo.Reposition();
		}

		/// <summary>
		/// Views are returned to the Store pool instead of destroyed, so later spawns reuse them.
		/// </summary>
		private void ClearStoreItemList()
		{
			foreach (Transform item in _storeItemViews)
			{
				PoolManager.Pools[Pools.Store].Despawn(item.transform);
			}
			_storeItemViews.Clear();
		}

		private IStoreItemView CreateStoreItemView(IAPItem item)
		{
			Transform itemTransform = PoolManager.Pools[Pools.Store].Spawn(_itemViewPrefab.transform);
			// Parenting under the grid puts the view in the layout that _grid.Reposition arranges.
			itemTransform.ReParent(_grid.transform);
			_storeItemViews.Add(itemTransform);
			return itemTransform.GetComponent<StoreItemView>();
		}

		private IStoreItemView CreateStoreSubscriptionItemView(IAPItem item)
		{
			Transform itemTransform = PoolManager.Pools[Pools.Store].Spawn(_subscriptionItemViewPrefab.transform);
			itemTransform.ReParent(_tablePromo.transform);
			_storeItemViews.Add(itemTransform);
			return itemTransform.GetComponent<StoreSubscriptionItemView>();
		}

		private IStoreItemView CreateStorePromotionItemView(IAPItem item)
		{
			Transform itemTransform = PoolManager.Pools[Pools.Store].Spawn(_promotionItemViewPrefab.transform);
			itemTransform.ReParent(_tablePromo.transform);
			_storeItemViews.Add(itemTransform);
			return itemTransform.GetComponent<StorePromotionItemView>();
		}

		/// <summary>
		/// Undoes Open in reverse: removes the reposition handlers, despawns the views, hides the
		/// root, raises the closed event and drops the back-button listener. Repeated calls while
		/// closed return at once.
		/// </summary>
		public void Close()
		{
			if (_viewState == ViewState.Closed)
			{
				return;
			}
			_viewState = ViewState.Closed;

			_tablePromo.onReposition -= _tablePromoScrollview.ResetPosition;
			_grid.onReposition -= _gridScrollView.ResetPosition;
			ClearStoreItemList();

			_root.SetActive(false);

			_storeEventDispatcher.OnStoreViewClosed.Invoke();

			// # InputBackbutton
			BackButtonHandlerComponent.Instance.RemoveListener(this);
			_tabController.Clear();
		}

		/// <summary>
		/// The back button closes the store through the same guarded path.
		/// </summary>
		public void OnBackButton()
		{
			Close();
		}
	}
}
