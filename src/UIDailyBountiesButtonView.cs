/*
 * Shows the daily bounties button on the world map while no screen or prefight is open and
 * bounties are unlocked, and lights its notifier when a bounty is completed but unclaimed. World
 * map dispatcher events drive its visibility. A messenger subscription refreshes the notifier
 * after a claim, and a click opens the bounties view found by its registered name.
 */
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Analytics;

public class UIDailyBountiesButtonView : MonoBehaviour
{
	#region variables

	[SerializeField] GameObject _root;
	[SerializeField] GameObject _notifier;
	[SerializeField] UIButton _button;
	private IWorldMapEventDispatcher _worldMapEventDispatcher;

	#endregion


	#region Lifecycle Functions
	/// <summary>
	/// Show runs at wake so the button starts in the right state before any dispatcher event
	/// arrives.
	/// </summary>
	void Awake() {
		Show();
		GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<DailyBountyClaimedEvent>(this, OnDailyBountyClaimed);
	}

	public virtual IWorldMapEventDispatcher WorldMapEventDispatcher {
		get {
			return _worldMapEventDispatcher;
		}
		set {
			_worldMapEventDispatcher = value;
			_worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
			_worldMapEventDispatcher.OnScreenClosed.AddListener(OnScreenClosed);
			_worldMapEventDispatcher.OnPrefightOpened.AddListener(OnPrefightOpen);
			_worldMapEventDispatcher.OnPrefightClosed.AddListener(OnPrefightClose);
		}
	}

	void OnDestroy() {
		_worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
		_worldMapEventDispatcher.OnScreenClosed.RemoveListener(OnScreenClosed);
		_worldMapEventDispatcher.OnPrefightOpened.RemoveListener(OnPrefightOpen);
		_worldMapEventDispatcher.OnPrefightClosed.RemoveListener(OnPrefightClose);
		GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<DailyBountyClaimedEvent>(this, OnDailyBountyClaimed);

	}
	#endregion


	#region Event Handlers

	private void OnScreenOpened(MenuType menu) {
		Hide();
	}

	private void OnScreenClosed(MenuType menu) {
		Show();
	}

	private void OnPrefightOpen() {
		Hide();
	}

	private void OnPrefightClose() {
		Show();
	}

	private void OnDailyBountyClaimed(DailyBountyClaimedEvent evt) {
		UpdateNotifier ();
	}
	#endregion
	
	#region Page Functions

	/// <summary>
	/// The unlock check runs on every show, so closing a screen never reveals the button for a
	/// player who has not unlocked bounties.
	/// </summary>
	private void Show() {
		if (DataManager.Instance.CurrentPlayer.Progression.DailyBountiesUnlocked) {
			UpdateNotifier ();
			_root.SetActive (true);
		} else {
			Hide();
		}
	}

	private void Hide() {
		_root.SetActive (false);
	}

	/// <summary>
	/// Refreshes the manager's dailies first, then lights the notifier if at least one bounty is
	/// completed and unclaimed; an empty list leaves it off.
	/// </summary>
	private void UpdateNotifier() {
		DailyBountiesManager.Instance.CheckForNewDaily();
		
		_notifier.SetActive(false);
		
		var dailies = DailyBountiesManager.Instance.CurrentDailyBounties;
		
		foreach (DailyBounty daily in dailies) {
			if (!daily.Claimed && daily.Completed) {
				_notifier.SetActive(true);
				break;
			}
		}
	}
	#endregion
	
	#region Button functions

	public void ForceNotifier(bool notifierStatus) {
		_notifier.SetActive(notifierStatus);
	}

	/// <summary>
	/// Reports the notifier state before opening; if no view is registered under that name, nothing
	/// opens.
	/// </summary>
	public void OnButtonClicked() {
		
		DataTracker.Instance.OnEnterBountyScreen(_notifier.activeSelf);

		UIDailyBountiesView dailyBountiesView = RegisterComponent.GetComponent<UIDailyBountiesView>("DailyBountiesView");
		if(dailyBountiesView != null)
		{
			dailyBountiesView.Open();
		}
	}

	public void EnableButton(bool enable) {
		_button.isEnabled = enable;
	}
	#endregion
}
