/*
 * Wires the store together when its object wakes. One StoreEventDispatcher is created and handed
 * to the store view, to a popup built from the prefab, to a StoreController added to this object,
 * to the player's inventory, and to any of several UI components found in the scene. All these
 * parts talk through this one dispatcher, so an event raised on it reaches every part set up here.
 */
namespace Lorrorio.SabersEdge.Store
{
	using Lorrorio.SabersEdge.Services;
	using UnityEngine;

	public class StoreContext : MonoBehaviour
	{
		[SerializeField] private GameObject _insufficientFundsPopupPrefab;

		private IStoreEventDispatcher _eventDispatcher;
		private IStoreService _service;
		private IStoreView _view;
		private IStoreController _controller;

		private IInsufficientFundsPopupView _insufficientFundsView;

		#region MonoBehaviour events

		void Awake()
		{
			this._eventDispatcher = new StoreEventDispatcher();
			this._service = ServiceLocator.Get<IStoreService>();
			// StoreView must exist in the scene; unlike the UI components below, it is not
			// null-checked.
			this._view = FindObjectOfType<StoreView>();
			this._view.StoreEventDispatcher = this._eventDispatcher;

			var popup = Instantiate(this._insufficientFundsPopupPrefab) as GameObject;
			// The popup is placed under this object's parent, beside the store rather than inside
			// it.
			popup.ReParent(this.transform.parent);
			this._insufficientFundsView = popup.GetComponent<InsufficientFundsPopupView>();
			this._insufficientFundsView.StoreEventDispatcher = this._eventDispatcher;

			var rootGameObject = new GameObject("MessageBoxController");
			rootGameObject.transform.SetParent(this.transform);

			// AddComponent runs the controller's Awake at once, before its dispatcher and service
			// are assigned on the next lines.
			this._controller = this.gameObject.AddComponent<StoreController>();
			this._controller.StoreEventDispatcher = this._eventDispatcher;
			this._controller.StoreService = this._service;

			// The loot menu follows the store view through the player's inventory.
			DataManager.Instance.CurrentPlayer.Inventory.StoreEventDispatcher = this._eventDispatcher;

			// Each of these components is optional and is wired only if FindObjectOfType finds
			// one. If several exist, only the first one found gets the dispatcher.
			UICurrencyDisplayComponent currencyDisplay = FindObjectOfType<UICurrencyDisplayComponent>();
			if (currencyDisplay != null)
			{
				currencyDisplay.StoreEventDispatcher = this._eventDispatcher;
			}

			UIGatchaComponent gatch = FindObjectOfType<UIGatchaComponent>();
			if (gatch != null)
			{
				gatch.StoreEventDispatcher = this._eventDispatcher;
			}

			UIWorldBannerComponent banner = FindObjectOfType<UIWorldBannerComponent>();
			if (banner != null)
			{
				banner.StoreEventDispatcher = this._eventDispatcher;
			}

			UIPrefightScreenComponent prefight = FindObjectOfType<UIPrefightScreenComponent>();
			if (prefight != null)
			{
				prefight.StoreEventDispatcher = this._eventDispatcher;
			}

			UICharacterScreenDetailsSkillsComponent skills = FindObjectOfType<UICharacterScreenDetailsSkillsComponent>();
			if (skills != null)
			{
				skills.StoreEventDispatcher = this._eventDispatcher;
			}

			UIUpgradePanelComponent upgrade = FindObjectOfType<UIUpgradePanelComponent>();
			if (upgrade != null)
			{
				upgrade.StoreEventDispatcher = this._eventDispatcher;
			}

			UIPopupPromotion promotion = FindObjectOfType<UIPopupPromotion>();
			if (promotion != null)
			{
				promotion.StoreEventDispatcher = this._eventDispatcher;
			}

			// Raised last, once every part holds the dispatcher, so any part listening for it
			// starts in the closed state.
			this._eventDispatcher.OnCloseStore.Invoke();
		}
		#endregion
	}
}
