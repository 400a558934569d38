/*
 * Fills a grid with one pooled DailyRewardItemView for each configured daily reward and marks the
 * rows before the current day as collected. It remembers the current day's row, so
 * PlayCollectRewardAnimation can stamp that row later.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using PathologicalGames;
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap
{
	public class DailyRewardView : MonoBehaviour
	{
		[SerializeField]
		private UIGrid _grid;

		[SerializeField]
		private UIScrollView _scrollView;

		[SerializeField]
		private UILabel _daysLabel;

		[SerializeField]
		private Transform _itemPrefab;

		private DailyRewardItemView _activeReward;

		public void ShowDailyRewards(int consecutiveDays, List<Reward> dailyRewards)
		{
			string counterText = Lorrorio.Localization.Localization.GetString("UI_DailyReward_LoginCounter");
			// Formats only when the localized text has a placeholder; text without one is shown
			// unchanged.
			if (counterText.Contains("{0}"))
			{
				counterText = string.Format(counterText, consecutiveDays);
			}
			_daysLabel.text = counterText;
			// The reward list wraps around. With 9 consecutive days and 7 rewards, (9-1)%7 = 1, so
			// row 0 is collected and row 1 is current. A count of 0 gives -1 in C#, which marks no
			// row as current or collected.
			int currentIndex = (consecutiveDays - 1) % dailyRewards.Count;
			for (int i = 0; i < dailyRewards.Count; i++)
			{
				Transform item = PoolManager.Pools[Pools.WorldUI].Spawn(_itemPrefab);
				VictorGameObjectExtensions.ReParent(item, _grid.transform);
				DailyRewardItemView itemView = ((Component)item).GetComponent<DailyRewardItemView>();
				bool isCollected = i < currentIndex;
				bool isCurrent = i == currentIndex;
				if (isCurrent)
				{
					_activeReward = itemView;
				}
				itemView.SetCardData(i, dailyRewards[i], isCollected, isCurrent);
			}
			// Repositions after every item is parented, so the grid lays out the full set.
			_grid.Reposition();
			_scrollView.ResetPosition();
			DataTracker.Instance.OnDailyReward(consecutiveDays);
		}

		public void PlayCollectRewardAnimation(System.Action onComplete)
		{
			// With no current row, the callback runs at once, so the caller still finishes its
			// sequence.
			if (_activeReward != null)
			{
				_activeReward.PlayStampAnimation(onComplete);
			}
			else
			{
				onComplete();
			}
		}
	}
}
