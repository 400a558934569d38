/*
 * Joins a multiplayer event through the time-limited event service. On success, it puts the
 * server's returned event into the caller's list and into matching world map entities, then has
 * the multiplayer view fetch matches if the event is active. The service, view and world data are
 * looked up once and cached in static fields, with a fresh lookup whenever the cached view is
 * null.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.TimeLimitedEvents;
using Lorrorio.SabersEdge.Data;

public static class MultiplayerEventJoiner
{
	/// <summary>
	/// Filled lazily on the first JoinEvent and reused by every later call while the world scene that holds them lives.
	/// </summary>
	static IEventService _eventService;
	static UIMultiplayerEventView _multiplayerView;
	static WorldDataComponent _worldData;
	static bool _isInitialized;

	private static void Initialize()
	{
		_eventService = ((ITimeLimitedEventController)UnityEngine.Object.FindObjectOfType<TimeLimitedEventController>()).EventService;
		_multiplayerView = RegisterComponent.GetComponent<UIMultiplayerEventView>("MultiplayerEventView");
		_worldData = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
		_isInitialized = true;
	}

	/// <summary>
	/// The callback gets the server's event on success, or null if the response had none, and null
	/// on failure. It is not invoked when the event was already joined.
	/// </summary>
	public static void JoinEvent (MultiplayerEvent mpEvent, List<MultiplayerEvent> eventGroups, bool isMultiplayerPanelOpen, Action<MultiplayerEvent> OnEventJoined = null) {
		if(!_isInitialized || _multiplayerView == null)
			Initialize();

		if(!mpEvent.IsJoined) {
			_eventService.JoinMultiplayerEvent(mpEvent, (eventResult, joinResponse) => {
				if(eventResult == EventServiceResult.Success) {
					var responseMultiplayerEvent = joinResponse != null ? joinResponse.Event : null;
					if (joinResponse != null && responseMultiplayerEvent != null) {
						//update event groups
						int iIndex = eventGroups.FindIndex(e => e.Id == responseMultiplayerEvent.Id);
						// An event that is missing from eventGroups ends the handler here, so
						// neither GetMatches nor OnEventJoined runs.
						if(iIndex == -1)
							return;
						eventGroups[iIndex] = responseMultiplayerEvent;
						//refresh the world map
						foreach (WorldEntity entity in _worldData.Entities) {
							if (entity.QuestNavigationInfo.Data.QuestType == QuestType.Multiplayer) {
								WorldEntityMultiplayer worldEntityMultiplayer = (WorldEntityMultiplayer)entity;
								if (worldEntityMultiplayer.MultiplayerEvent.Id == responseMultiplayerEvent.Id) {
									worldEntityMultiplayer.MultiplayerEvent = responseMultiplayerEvent;
								}
							}
						}
					}
					// Reads IsActive from the event passed in, not from the response.
					if(mpEvent.IsActive)
						_multiplayerView.GetMatches(mpEvent.Id, isMultiplayerPanelOpen);
					if(OnEventJoined != null)
						OnEventJoined.Invoke(responseMultiplayerEvent);
				}
				else if(OnEventJoined != null)
					OnEventJoined.Invoke(null);
			});
		}
		else if(mpEvent.IsActive)
			_multiplayerView.GetMatches(mpEvent.Id, isMultiplayerPanelOpen);
	}
}

namespace Lorrorio.SabersEdge.Events {
	public class MultiplayerMatchesReceivedEvent {

	}
}
