/*
 * On enable, returns every in-crew character to the plain InCrew state, then clears the player's
 * tracked character positions for the configured quest type.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class ClearActiveCharacters : MonoBehaviour 
	{
		[SerializeField]
		private QuestType _type;

		private void OnEnable()
		{
			foreach (var character in DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters)
			{
				character.CrewState = CharacterCrewState.InCrew;
			}

			DataManager.Instance.CurrentPlayer.Tracking.ClearCharacterPositions(_type);
		}
	}
}
