/*
 * Checks every frame whether a character with _characterId is among the crew's active characters,
 * and calls Finish when it is.
 */
using System.Linq;
using UnityEngine;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionPrefightCharacterAdded : SuccessConditionBase
	{
		[SerializeField]
		private string _characterId;

		private void Update()
		{
			bool characterAdded = DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters.Any(c => c.Id == _characterId);
			if (characterAdded)
			{
				Finish();
			}
		}
	}
}
