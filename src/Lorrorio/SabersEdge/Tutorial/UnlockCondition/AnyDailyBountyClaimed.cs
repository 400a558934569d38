/*
 * Unlocks when at least one current daily bounty is marked claimed; with no bounties it gives
 * false.
 */
using UnityEngine;
using System.Linq;

namespace Lorrorio.SabersEdge.Tutorial.UnlockCondition
{
	public class AnyDailyBountyClaimed : BaseUnlockCondition
	{
		public override bool Test()
		{
			return SingletonBehaviour<DailyBountiesManager>.Instance.CurrentDailyBounties.Any(b => b.Claimed);
		}
	}
}
