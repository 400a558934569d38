/*
 * On enable, asks the encounter service to start the encounter with id _encounterId for the active
 * crew; on success it plays the current world music and loads that encounter, and other results do
 * nothing.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class StartEncounter : MonoBehaviour
	{
		[SerializeField]
		string _encounterId;

		void OnEnable()
		{
			var encounter = ServiceLocator.Get<IDataService>().Encounters.FirstOrDefault(e => e.Id == _encounterId);
			ServiceLocator.Get<IEncounterService>().StartEncounter(encounter, DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters, (result) =>
				{
					if (result == EncounterServiceResult.Success)
					{
						SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();
						TransitionManager.Instance.LoadEncounter(encounter, true);
					}
				});
		}
	}
}
