/*
 * Keeps the player's current set of daily bounties and rolls it over once the server clock passes
 * the stored reset time. Initialize takes that reset time from saved progression. It then either
 * resets and rebuilds the bounty list or only rebuilds it. Afterwards, each registered game event
 * first gets a reset check and is then handed to every bounty. Bounty progress lives in player
 * progression, so this list only holds wrappers built from the database entry whose id progression
 * records.
 */
using System;
using System.Collections.Generic;
using Lorrorio.Core;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Data;

public class DailyBountiesManager : IndestructibleSingletonBehaviour<DailyBountiesManager>
{
	/// <summary>
	/// Rebuilt by InitDailyBounties, with the untracked final bounty as the last entry.
	/// </summary>
	private List<DailyBounty> _currentDailyBounties = new List<DailyBounty>();

	private DailyBountiesData _currentDailyBountiesData;

	/// <summary>
	/// Holds MinValue when progression has no bounty set id, so the server-time comparison that
	/// follows forces a reset.
	/// </summary>
	private DateTime _nextReset;

	private bool _initialized;

	public void Initialize()
	{
		if (string.IsNullOrEmpty(DataManager.Instance.CurrentPlayer.Progression.GetDailyBountyProgressionId()))
		{
			_nextReset = DateTime.MinValue;
		}
		else
		{
			_nextReset = TimeTracker.ConvertServerDate(DataManager.Instance.CurrentPlayer.Progression.GetDailyBountyNextResetTime());
		}

		if (TimeTracker.Instance.ServerTime > _nextReset)
		{
			CheckForNewDaily();
		}
		else
		{
			InitDailyBounties();
		}

		// Initialize may run more than once, but the setup below runs only the first time, so each
		// handler is registered a single time.
		if (_initialized == true)
		{
			return;
		}

		// DailyBounty.Claim sends DailyBountyClaimedEvent, so a claim also reaches every bounty's
		// type through this handler.
		Messenger.Default.Register<DailyBountyClaimedEvent> (this, OnDailyBountyEvent);
		Messenger.Default.Register<QuestStartedEvent> (this, OnDailyBountyEvent);
		Messenger.Default.Register<CharacterGearEquippedEvent> (this, OnDailyBountyEvent);
		Messenger.Default.Register<CharacterSkillUpgradedEvent> (this, OnDailyBountyEvent);
		Messenger.Default.Register<ForgeUsedEvent> (this, OnDailyBountyEvent);
		Messenger.Default.Register<LootPackPurchasedEvent> (this, OnDailyBountyEvent);
		Messenger.Default.Register<QuestWonEvent> (this, OnDailyBountyEvent);

		_initialized = true;
	}

	private void OnDailyBountyEvent (object evt)
	{
		// The rollover check comes first so that an event arriving after the reset time counts
		// toward the new day's bounties. Its own save is skipped because the save at the end of
		// this method covers it.
		CheckForNewDaily(false);

		if (DataManager.Instance.CurrentPlayer.Progression.DailyBountiesUnlocked == true)
		{
			foreach (DailyBounty bounty in _currentDailyBounties)
			{
				bounty.OnDailyBountyEvent(evt);
			}
		}

		ServiceLocator.Get<ISaveGameService>().SavePlayerProgression();
	}

	public void InitDailyBounties()
	{
		_currentDailyBountiesData = DataManager.Instance.DailyBountiesDatabase.GetDailyBountiesData(DataManager.Instance.CurrentPlayer.Progression.GetDailyBountyProgressionId());

		// An unknown or null id leaves the existing list as it is.
		if (_currentDailyBountiesData == null)
		{
			return;
		}

		_currentDailyBounties.Clear();

		foreach (DailyBountyData data in _currentDailyBountiesData.DailyBountiesDatas)
		{
			DailyBounty bounty = new DailyBounty(data, true);
			_currentDailyBounties.Add(bounty);
		}

		// The final bounty goes last and does not count events of its own. Its progress is what its
		// type stores for it.
		DailyBounty finalBounty = new DailyBounty (_currentDailyBountiesData.FinalDailyBounty, false);
		_currentDailyBounties.Add(finalBounty);
	}

	public void CheckForNewDaily(bool saveRequired = true)
	{
		if (TimeTracker.Instance.ServerTime > _nextReset)
		{
			_nextReset = TimeTracker.Instance.ServerTime;
			// The next reset is midnight at the start of the following server day. A server time
			// of 14:30 keeps that day's midnight as its date part, and one day is added to it.
			_nextReset = _nextReset.Date.AddDays(1);

			DataManager.Instance.CurrentPlayer.Progression.ResetDailyBountiesProgression(_nextReset);
			
			InitDailyBounties();
			
			if (saveRequired == true)
			{
				ServiceLocator.Get<ISaveGameService>().SavePlayerProgression();
			}
		}
	}

	public List<DailyBounty> CurrentDailyBounties
	{
		get { return _currentDailyBounties; }
	}

	public DateTime NextReset
	{
		get { return _nextReset; }
	}

	protected override void OnSingletonDestroy ()
	{
		Messenger.Default.Unregister<DailyBountyClaimedEvent> (this, OnDailyBountyEvent);
		Messenger.Default.Unregister<QuestStartedEvent> (this, OnDailyBountyEvent);
		Messenger.Default.Unregister<CharacterGearEquippedEvent> (this, OnDailyBountyEvent);
		Messenger.Default.Unregister<CharacterSkillUpgradedEvent> (this, OnDailyBountyEvent);
		Messenger.Default.Unregister<ForgeUsedEvent> (this, OnDailyBountyEvent);
		Messenger.Default.Unregister<LootPackPurchasedEvent> (this, OnDailyBountyEvent);
		Messenger.Default.Unregister<QuestWonEvent> (this, OnDailyBountyEvent);
	}
}
