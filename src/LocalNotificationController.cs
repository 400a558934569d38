/*
 * Schedules the game's local notifications: configured comeback reminders, one for the earliest
 * upcoming free loot pack, and one for when energy is full again. It listens on the default
 * messenger for loot pack info and currency changes, caching free-loot times and the last seen
 * energy. Each trigger wipes every pending notification and posts the whole set again from current
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using Lorrorio.LocalNotifications;
using Lorrorio.Localization;

public class LocalNotificationController : MonoBehaviour
{
	/// <summary>
	/// Fixed ids for the two single notifications; comeback notifications use their hour count as
	/// id instead.
	/// </summary>
	private const int			_EnergyNotificationId = 77;
	private const int			_FreeLootNotificationId = 69;

    /// <summary>
    /// Notifications due within this many seconds of server time are not posted.
    /// </summary>
    private const int       _minSecondsTreshold = 5;

	private List<DateTime>		_nextFreeLoots  = new List<DateTime> ();

	/// <summary>
	/// Starts at int.MinValue so the first currency event with any other energy value triggers a
	/// repost.
	/// </summary>
	private int					_currentEnergy = int.MinValue;

	/* Lifecycle
	 *_________________________________________________________________________*/
	private void Start()
	{
		// Keeps the component alive across scene loads so the messenger registrations stay in
		// effect.
		DontDestroyOnLoad (this);

		Messenger.Default.Register<OnLootPackInfoReceivedEvent> (this, OnLootPackReceived);
		Messenger.Default.Register<OnPlayerCurrencyChangedEvent> (this, OnCurrencyChanged);
	}

	/* Api
	 *_________________________________________________________________________*/
	public void PostLocalNotifications()
	{
		// Clearing first keeps each post from stacking on notifications scheduled by an earlier
		// call.
		CancelAll ();
		PostComebackNotifications ();
		PostFreeLootNotification ();
		PostEnergyNotification ();
	}

	/* Impl
	 *_________________________________________________________________________*/
	private void CancelAll()
	{
		NotificationService.Instance.ClearApplicationIconBadge ();
		NotificationService.Instance.CancelAll ();
		NotificationService.Instance.ClearAll ();
	}

	private void PostComebackNotifications()
	{
		foreach (var notif in DataManager.Instance.GameConfiguration.NotificationConfiguration.ComebackNotifications)
		{
			// Delay is in seconds: a 24-hour entry gets id 24 and a delay of 86400.
			var notification = new Notification {
				Id = notif.ComebackTimeHours,
				Title = Localization.GetString(notif.LocalizationTitleId),
				Message = Localization.GetString(notif.LocalizationDescId),
				Delay = notif.ComebackTimeHours * 3600,
			};

			NotificationService.Instance.Post (notification);
		}
	}

	private void PostFreeLootNotification()
	{
		if (_nextFreeLoots.Count > 0)
		{
			var serverTime = TimeTracker.Instance.ServerTime;
			// Entries already past or at most 5 seconds away are removed from the list itself, not
			// just skipped.
			_nextFreeLoots.RemoveAll(l => (l.Subtract(serverTime).TotalSeconds <= _minSecondsTreshold));

			if (_nextFreeLoots.Count > 0)
			{
				// Only the soonest time is posted: server time 12:00 with entries at 12:10 and
				// 13:00 gives 600 seconds; the cast drops fractional seconds.
				var secondsUntilFirst = _nextFreeLoots.Min (l => l.Subtract (serverTime).TotalSeconds);
				PostFreeLoot ((int)secondsUntilFirst);
			}
		}
	}

	private void PostFreeLoot(int timerSeconds)
	{
		var notification = new Notification {
			Id = _FreeLootNotificationId,
			Title = Localization.GetString(DataManager.Instance.GameConfiguration.NotificationConfiguration.FreeLootNotification.LocalizationTitleId),
			Message = Localization.GetString(DataManager.Instance.GameConfiguration.NotificationConfiguration.FreeLootNotification.LocalizationDescId),
			Delay = timerSeconds,
			IconBadgeNumber = 1,
		};
		
		NotificationService.Instance.Post (notification);
	}

	private void PostEnergyNotification()
	{
		var currentEnergy = DataManager.Instance.CurrentPlayer.Inventory.Currency.Energy;
		var maxEnergy = DataManager.Instance.CurrentPlayer.Inventory.MaxEnergy;

		if (currentEnergy < maxEnergy)
		{
			var lastUpdated = TimeTracker.ConvertServerDate(DataManager.Instance.CurrentPlayer.EnergyLastUpdated);
			// Full energy comes one regeneration interval per missing point after the last update:
			// with a 300-second rate, max 10 and current 7, that is 900 seconds later.
			var refillTime = lastUpdated.AddSeconds((double)DataManager.Instance.GameConfiguration.GameplayConfiguration.EnergyRegenerationRateInSeconds * (double)(maxEnergy - currentEnergy));
			var refillTimerSpan = refillTime - TimeTracker.Instance.ServerTime;

			// If that update was 100 seconds ago, 800 seconds remain and are posted; 5 seconds or
			// less posts nothing.
			if (refillTimerSpan.TotalSeconds > _minSecondsTreshold)
			{
				PostEnergy ((int)refillTimerSpan.TotalSeconds);
			}
		}
	}
	
	private void PostEnergy(int refillTimerSeconds)
	{
		if (DataManager.Instance.GameConfiguration.NotificationConfiguration.EnergyNotification == null)
		{
			return;
		}

		var notification = new Notification {
			Id = _EnergyNotificationId,
			Title = Localization.GetString(DataManager.Instance.GameConfiguration.NotificationConfiguration.EnergyNotification.LocalizationTitleId),
			Message = Localization.GetString(DataManager.Instance.GameConfiguration.NotificationConfiguration.EnergyNotification.LocalizationDescId),
			Delay = refillTimerSeconds,
			IconBadgeNumber = 1,
		};
		
		NotificationService.Instance.Post (notification);
	}

	private void OnLootPackReceived(OnLootPackInfoReceivedEvent lootPackEvent)
	{
		// Cleared first so times from an earlier event never linger.
		_nextFreeLoots.Clear ();

		foreach (var lootPack in lootPackEvent.LootPackItemInfos)
		{
			if (lootPack.SpecialPurchaseOption != null &&
			    lootPack.SpecialPurchaseOption.TimeForNextFree > 0)
			{
				var nextFreeDate = TimeTracker.ConvertServerDate(lootPack.SpecialPurchaseOption.TimeForNextFree);
				_nextFreeLoots.Add(nextFreeDate);
			}
		}

		// With no free times the current schedule is left untouched.
		if (_nextFreeLoots.Count > 0)
		{
			PostLocalNotifications ();
		}
	}

	private void OnCurrencyChanged(OnPlayerCurrencyChangedEvent currencyEvent)
	{
		// Reposts only when energy differs from the last seen value; other currency changes are
		// ignored.
		if (_currentEnergy != currencyEvent.Player.Inventory.Currency.Energy)
		{
			_currentEnergy = currencyEvent.Player.Inventory.Currency.Energy;
			PostLocalNotifications ();
		}
	}
}
