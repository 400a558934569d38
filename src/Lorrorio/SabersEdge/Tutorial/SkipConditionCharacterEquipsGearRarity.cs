/*
 * A skip condition whose Skip returns true unconditionally, so any tutorial carrying it is skipped
 * once its unlock conditions pass.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
	public class SkipConditionCharacterEquipsGearRarity : BaseSkipCondition
	{
		#region Editor variables

		[Header("Skip if at least a character equips a gear of this rarity or highter")]
		[SerializeField] private RarityLevel _rarity;

		#endregion

		public override bool Skip()
		{
			return true;
		}
	}
}
