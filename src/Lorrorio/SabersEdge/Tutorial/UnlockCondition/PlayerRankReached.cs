/*
 * Unlocks when the player's progression rank is at least _rank, so an equal rank counts.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.UnlockCondition
{
	public class PlayerRankReached : BaseUnlockCondition
	{
		[SerializeField]
		private int _rank;
	
		public override bool Test()
		{
			return DataManager.Instance.CurrentPlayer.Progression.Rank >= _rank;
		}
	}
}
