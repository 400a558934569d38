/*
 * Refreshes subscription state through a subscription service and signals when messages must be
 * reloaded. Initialize stores the service and dispatcher and listens for boot events. Once loading
 * completes, it hooks the store's purchase event and starts a repeating tick loop. A tick that
 * succeeds with a new message invokes the dispatcher's refresh event. OnDestroy undoes all three
 * hookups.
 */
using UnityEngine;
using System.Collections;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Store;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.MessageBox;
using Lorrorio.Core;

public class SubscriptionController : MonoBehaviour
{
	private const float _updateFrequencyInSeconds = 300f;

	private ISubscriptionService _subscriptionService;

	private Lorrorio.Core.Task _updateLoopTask;

	private SubscriptionDispatcher _subscriptionDispatcher;

	private IStoreEventDispatcher _storeDispatcher;

	public SubscriptionController ()
	{
	}

	public void Initialize (ISubscriptionService service, SubscriptionDispatcher dispatcher)
	{
		_subscriptionService = service;
		_subscriptionDispatcher = dispatcher;

		Messenger.Default.Register<BootEvent> (this, OnLoadingCompleted);
	}

	private void OnLoadingCompleted (BootEvent bootEvent)
	{
		// Other boot event types are ignored, so nothing starts before loading completes.
		if (bootEvent.Type == BootEventType.LoadingCompleted) {
			RegisterStoreDispatcher ();
			StartSubscriptionTickTask ();
		}
	}

	private void StartSubscriptionTickTask ()
	{
		// A repeated LoadingCompleted reuses the existing task instead of starting a second loop.
		if (_updateLoopTask == null) {
			_updateLoopTask = new Lorrorio.Core.Task (UpdateSubscription (), true);
		}
	}

	private void Tick ()
	{
		_subscriptionService.Tick (OnTickComplete);
	}

	private void OnTickComplete (Lorrorio.SabersEdge.Services.TickResult tickResult)
	{
		if (tickResult.Result == SubscriptionServiceResult.Success && tickResult.NewMessageAvailable) {
			_subscriptionDispatcher.OnRefreshMessagesRequired.Invoke ();
		}
	}

	IEnumerator UpdateSubscription ()
	{
		while (true) {
			Tick ();
			// Tick runs before the wait, so the first check is immediate, then every 300 seconds
			// (five minutes).
			yield return new WaitForSeconds (_updateFrequencyInSeconds);
		}
	}

	void RegisterStoreDispatcher ()
	{
		// If no StoreView is loaded at this point, purchases never trigger an extra tick.
		IStoreView view = FindObjectOfType<StoreView> ();
		if (view != null) {
			_storeDispatcher = view.StoreEventDispatcher;
			if (_storeDispatcher != null) {
				_storeDispatcher.OnPurchaseSuccessful.AddListener (OnPurchaseSuccessful);
			}
		}
	}

	private void OnPurchaseSuccessful (Lorrorio.SabersEdge.Data.IAPItem item) {
		if (item != null) {
			// Buying a subscription refreshes state at once rather than waiting up to five
			// minutes.
			if (item.Type == Lorrorio.SabersEdge.Data.IAPType.Subscription) {
				Tick ();
			}
		}
	}

	void OnDestroy ()
	{
		Messenger.Default.Unregister (this);

		if (_updateLoopTask != null) {
			_updateLoopTask.Stop ();
			_updateLoopTask = null;
		}

		if (_storeDispatcher != null) {
			_storeDispatcher.OnPurchaseSuccessful.RemoveListener (OnPurchaseSuccessful);
		}
	}
}
