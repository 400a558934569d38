/*
 * A skip condition that always returns true, so any tutorial it sits on is skipped once unlocked.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
	public class UnequippedWeaponSkipCondition : BaseSkipCondition
	{
		public override bool Skip()
		{
			return true;
		}
	}
}
