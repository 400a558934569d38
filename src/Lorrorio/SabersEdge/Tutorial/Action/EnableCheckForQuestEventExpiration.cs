/*
 * On enable, turns quest event expiration checking on or off, using the single _enable value, for
 * each selected view: quest navigation, prefight panel and multiplayer event.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableCheckForQuestEventExpiration : MonoBehaviour 
	{
		[SerializeField]
		private bool _enable = false;

		[SerializeField]
		private bool _questNavigationView = false;
		[SerializeField]
		private bool _prefightScreenView = false;
		[SerializeField]
		private bool _multiplayerEventView = false;

		private void OnEnable()
		{
			// All three views are looked up by registration name even when their flag is unset,
			// and only the selected ones are called afterwards.
			var navView = RegisterComponent.GetComponent<UIQuestNavigationView>("QuestNavigationView");
			var prefightView = RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel");
			var multiplayerEventView = RegisterComponent.GetComponent<UIMultiplayerEventView>("MultiplayerEventView");

			if (_questNavigationView)
			{
				navView.EnableCheckForQuestEventExpiration(_enable);
			}

			if (_prefightScreenView)
			{
				prefightView.EnableCheckForQuestEventExpiration(_enable);
			}

			if (_multiplayerEventView)
			{
				multiplayerEventView.EnableCheckForQuestEventExpiration(_enable);
			}
		}

	}
}
