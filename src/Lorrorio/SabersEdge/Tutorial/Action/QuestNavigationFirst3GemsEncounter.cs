/*
 * On enable, asks the registered quest navigation view to show the first 3-gems encounter
 * simulation, passing whether to center on it and whether to enable its simulation button.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class QuestNavigationFirst3GemsEncounter : MonoBehaviour
	{
		[SerializeField]
		bool _centerOnIt;

		[SerializeField]
		bool _enableSimulationButton;

		void OnEnable()
		{
			var questNavigationView = RegisterComponent.GetComponent<UIQuestNavigationView>("QuestNavigationView");
			questNavigationView.ShowFirst3GemsEncounterSimulation (_centerOnIt, _enableSimulationButton);
		}
	}
}
