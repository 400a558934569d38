/*
 * Skips as soon as any crew character has its melee, ranged, special or faction skill at or above
 * the configured level; an empty crew never skips.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
	public class SkipConditionCharacterSkillLevel : BaseSkipCondition
	{
		#region Editor variables

		[SerializeField, Header("Skip if at least a character has a skill of this level or higher")]
		private int _level;

		#endregion

		public override bool Skip()
		{
			foreach (var character in DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters)
			{
				if (character.MeleeSkillLevel >= _level || character.RangedSkillLevel >= _level || 
					character.SpecialSkillLevel >= _level || character.FactionSkillLevel >= _level)
				{
					return true;
				}
			}

			return false;
		}
	}
}
