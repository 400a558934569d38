/*
 * Checks once, on enable, whether the named crew character's level is at least the configured
 * level and finishes if so; otherwise nothing here checks again.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionCharacterIsMinLevel : SuccessConditionBase
	{
		#region Editor variables

		[SerializeField] private string _characterId;
		[SerializeField] private int _level;

		#endregion

		private void OnEnable()
		{
			var character = DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.FirstOrDefault(c => c.Id == _characterId);
			if (character != null)
			{
				if (character.Level >= _level)
				{
					Finish();
				}
			}
		}
	}
}
