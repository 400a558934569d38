/*
 * Runs a forge screen. Picking a gear from the inventory makes it the source, shows its next
 * rarity as a ghosted result, and auto-fills the material slots with copies of the source until
 * its required upgrade points or its quantity run out. Three slots share the state: _oldTargetSlot
 * holds the source that drives cost and points, _targetSlot holds the rarity-plus-one result, and
 * _prePopulatedTargetSlot shows the goal set by Open until a source is chosen. A Forge press buys
 * the upgrade through the currency purchase service. On success, ForgeScenario plays the fusion
 * and opens the result popup, and closing that popup either re-targets the same source or resets
 * everything. WorldMapEventDispatcher must be assigned before Open, and StoreEventDispatcher
 * before a purchase can fail for lack of funds, because both are used without a null check.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Lorrorio.Core;
using Lorrorio.AssetBundles;

using CloseType = Lorrorio.SabersEdge.Analytics.ResultType;
using RarityLevel = Lorrorio.SabersEdge.Data.RarityLevel;
using WeaponType = Lorrorio.SabersEdge.Data.WeaponType;
using Debug = Lorrorio.Diagnostics.Debug;

public class UIUpgradePanelComponent : MonoBehaviour, IBackButtonListener {

	#region Private Variables

	[SerializeField][Header("UI References")]
	private GameObject _root;
	[SerializeField]
	private UIInventoryListComponent _inventoryList;
	[SerializeField]
	private List<UIUpgradeMaterialSlotComponent> _materialSlots;
	[SerializeField]
	private UIUpgradeMaterialSlotComponent _prePopulatedTargetSlot;
	[SerializeField]
	private UIUpgradeMaterialSlotComponent _targetSlot;
	[SerializeField]
	private UIUpgradeMaterialSlotComponent _oldTargetSlot;

	[SerializeField]
	private UIStatBarComponent _upgradeXPProgress;

	[SerializeField]
	private GameObject _forgeButtonGO;
	[SerializeField]
	private UIButton _forgeButton;
	[SerializeField]
	private UILabel _forgingCostLabel;

	[SerializeField]
	private UIFullScreenInputComponent _fullScreenInput;

	[SerializeField][Header("Forging Scenario")]
	private float _fusionAnimationTime = 1.5f;
	[SerializeField]
	private float _delayBeforeInput = 1.2f;
	[SerializeField]
	private UIUpgradePopupComponent _upgradePopup;
	[SerializeField]
	private UIUpgradeLavaFXComponent _lavaFX;

	[SerializeField]
	private UILocalize _contextualHintLabel;

	[SerializeField]
	private GameObject _progressGO;
	[SerializeField]
	private UILabel _progressLabelTotal;
	[SerializeField]
	private UILabel _progressLabelCurrent;
	[SerializeField]
	private UILabel _progressLabelUpgrading;

	[SerializeField]
	private UIButton _closeButton;

	[SerializeField]
	private UIWaitingResponseComponent _waitingResponseComponent;

	/// <summary>
	/// Set from GearUpgradeParameters.GetUpgradeCost whenever the source changes and reset to 0 on
	/// clear. It is the amount handed to the store when funds are short.
	/// </summary>
	private int _forgingCost = 0;
	private int _newXp = 0;

	/// <summary>
	/// Starts true so that the Close call in Start runs its full teardown and hides the root. With
	/// false, Close would return at once and the panel would stay visible.
	/// </summary>
	private bool _isOpen = true;

	private Gear _gearAnimCopy;
	private WeaponType _currentType;
	private RarityLevel _rarityTarget;
	private int _requiredCount;

	/// <summary>
	/// Wraps the running ForgeScenario so ClearUpgradeScenario can stop it.
	/// </summary>
	private Task _forgeTask;
	/// <summary>
	/// Set on the first Forge press and cleared when ForgeScenario ends or the purchase fails, so
	/// repeated taps start one purchase. Gear-change messages are also skipped while it is set.
	/// </summary>
	private bool _isForging = false;
	/// <summary>
	/// Tracks the DelayInventoryRefresh coroutine so it can be stopped before a new refresh starts.
	/// </summary>
	private Task _inventoryRefreshTask;
	/// <summary>
	/// The selected source gear as it was passed to SetUpgradeTargetGear, before that method
	/// replaces its local variable with the rarity-plus-one copy.
	/// </summary>
	private Gear _forgedGear;

	private UIAtlas _atlas;
	private Lorrorio.SabersEdge.Store.IStoreEventDispatcher _storeEventDispatcher;
	private Lorrorio.SabersEdge.WorldMap.IWorldMapEventDispatcher _worldMapEventDispatcher;

	#endregion

	#region Properties

	public Lorrorio.SabersEdge.Store.IStoreEventDispatcher StoreEventDispatcher
	{
		get
		{
			return _storeEventDispatcher;
		}
		set
		{
			_storeEventDispatcher = value;
		}
	}

	public Lorrorio.SabersEdge.WorldMap.IWorldMapEventDispatcher WorldMapEventDispatcher {
		get {
			return _worldMapEventDispatcher;
		}
		set {

			_worldMapEventDispatcher = value;
			// Screen open, screen close, prefight opening and world overview clicks all close the
			// panel. OnDestroy removes the same four listeners.
			_worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
			_worldMapEventDispatcher.OnScreenClosed.AddListener(OnScreenClosed);
			_worldMapEventDispatcher.OnPrefightOpened.AddListener(Close);
			_worldMapEventDispatcher.OnWorldOverviewClicked.AddListener(Close);
		}
	}

	private int MaterialCount {
		get {
			// Each occupied slot counts as one, so this number is compared directly against
			// upgrade points in CanSelect, IsFull and the progress label.
			return _materialSlots.Count(m => m.HasMaterial);
		}
	}

	public bool CanSelect {
		get {
			// True while a slot is free and the target's required points are not yet met; with no
			// target gear, only free slots matter. For example, with 5 slots and 3 required
			// points, 2 materials gives true and 3 gives false.
			bool enoughMaterials = false;

			if (_targetSlot.HasMaterial) {
				int upgradePointsRequired = GearUpgradeParameters.GetUpgradePointsRequired(_targetSlot.MaterialItem.Gear);
				enoughMaterials = MaterialCount >= upgradePointsRequired;
			}
			return (MaterialCount < _materialSlots.Count && enoughMaterials == false);
		}
	}

	public UIInventoryListComponent InventoryList {
		get {
			return _inventoryList;
		}
	}

	public UIUpgradeMaterialSlotComponent TargetSlot {
		get {
			return _targetSlot;
		}
	}

	public List<UIUpgradeMaterialSlotComponent> MaterialSlots {
		get {
			return _materialSlots;
		}
	}

	public bool IsForging {
		get { return _isForging; }
	}
	#endregion

	#region Lifecycle

	private void Start() {
		// Close runs here because _isOpen starts true, so the panel begins hidden and
		// unsubscribed.
		Close();
	}

	public void Open (WeaponType weaponType, RarityLevel rarityTarget, int requiredCount) {
		// A second Open while already open is ignored, so listeners are not added twice.
		if(_isOpen) {
			return;
		}
		_isOpen = true;
		_root.SetActive(true);
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);

		ClearUpgradeScenario(true);

		// Load atlas
		PrepareAtlas(weaponType);

		// Let's prepopulate our 'should upgrade into' gear, to give a sense of goal to the player
		_prePopulatedTargetSlot.ClearMaterial();
		_prePopulatedTargetSlot.AddMaterial(new Gear(weaponType, rarityTarget, 1), GetAtlas(), _prePopulatedTargetSlot.transform);
		_prePopulatedTargetSlot.MaterialItem.SetGhosted (true);

		_upgradePopup.gameObject.SetActive (true);
		_upgradePopup.Close ();

		// Listeners
		_inventoryList.InventoryItemSelectedEvent.AddListener(OnInventorySelected);
		// Each subscription here is undone in Close, so Open and Close must stay paired.
		_materialSlots.ForEach((upgradeMaterialSlot) => upgradeMaterialSlot.OnMaterialSlotUpdated.AddListener(OnMaterialSlotUpdated));
		_materialSlots.ForEach((upgradeMaterialSlot) => upgradeMaterialSlot.OnMaterialSlotClicked.AddListener(OnMaterialSlotClicked));
		_targetSlot.OnMaterialSlotClicked.AddListener(OnTargetSlotClicked);

		// Prepare
		ToggleForgeButton(false);
		_currentType = weaponType;
		_rarityTarget = rarityTarget;
		_requiredCount = requiredCount;

		// Stops any refresh already running before starting a new one.
		StopRefreshInventoryTask ();

		_inventoryRefreshTask = new Task (DelayInventoryRefresh(), true);
		UpdateProgressLabel ();

		_worldMapEventDispatcher.OnForgeOpened.Invoke();

		GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Lorrorio.SabersEdge.Events.ForgeOpened());
		// Removed again in Close and OnDestroy. While the panel is open, quantities follow player
		// gear changes through OnPlayerGearChanged.
		GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<Lorrorio.SabersEdge.Events.OnPlayerGearChangedEvent>(this, OnPlayerGearChanged);
	}

	/// <summary>
	/// Re-enables the back button because DelayInventoryRefresh disables it until its last step.
	/// Stopping the refresh midway would otherwise leave back presses off.
	/// </summary>
	private void StopRefreshInventoryTask() {

		if (_inventoryRefreshTask != null) {
			_inventoryRefreshTask.Stop();
			_inventoryRefreshTask = null;
			SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(true);
		}
	}

	void OnScreenOpened(MenuType menu){
		Close ();
	}

	void OnScreenClosed(MenuType menu){
		Close ();
	}

	private void PrepareAtlas (WeaponType type) {
		// With a null type, the previous atlas is kept.
		if (type != null) {
			_atlas = ContentProvider.Instance.LoadBundledAsset (BundleDependencies.UI, type.IconAtlas, typeof(UIAtlas)) as UIAtlas;
		} 
	}

	public UIAtlas GetAtlas() {
		return _atlas;
	}

	public void Close () {
		// Returns when already closed, so the several close triggers do not repeat the teardown or
		// the ForgeClosed message.
		if(_isOpen == false) return;
		_isOpen = false;
		_root.SetActive(false);
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);

		_inventoryList.InventoryItemSelectedEvent.RemoveListener(OnInventorySelected);
		_materialSlots.ForEach((upgradeMaterialSlot) => upgradeMaterialSlot.OnMaterialSlotUpdated.RemoveListener(OnMaterialSlotUpdated));
		_materialSlots.ForEach((upgradeMaterialSlot) => upgradeMaterialSlot.OnMaterialSlotClicked.RemoveListener(OnMaterialSlotClicked));
		_targetSlot.OnMaterialSlotClicked.RemoveListener(OnTargetSlotClicked);

		ClearUpgradeScenario (true);

		_inventoryList.ClearPanel();
		// Unloads assets that are left without references once the inventory panel is cleared.
		Resources.UnloadUnusedAssets();

		RegisterComponent.GetComponent<UIGearCardTooltipComponent> ("GearTooltip").Close ();

		// This null check lets the Close from Start run before a dispatcher is assigned.
		if (_worldMapEventDispatcher != null) {
			_worldMapEventDispatcher.OnForgeClosed.Invoke ();
		}

		GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Lorrorio.SabersEdge.Events.ForgeClosed());
		GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<Lorrorio.SabersEdge.Events.OnPlayerGearChangedEvent>(this, OnPlayerGearChanged);
	}

	#endregion

	#region User Input

	public void OnForgeClick() {
		// UX specs: "Only one Forge press needs to be recognized."
		// If user double taps first, it wont process second tap
		if(IsForging) {
			return;
		}

		// Set before any other work, so a second tap arriving during the purchase returns at the
		// check above.
		_isForging = true;

		GalaSoft.MvvmLight.Messaging.Messenger.Default.Send (new Lorrorio.SabersEdge.Events.OnForgeButtonClickedEvent());

		Lorrorio.SabersEdge.Events.SFXEvent evt = new Lorrorio.SabersEdge.Events.SFXEvent (Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, FusionAudio.SFX_BtnPressed);
		evt.SendSFXEvent ();

		int materialCount = MaterialCount;

		// The disabled button, waiting indicator and full-screen blocker stay until the purchase
		// callback either starts ForgeScenario or calls OnPurchaseFailed.
		_forgeButton.isEnabled = false;
		_waitingResponseComponent.EnableWaiting (true);
		_fullScreenInput.gameObject.SetActive(true);

		PurchaseUpgrade ();
	}

	private void PurchaseUpgrade ()
	{
		var purchaseService = Lorrorio.SabersEdge.Services.ServiceLocator.Get<Lorrorio.SabersEdge.Services.IGameCurrencyPurchaseService> ();
		// Buys the upgrade for the source gear, and the callback has three outcomes. Success
		// starts ForgeScenario and hides the forge button. Insufficient funds hands the forging
		// cost to the store dispatcher and restores the panel once the store calls back. Any other
		// error restores the panel at once.
		purchaseService.PurchaseGearUpgrade (_oldTargetSlot.MaterialItem.Gear, (result =>
														   {
			if(result.Succeeded){
				GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Lorrorio.SabersEdge.Events.ForgeUsedEvent());
				_forgeTask = new Task (ForgeScenario(), true);
				ToggleForgeButton (false);
				_waitingResponseComponent.EnableWaiting (false);
			} else if (result.ErrorCode == Lorrorio.SabersEdge.Services.GameCurrencyPurchaseResult.PurchaseErrorCode.InsufficientFunds) {	
				_storeEventDispatcher.OnInsufficientFunds.Invoke (new Lorrorio.SabersEdge.Data.Currency(_forgingCost,0,0),  (a) => {
					OnPurchaseFailed ();
				});
			} else {
				OnPurchaseFailed ();
			}

		}));
	}

	private void OnPurchaseFailed ()
	{
		// Undoes OnForgeClick's locks so the player can press Forge again with the same slots.
		_isForging = false;
		_forgeButton.isEnabled = true;
		_waitingResponseComponent.EnableWaiting (false);
		_fullScreenInput.gameObject.SetActive(false);
	}

	private void ToggleForgeButton(bool enabled) {
		// Both the button's enabled state and its GameObject follow the flag, so a disabled forge
		// button is also hidden.
		_forgeButton.isEnabled = enabled;
		_forgeButtonGO.SetActive(enabled);
	}

	#endregion

	#region Forging/XP Scenario

	// Forging, XP Gauge and Level-up scenario is controlled by this single IEnumerator.
	private IEnumerator ForgeScenario() {

		// Locks input and the back button for the whole scenario. OnUpgradePopupClosed releases
		// both, not this coroutine.
		_fullScreenInput.gameObject.SetActive(true);
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(false);

		// Recorded as a success with the material count taken before the slots are cleared below.
		DataTracker.Instance.OnForge(_oldTargetSlot.MaterialItem.Gear, MaterialCount, true, CloseType.Success);

		// Play upgrade FX
		for(int i=0; i < _materialSlots.Count; i++) {
			if(_materialSlots[i].HasMaterial) {
					_materialSlots[i].MaterialItem.ToggleUpgradeFX(true);
				}
		}

		yield return new WaitForSeconds(_fusionAnimationTime);

		// Quantities are refreshed here because OnPlayerGearChanged skips refreshing while
		// forging.
		_inventoryList.RefreshQuantities();

		// Animation Ended, we can change data then do the proper animation into Upgrade Popup. Clean up slots/inventory by dispatching Forge datas.
		foreach (UIUpgradeMaterialSlotComponent materialSlot in _materialSlots) {
			materialSlot.ClearMaterial();
			materialSlot.SetFull(false);
		}

		_targetSlot.MaterialItem.SetGhosted(false);
		// One-shot subscription; OnUpgradePopupClosed removes itself when it runs.
		_upgradePopup.UpgradePopupClosed += OnUpgradePopupClosed;
		_upgradePopup.Open(_targetSlot.MaterialItem);
		
		// Runs alongside this coroutine, so the popup's tap-to-dismiss arms only after
		// _delayBeforeInput.
		new Task (DelayedListenToFullScreenInput (), true);

		// Passing false keeps the target and source slots, which OnUpgradePopupClosed reads to
		// decide whether to re-target.
		ClearUpgradeScenario(false);

		// Update UX
		_progressGO.SetActive(false);
		_progressLabelTotal.gameObject.SetActive(false);
		_progressLabelCurrent.gameObject.SetActive(false);
		_progressLabelUpgrading.gameObject.SetActive(false);

		_targetSlot.MaterialItem.SetGhosted(false);

		// Cleared only at the end, so gear-change messages received during the animation do not
		// refresh the inventory.
		_isForging = false;
	}
	

	private IEnumerator DelayedListenToFullScreenInput () {
		yield return new WaitForSeconds(_delayBeforeInput);
		_upgradePopup.ShowTooltip ();
		// Unsubscribed by OnFullScreenInput after the first tap.
		_fullScreenInput.FullScreenInput += OnFullScreenInput;
	}

	/// <summary>
	/// Spreads the rebuild over frames. It clears first, populates on the next frame and applies
	/// selection limits a frame later, with input and the back button locked throughout.
	/// </summary>
	private IEnumerator DelayInventoryRefresh () {
		_fullScreenInput.gameObject.SetActive(true);
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(false);
		_inventoryList.ClearPanel();

		yield return null;

		_inventoryList.PopulateGrid(_currentType, _rarityTarget, _requiredCount);

		yield return null;

		_inventoryList.UpdateSelectionEnabled(_rarityTarget, _requiredCount);

		MasterAudio.PlaySoundAndForget(UIAudio.SFX_Slide_Up);

		_fullScreenInput.gameObject.SetActive(false);
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(true);
	}

	private void ClearUpgradeScenario (bool clearTarget = true) {
		// Stop forging
		if(_forgeTask != null) {
			_forgeTask.Stop();
			_forgeTask = null;
		}

		// Reset XP
		_newXp = 0;

		// Clear _targetSlot animation
		if (_targetSlot.HasMaterial) {
			// The target item's listeners are dropped whether or not the target itself is cleared.
			_targetSlot.MaterialItem.InventoryItemSelected.RemoveAllListeners ();
		}

		// Only a full clear removes the source and target, shows the goal slot again and rebuilds
		// the inventory. ForgeScenario passes false to keep them.
		if (clearTarget && _targetSlot.HasMaterial) {
			_prePopulatedTargetSlot.gameObject.SetActive(true);
			_targetSlot.ClearMaterial();
			_oldTargetSlot.ClearMaterial();

			_inventoryRefreshTask = new Task (DelayInventoryRefresh(), true);
		}
		
		// Reset MaterialSlots
		foreach (UIUpgradeMaterialSlotComponent materialSlot in _materialSlots) {
			materialSlot.ClearMaterial();
		}
		
		// Reset Inventory
		_inventoryList.UpdateSelectionEnabled(_rarityTarget, _requiredCount);
		
		// Reset Progress bar
		_upgradeXPProgress.MaxValue = 1f;
		_upgradeXPProgress.SetStat(0f);
		_upgradeXPProgress.ResetProgress(false);
		
		// Reset LavaFX
		_lavaFX.Reset();

		// Reset glow
		_targetSlot.ToggleTargetGlowPendingFX (false);

		// Reset Forging cost
		_forgingCost = 0;
		// "----" stays until a source is selected, because UpdateForgingCost returns early without
		// one.
		_forgingCostLabel.text = "----";
		ToggleForgeButton(false);

		// Refresh Message
		RefreshMessage ();

		// Common when force reseting complete animation
		OnMaterialUpdated();
	}

	#endregion

	#region UpgradeStand Callbacks

	/// <summary>
	/// Lights lava under the updated slot, and lights the target lava and glow while any material
	/// is present. It also keeps the target ghosted until IsFull; with 3 required points, the first
	/// two additions keep it ghosted and the third shows it solid.
	/// </summary>
	private void OnMaterialSlotUpdated(UIUpgradeMaterialSlotComponent slot) {
		// Toggle on available lava
		if(_materialSlots.Contains(slot)) {
			int materialIndex = _materialSlots.IndexOf(slot);
			_lavaFX.ToggleMaterialLava(materialIndex, true);
		}

		int materialCount = MaterialCount;
		_lavaFX.ToggleTargetLava(materialCount > 0);
		_targetSlot.ToggleTargetGlowPendingFX (materialCount > 0);

		if(_targetSlot != null && _targetSlot.HasMaterial) {
			_targetSlot.MaterialItem.SetGhosted(!IsFull());
		}
	}

	private void OnTargetSlotClicked(UIUpgradeMaterialSlotComponent slot) {
		// Reset Scenario
		if(slot.HasMaterial == false) return;

		// Logged as a cancel with the current material count, before the reset empties the slots.
		DataTracker.Instance.OnForge(
			_targetSlot.MaterialItem.Gear, MaterialCount, false, CloseType.Cancelled);

		ClearUpgradeScenario ();
	}

	private void OnMaterialSlotClicked(UIUpgradeMaterialSlotComponent slot) {
		// Clicking any material slot while a target is set resets the whole setup; it does not
		// remove just that material.
		if(_targetSlot.HasMaterial) {
			ClearUpgradeScenario ();
		}
	}

	private void OnUpgradePopupClosed (Gear resubmitGear, Lorrorio.SabersEdge.Data.Character owner) {
		// Removed first, so this runs once per popup.
		_upgradePopup.UpgradePopupClosed -= OnUpgradePopupClosed;

		// Re-submit Target in SlotFull position
		// If the new gear is the same rarity as last we enter the next stage of upgrade

		if(resubmitGear.RarityLevel == _oldTargetSlot.MaterialItem.Gear.RarityLevel && resubmitGear.RarityLevel != RarityLevel.Legendary) {
			SetUpgradeTargetGear(resubmitGear, _targetSlot.transform, false);
		} else {
			// Reset Scenario
			ClearUpgradeScenario();
			OnMaterialUpdated();
		}

		// Stops any refresh that the clear may have started, then starts one for the new
		// quantities and releases the locks set in ForgeScenario.
		StopRefreshInventoryTask ();
		_inventoryRefreshTask = new Task (DelayInventoryRefresh(), true);
		_fullScreenInput.gameObject.SetActive(false);
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(true);

		GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new Lorrorio.SabersEdge.Events.ForgeAnimPopupClosedEvent());
	}

	/// <summary>
	/// Removes the listeners and the messenger registration tied to this panel; the Unregister also
	/// runs when Close already did it.
	/// </summary>
	public void OnDestroy() {
		GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<Lorrorio.SabersEdge.Events.OnPlayerGearChangedEvent>(this, OnPlayerGearChanged);

		_inventoryList.InventoryItemSelectedEvent.RemoveAllListeners();
		_inventoryList.ClearPanel();
		_inventoryList = null;
		_atlas = null;

		foreach (var m in _materialSlots)
		{
			m.OnMaterialSlotUpdated.RemoveAllListeners();
			m.OnMaterialSlotClicked.RemoveAllListeners();
			m.ClearMaterial();
		}
		_materialSlots.Clear();

		_targetSlot.OnMaterialSlotUpdated.RemoveAllListeners();
		_targetSlot.OnMaterialSlotClicked.RemoveAllListeners();

		_upgradePopup.UpgradePopupClosed -= OnUpgradePopupClosed;

		if(_worldMapEventDispatcher != null){
			_worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
			_worldMapEventDispatcher.OnScreenClosed.RemoveListener(OnScreenClosed);
			_worldMapEventDispatcher.OnPrefightOpened.RemoveListener(Close);
			_worldMapEventDispatcher.OnWorldOverviewClicked.RemoveListener(Close);
		}
	}

	#endregion

	#region Helper Methods

	/// <summary>
	/// Builds the target and source from the selected gear. The source must be placed before
	/// SetInitialTargetXP and AutoFill, which both read its required points. The parent argument is
	/// only where the auto-fill copies animate from.
	/// </summary>
	private void SetUpgradeTargetGear(Gear targetGear, Transform parent, bool animated = true) {
		_prePopulatedTargetSlot.gameObject.SetActive(false);

		_forgedGear = targetGear;

		// Adding 1 to RarityLevel steps to the next enum value, and the result is a single gear
		// with quantity 1.
		targetGear = new Gear(targetGear.WeaponType, targetGear.RarityLevel + 1, 1);

		_targetSlot.AddMaterial(targetGear, _atlas, _targetSlot.transform, animated);
		_targetSlot.MaterialItem.SetGhosted(true);

		_oldTargetSlot.ClearMaterial ();
		_oldTargetSlot.AddMaterial(_forgedGear, _atlas, _oldTargetSlot.transform.parent);

		_targetSlot.ToggleTargetGlowFusionFX (false);
		SetInitialTargetXP ();
		
		AutoFill(parent);
		OnMaterialUpdated();

		RefreshMessage ();
		_inventoryList.UpdateSelectionEnabled(_rarityTarget, _requiredCount);
	}

	private void RefreshMessage () {
		// Forging/Upgrading message
		if(_targetSlot.HasMaterial == false) {
			_contextualHintLabel.key = "UI_Fusion_Contextual_Hint_Upgrade";
		} else {
			_contextualHintLabel.key = "UI_Fusion_Contextual_Hint_Full";
		}
		_contextualHintLabel.Localize();
	}

	private IEnumerable<Gear> GetMaterialGears(){
		// A lazy query that rereads the slots each time GetUpgradePointsBoost enumerates it.
		return _materialSlots.Where(m => m.HasMaterial).Select(m => m.MaterialItem.Gear);
	}

	private void UpdateForgingCost() {
		// Without a source, the cost and label keep their last values, which ClearUpgradeScenario
		// sets to 0 and "----".
		if(_oldTargetSlot.HasMaterial == false) return;
		_forgingCost = GearUpgradeParameters.GetUpgradeCost(_oldTargetSlot.MaterialItem.Gear);
		_forgingCostLabel.text = _forgingCost.ToString();
	}

	private void SetInitialTargetXP (bool maxLevelReached = false) {
		int required = GearUpgradeParameters.GetUpgradePointsRequired(_oldTargetSlot.MaterialItem.Gear);
		// The bar's maximum becomes the source's required points and restarts at 0 without
		// animation; UpdateXP then animates toward the boost total.
		_upgradeXPProgress.MaxValue = required;
		_upgradeXPProgress.SetStat(0, false);
	}
	
	private void UpdateXP(int xp) {
		_newXp = xp;
		_upgradeXPProgress.SetStat(_newXp, true);
		UpdateProgressLabel ();
	}
	
	private void OnInventorySelected(UIInventoryListItemComponent item) {
		// Selections are ignored while a target is set, so the player must first clear it by
		// clicking a slot.
		if(_targetSlot.HasMaterial == false) {
			SetUpgradeTargetGear(item.Gear, item.transform, false);	
		}
	}

	public void AutoFill(Transform parent)
	{
		int xpRequired = GearUpgradeParameters.GetUpgradePointsRequired (_oldTargetSlot.MaterialItem.Gear);
		new Task (PlayAutoFillAnimation(xpRequired, parent), true);
	}

	/// <summary>
	/// Adds one copy of the source per step, up to the required points, and stops when the quantity
	/// runs out. Each step waits 0.15 seconds, then updates selection limits, shows Forge only when
	/// IsFull and recomputes XP. For example, with 3 required and quantity 2, two slots fill, the
	/// third step breaks and the button stays hidden.
	/// </summary>
	private IEnumerator PlayAutoFillAnimation(int xpRequired, Transform parent)
	{
		_fullScreenInput.gameObject.SetActive(true);

		// A local count, so the loop does not change the gear's own quantity.
		int gearQuantity = _oldTargetSlot.MaterialItem.Gear.Quantity;
		for(int i = 0; i < xpRequired; ++i)
		{
			//Out of gear? Stop the animation
			if (gearQuantity == 0)
				break;

			gearQuantity--;
			//Add Gear into an empty slot with animation
			for (int j = 0; j < _materialSlots.Count; ++j) {
				if(_materialSlots[j].HasMaterial == false) {
					_materialSlots[j].AddMaterial (_oldTargetSlot.MaterialItem.Gear, _atlas, parent, true);
					break;
				}
			}

			yield return new WaitForSeconds (0.15f);

			// Update forging button whenever we add gear to the upgrade
			_inventoryList.UpdateSelectionEnabled(_rarityTarget, _requiredCount);
			ToggleForgeButton(IsFull());

			//Update Progress XP Bar based on the material in Slot
			int totalXP = GearUpgradeParameters.GetUpgradePointsBoost(GetMaterialGears(), _oldTargetSlot.MaterialItem.Gear);
			UpdateXP(totalXP);
		}

		_fullScreenInput.gameObject.SetActive(false);

		if(IsFull())
		{
			// Sent only when the slots ended full.
			GalaSoft.MvvmLight.Messaging.Messenger.Default.Send (new Lorrorio.SabersEdge.Events.ForgeFilledEvent());
		}
	}

	private void UpdateProgressLabel (){
		// Returns before Open has created the goal gear.
		if (_prePopulatedTargetSlot.HasMaterial == false) {
			return;
		}

		_progressGO.SetActive(true);

		// The total comes from the goal gear, not the source; for example, 3 required points shows
		// "/3".
		_progressLabelTotal.text = string.Format ("/{0}", GearUpgradeParameters.GetUpgradePointsRequired (_prePopulatedTargetSlot.MaterialItem.Gear).ToString());
		_progressLabelTotal.gameObject.SetActive(true);

		int materialCount = MaterialCount;

		// With no materials, the current label shows 0. Otherwise the upgrading label shows the
		// count and the current label is hidden.
		if (materialCount == 0) {
			_progressLabelCurrent.text = "0";
			_progressLabelCurrent.gameObject.SetActive(true);
			_progressLabelUpgrading.gameObject.SetActive(false);

		} else {
			_progressLabelUpgrading.text = materialCount.ToString();
			_progressLabelUpgrading.gameObject.SetActive(true);
			_progressLabelCurrent.gameObject.SetActive(false);
		}
	}

	private void UpdateFullSlots() {
		bool isFull = IsFull ();
		
		// When full, each empty slot is marked full. When not full, every slot is unmarked, which
		// undoes earlier marks.
		foreach (UIUpgradeMaterialSlotComponent materialSlot in _materialSlots) {
			if(isFull == false) {
				materialSlot.SetFull(false);
			}
			else if (isFull == true && !materialSlot.HasMaterial) {
				materialSlot.SetFull(true);
			}
		}
	}

	private void OnFullScreenInput() {
		_fullScreenInput.FullScreenInput -= OnFullScreenInput;
		_upgradePopup.Hide();
	}

	/// <summary>
	/// Full once every slot holds material or the count reaches the required points. For
	/// example, with 5 slots and 3 required points, 3, 4 or 5 materials count as full and 2 does not.
	/// </summary>
	public bool IsFull() {
		// With no source, this returns false, so the forge button stays hidden.
		if(_oldTargetSlot.HasMaterial == false) return false;

		int required = GearUpgradeParameters.GetUpgradePointsRequired(_oldTargetSlot.MaterialItem.Gear);
		int total = MaterialCount;
		return total >= _materialSlots.Count || required <= total;
	}

	private void OnMaterialUpdated() {
		UpdateProgressLabel();
		UpdateFullSlots();
		UpdateForgingCost();
	}

	private void OnPlayerGearChanged(Lorrorio.SabersEdge.Events.OnPlayerGearChangedEvent gearChangedEvent)
	{
		// ForgeScenario refreshes quantities itself after the fusion animation, so updates are
		// skipped while forging.
		if (!IsForging)
		{
			_inventoryList.RefreshQuantities();
			_inventoryList.UpdateSelectionEnabled(_rarityTarget, _requiredCount);
		}
	}
	public void OnBackButton()
	{
		// The back button closes the panel like the other close triggers.
		Close();
	}

	#endregion

	public void EnableCloseButton(bool enable)
	{
		// Only toggles whether the button responds; its visibility is unchanged.
		_closeButton.isEnabled = enable;
	}
}
