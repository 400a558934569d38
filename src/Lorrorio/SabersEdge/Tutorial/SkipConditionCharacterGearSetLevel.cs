/*
 * Skips when the named crew character's gear set level has reached the configured level; a level
 * of 3 skips at 3 or above, and a character absent from the crew never skips.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
	public class SkipConditionCharacterGearSetLevel : BaseSkipCondition
	{
		#region Editor variables

		[SerializeField] private string _characterId;
		[SerializeField] private int _level;

		#endregion

		public override bool Skip()
		{
			var character = DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.FirstOrDefault(c => c.Id == _characterId);
			if (character != null)
			{
				if (character.GearSetLevel >= _level)
				{
					return true;
				}
			}

			return false;
		}
	}
}
