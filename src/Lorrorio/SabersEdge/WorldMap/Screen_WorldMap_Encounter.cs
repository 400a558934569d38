/*
 * Declares typed UnityEvent subclasses for world map screens, menus, panels, encounters and event
 * banners; each type fixes which argument its listeners receive, or that they receive none.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.WorldMap
{
	public class ScreenOpenedEvent : UnityEvent<MenuType> { }

	public class ScreenClosedEvent : UnityEvent<MenuType> { }

	public class EnterWorldMapEvent : UnityEvent { }

	public class MenuButtonClickedEvent : UnityEvent<MenuType> { }

	public class MenuCloseEvent : UnityEvent<MenuType> { }

	public class MenuOpenEvent : UnityEvent<MenuType> { }

	public class WorldOverviewClickedEvent : UnityEvent	{ }

	public class OnEncounterFightClickedEvent : UnityEvent<Encounter>	{ }

	public class PanelClosedEvent : UnityEvent { } 

	public class PanelOpenedEvent : UnityEvent { }

	/// <summary>
	/// Both banner events pass an EventInfo, so one handler signature fits either.
	/// </summary>
	public class SideQuestBannerClickedEvent : UnityEvent<EventInfo> { }

	public class MultiplayerEventBannerClickedEvent : UnityEvent<EventInfo> { }

}
