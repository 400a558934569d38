/*
 * Skips when the named crew character's level is at least the configured level, so 5 skips at
 * level 5 or 6; a character missing from the crew never skips.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
	public class SkipConditionCharacterLevel : BaseSkipCondition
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
				if (character.Level >= _level)
				{
					return true;
				}
			}

			return false;
		}
	}
}
