/*
 * Skips the tutorial when the current player's nickname is neither null nor empty.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Tutorial;

namespace Lorrorio.SabersEdge.Tutorial
{
	public class SkipConditionPlayerNameAlreadySet : BaseSkipCondition
	{
		public override bool Skip()
		{
			return !string.IsNullOrEmpty(DataManager.Instance.CurrentPlayer.Nickname);
		}
	}
}
