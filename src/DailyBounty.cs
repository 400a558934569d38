/*
 * Wraps one bounty definition and reads its progress, completion and claim state from the current
 * player's saved data by the bounty's id. Counting is delegated to the bounty's type through
 * OnDailyBountyEvent. IncrementProgress stores a step and announces completion. Claim reports the
 * claim and sends an event that the manager forwards to every bounty.
 */
using System;
using Lorrorio.Core;
using UnityEngine;
using Lorrorio.Localization;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Analytics;

public class DailyBounty
{
	private DailyBountyData _bountyData;
	
	private bool _trackProgress;

	public DailyBounty(DailyBountyData bountyData, bool trackProgress)
	{
		_bountyData = bountyData;
		// Set to false for the final bounty, whose progress is never stored through
		// IncrementProgress.
		_trackProgress = trackProgress;
	}
	
	public IDailyBountyTypeData DailyBountyType
	{
		get { return _bountyData.DailyBountyType; }
	}

	public string Id
	{
		get { return _bountyData.Id; }
	}
	
	public int Progress
	{
		get { return DataManager.Instance.CurrentPlayer.Progression.GetDailyBountyProgress(_bountyData.Id); }
	}
	
	public void IncrementProgress()
	{
		if(_trackProgress == true)
		{
			// A tracked bounty stops counting at Count, so only the increment that reaches Count
			// reports completion.
			if(Completed == true)
			{
				return;
			}

			DataManager.Instance.CurrentPlayer.Progression.IncrementDailyBountyProcress(_bountyData.Id);
		}

		// For an untracked bounty this check runs on every call, so each call made while Progress
		// is at or above Count reports completion again.
		if(Completed == true)
		{
			DataTracker.Instance.OnBountyCompleted(this);
			Messenger.Default.Send(new DailyBountyCompletedEvent());
		}
	}

	public bool Completed
	{
		// A Count of zero makes the bounty complete from the start.
		get { return Progress >= _bountyData.Count; }
	}
	
	public DailyBountyShowMe ShowMe
	{
		get { return _bountyData.ShowMe; }
	}
	
	public bool Claimed
	{
		get
		{
			if(DataManager.Instance.CurrentPlayer.DailyBountyCompletionTimestamps.ContainsKey (_bountyData.Id) == true)
			{
				double ticks = DataManager.Instance.CurrentPlayer.DailyBountyCompletionTimestamps[_bountyData.Id];
				
				if (ticks != 0)
				{
					// A claim counts only on the server date it was stamped, so Claimed turns
					// false again once the server date changes. A stored zero means unclaimed.
					if(TimeTracker.Instance.ServerTime.Date == TimeTracker.ConvertServerDate(ticks).Date)
					{
						return true;
					}
				}
			}
			
			return false;
		}
	}
	
	public int Count
	{
		get { return _bountyData.Count; }
	}

	public Reward Reward
	{
		get { return _bountyData.Reward; }
	}
	
	public void Claim()
	{
		DataTracker.Instance.OnBountyClaimed(this);
		Messenger.Default.Send(new DailyBountyClaimedEvent());
	}
	
	public string GetLocalizedTitle()
	{
		if(_bountyData.NameLocKey == null)
		{
			return string.Empty;
		}
		
		return Localization.GetString(_bountyData.NameLocKey);
	}
	
	public string GetLocalizedDescription()
	{
		if(_bountyData.DescLocKey == null)
		{
			return string.Empty;
		}

		// Count fills the {0} slot, so a text such as "Win {0} quests" with Count 3 becomes "Win 3
		// quests".
		return string.Format (Localization.GetString (_bountyData.DescLocKey), Count);
	}

	public void OnDailyBountyEvent(object evt)
	{
		DailyBountyType.OnDailyBountyEvent(this, evt);
	}
}
