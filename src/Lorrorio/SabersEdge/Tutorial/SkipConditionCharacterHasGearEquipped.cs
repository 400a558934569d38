/*
 * Skips when the named crew character has at least one true entry in its current gear set
 * progression; a missing character or an all-false progression does not skip.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
	public class SkipConditionCharacterHasGearEquipped : BaseSkipCondition
	{
		#region Editor variables

		[SerializeField] private string _characterId;

		#endregion

		public override bool Skip()
		{
			var character = DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.FirstOrDefault(c => c.Id == _characterId);
			if (character != null)
			{
				if (character.CurrentGearSetProgression.Any(g => g))
				{
					return true;
				}
			}

			return false;
		}
	}
}
