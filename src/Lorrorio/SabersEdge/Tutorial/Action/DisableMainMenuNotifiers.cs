/*
 * On enable, takes the notifier dispatcher from the NotifierView registered as UI_MapButtons and
 * raises a status change that turns off five main menu notifiers: crew, bounties, navigation, loot
 * and inbox.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Notifier;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class DisableMainMenuNotifiers : MonoBehaviour 
	{
		/// <summary>
		/// Filled again on each OnEnable, so it holds whichever dispatcher the view exposed at the
		/// last enable.
		/// </summary>
		private NotifierEventDispatcher _eventDispatcher = null;

		private void OnEnable()
		{
			_eventDispatcher = RegisterComponent.GetComponent<NotifierView>("UI_MapButtons").NotifierEventDispatcher;

			_eventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Crew, false);
			_eventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Bounties, false);
			_eventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Navigation, false);
			_eventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Loot, false);
			_eventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Inbox, false);
		}
	}
}
