/*
 * Opens the daily-reward view with the configured reward list for a given day count. The first
 * claim click plays the stamp animation and then closes the view. Closing raises
 * OnRewardSequenceCompleted, and the _claimed flag keeps repeated clicks from starting the
 * animation again.
 */
using System;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap
{
	public class UIDailyReward : MonoBehaviour
	{
		[SerializeField]
		private DailyRewardView _dailyRewardView;

		private int _day;

		private bool _claimed;

		public event Action OnRewardSequenceCompleted = delegate
		{
		};

		private void Start()
		{
			((Component)_dailyRewardView).gameObject.SetActive(false);
		}

		public void StartDailyRewardSequence(int consecutiveDays)
		{
			// Resets the guard so each new sequence can be claimed once.
			_claimed = false;
			_day = consecutiveDays;
			Show();
		}

		private void Show()
		{
			((Component)_dailyRewardView).gameObject.SetActive(true);
			var rewards = DataManager.Instance.GameConfiguration.RewardsConfiguration.DailyRewards;
			_dailyRewardView.ShowDailyRewards(_day, rewards);
		}

		public void Close()
		{
			((Component)_dailyRewardView).gameObject.SetActive(false);
			this.OnRewardSequenceCompleted();
		}

		public void OnClaimClick()
		{
			if (!_claimed)
			{
				// Close is passed as the completion callback, so the view hides and the event
				// fires only after the stamp animation ends.
				_dailyRewardView.PlayCollectRewardAnimation(Close);
				_claimed = true;
			}
		}
	}
}
