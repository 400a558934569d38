/*
 * On enable, finishes at once if every completed daily bounty has been claimed; with no completed
 * bounties All is true, so it finishes then too.
 */
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionAllDailyBountiesCompletedAreClaimed : SuccessConditionBase
	{
		#region unity event

		private void OnEnable()
		{
			var completedDailyBounties = SingletonBehaviour<DailyBountiesManager>.Instance.CurrentDailyBounties.Where(b => b.Completed);
			if (completedDailyBounties.All(b => b.Claimed))
			{
				Finish();
			}
		}

		#endregion
	}
}
