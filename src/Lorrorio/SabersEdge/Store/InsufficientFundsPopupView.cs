/*
 * Shows one popup telling the player they lack doubloons, stones or energy, and turns the player's
 * choice back into store events. Once a dispatcher is assigned, each of its three open events
 * fills in one section, hides the other two, shows the popup and registers it with the back button
 * handler. Each button closes the popup first and then raises the matching accept or cancel event.
 * Start hides the popup, and OnDestroy unhooks the open listeners if a dispatcher was set.
 */
namespace Lorrorio.SabersEdge.Store
{
	using Lorrorio.Localization;
	using UnityEngine;

	public class InsufficientFundsPopupView : MonoBehaviour, IInsufficientFundsPopupView, IBackButtonListener
	{
		[SerializeField] private UILabel _requiredFundsLabel;
		[SerializeField] private UILabel _packLabel;
		[SerializeField] private UILabel _doubloonsPackStoneCostLabel;
		[SerializeField] private UILabel _energyRefillStoneCostLabel;
		[SerializeField] private GameObject _doubloonsRoot;
		[SerializeField] private GameObject _stonesRoot;
		[SerializeField] private GameObject _energyRoot;
		[SerializeField] private UILabel _energyLabel;
		[SerializeField] private UILabel _energyCountLabel;
		[SerializeField] private UILabel _automatonCountLabel;

		private IStoreEventDispatcher _storeEventDispatcher;

		#region IInsufficientFundsPopupView implementation

		IStoreEventDispatcher IInsufficientFundsPopupView.StoreEventDispatcher
		{
			get
			{
				return this._storeEventDispatcher;
			}
			// The value must not be null, since its three open events are subscribed to right
			// away.
			set
			{
				this._storeEventDispatcher = value;

				this._storeEventDispatcher.OnOpenInsufficientDoubloons.AddListener(this.OnOpenDoubloonsPopup);
				this._storeEventDispatcher.OnOpenInsufficientStones.AddListener(this.OnOpenStonesPopup);
				this._storeEventDispatcher.OnOpenInsufficientEnergy.AddListener(this.OnOpenEnergyPopup);
			}
		}

		#endregion

		#region MonoBehaviour event

		/// <summary>
		/// Hides the popup at startup. Because this goes through Close, it also removes the popup
		/// from the back button handler.
		/// </summary>
		void Start()
		{
			this.Close();
		}

		private void OnDestroy()
		{
			if (this._storeEventDispatcher != null)
			{
				this._storeEventDispatcher.OnOpenInsufficientDoubloons.RemoveListener(this.OnOpenDoubloonsPopup);
				this._storeEventDispatcher.OnOpenInsufficientStones.RemoveListener(this.OnOpenStonesPopup);
				this._storeEventDispatcher.OnOpenInsufficientEnergy.RemoveListener(this.OnOpenEnergyPopup);
			}
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// _requiredFundsLabel is shared by the doubloon and stone sections. The doubloon case also
		/// shows the offered pack quantity and its stone price.
		/// </summary>
		private void OnOpenDoubloonsPopup(int doubloons, int packQuantity, int stoneCost)
		{
			this._doubloonsRoot.SetActive(true);
			this._stonesRoot.SetActive(false);
			this._energyRoot.SetActive(false);

			this._requiredFundsLabel.text = doubloons.ToString();
			this._packLabel.text = packQuantity.ToString();
			this._doubloonsPackStoneCostLabel.text = stoneCost.ToString();

			this.gameObject.SetActive(true);

			// The popup is registered only while visible and Close unregisters it, so the back
			// button means cancel only while the popup is open.
			BackButtonHandlerComponent.Instance.AddListener(this as IBackButtonListener);
		}

		private void OnOpenStonesPopup(int stones)
		{
			this._doubloonsRoot.SetActive(false);
			this._stonesRoot.SetActive(true);
			this._energyRoot.SetActive(false);

			this._requiredFundsLabel.text = stones.ToString();

			this.gameObject.SetActive(true);

			BackButtonHandlerComponent.Instance.AddListener(this as IBackButtonListener);
		}

		private void OnOpenEnergyPopup(int stoneCost)
		{
			this._doubloonsRoot.SetActive(false);
			this._stonesRoot.SetActive(false);
			this._energyRoot.SetActive(true);

			this._energyRefillStoneCostLabel.text = stoneCost.ToString();
			// The energy and automaton amounts come from the store configuration, not from the
			// event; only the stone price is passed in.
			this._energyLabel.text = string.Format(Localization.GetString("UI_Store_GetEnergy_loc"), DataManager.Instance.GameConfiguration.StoreConfiguration.EnergyRefillValue);
			this._energyCountLabel.text = DataManager.Instance.GameConfiguration.StoreConfiguration.EnergyRefillValue.ToString();
			this._automatonCountLabel.text = DataManager.Instance.GameConfiguration.StoreConfiguration.AutomatonRefillValue.ToString(); ;

			this.gameObject.SetActive(true);

			BackButtonHandlerComponent.Instance.AddListener(this as IBackButtonListener);
		}

		#endregion

		#region Button event handlers

		/// <summary>
		/// Closes before raising OnCancelBuyMore, so listeners see the popup already hidden. The
		/// back button takes this same path.
		/// </summary>
		public void OnCancelClicked()
		{
			this.Close();

			this._storeEventDispatcher.OnCancelBuyMore.Invoke();
		}

		public void OnBuyDoubloonsPackClicked()
		{
			this.Close();

			this._storeEventDispatcher.OnAcceptBuyDoubloonsPack.Invoke();
		}

		public void OnBuyMoreStonesClicked()
		{
			this.Close();

			this._storeEventDispatcher.OnAcceptBuyMoreStones.Invoke();
		}

		public void OnBuyEnergyClicked()
		{
			this.Close();

			this._storeEventDispatcher.OnAcceptBuyEnergy.Invoke();
		}

		public void OnBackButton()
		{
			this.OnCancelClicked();
		}
		
		#endregion
		#region Utils Methods

		/// <summary>
		/// Hides the object and drops the back button listener together. Every button and Start go
		/// through here.
		/// </summary>
		private void Close()
		{
			this.gameObject.SetActive(false);
			BackButtonHandlerComponent.Instance.RemoveListener(this as IBackButtonListener);
		}
		#endregion
	}
}
