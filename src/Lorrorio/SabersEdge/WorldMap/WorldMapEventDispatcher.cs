/*
 * Holds one event object for each world-map interaction and exposes each one only through an
 * explicit implementation of IWorldMapEventDispatcher. Code must therefore reach the events
 * through the interface type. Each event is created once when the dispatcher is built and never
 * replaced. Listeners added through a property stay attached to that instance, and every caller
 * raising or observing it shares the same object for the dispatcher's lifetime.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap
{
    public class WorldMapEventDispatcher : IWorldMapEventDispatcher
    {
        /// <summary>
        /// Initialised inline and never reassigned, so the properties below always return the same
        /// instances.
        /// </summary>
        private ScreenOpenedEvent _onScreenOpened = new ScreenOpenedEvent();
        private ScreenClosedEvent _onScreenClosed = new ScreenClosedEvent();

        private EnterWorldMapEvent _onEnterWorldMap = new EnterWorldMapEvent();

        private MenuButtonClickedEvent _onMenuButtonClicked = new MenuButtonClickedEvent();
        private MenuCloseEvent _onMenuClose = new MenuCloseEvent();
        private MenuOpenEvent _onMenuOpen = new MenuOpenEvent();
        private WorldOverviewClickedEvent _onOverviewClicked = new WorldOverviewClickedEvent();

        private OnEncounterFightClickedEvent _onEncounterFightClicked = new OnEncounterFightClickedEvent();

        /// <summary>
        /// Prefight and forge share the PanelClosedEvent and PanelOpenedEvent types but have
        /// separate instances, so listeners for one panel never receive the other's events.
        /// </summary>
        private PanelClosedEvent _onPrefightClosed = new PanelClosedEvent();
        private PanelOpenedEvent _onPrefightOpened = new PanelOpenedEvent();

        private PanelClosedEvent _onForgeClosed = new PanelClosedEvent();
        private PanelOpenedEvent _onForgeOpened = new PanelOpenedEvent();

        private SideQuestBannerClickedEvent _onSideQuestBannerClicked = new SideQuestBannerClickedEvent();

        private MultiplayerEventBannerClickedEvent _onMultiplayerBannerClicked = new MultiplayerEventBannerClickedEvent();


        #region IWorldMapEventDispatcher
        /// <summary>
        /// Explicit interface implementation: reading OnScreenOpened on a variable typed as
        /// WorldMapEventDispatcher does not compile; the reference must be typed as
        /// IWorldMapEventDispatcher.
        /// </summary>
        ScreenOpenedEvent IWorldMapEventDispatcher.OnScreenOpened
        {
            get
            {
                return _onScreenOpened;
            }
        }

        ScreenClosedEvent IWorldMapEventDispatcher.OnScreenClosed
        {
            get
            {
                return _onScreenClosed;
            }
        }

        EnterWorldMapEvent IWorldMapEventDispatcher.OnEnterWorldMap
        {
            get
            {
                return _onEnterWorldMap;
            }
        }

        MenuButtonClickedEvent IWorldMapEventDispatcher.OnMenuButtonClicked
        {
            get
            {
                return _onMenuButtonClicked;
            }
        }

        MenuCloseEvent IWorldMapEventDispatcher.OnMenuClose
        {
            get
            {
                return _onMenuClose;
            }
        }

        MenuOpenEvent IWorldMapEventDispatcher.OnMenuOpen
        {
            get
            {
                return _onMenuOpen;
            }
        }

        /// <summary>
        /// The interface member OnWorldOverviewClicked is backed by the _onOverviewClicked field.
        /// </summary>
        WorldOverviewClickedEvent IWorldMapEventDispatcher.OnWorldOverviewClicked
        {
            get
            {
                return _onOverviewClicked;
            }
        }

        /// <summary>
        /// Returns the single fight-click event instance created with the dispatcher.
        /// </summary>
        OnEncounterFightClickedEvent IWorldMapEventDispatcher.OnEncounterFightClicked
        {
            get
            {
                return _onEncounterFightClicked;
            }
        }

        PanelClosedEvent IWorldMapEventDispatcher.OnPrefightClosed
        {
            get
            {
                return _onPrefightClosed;
            }
        }

        PanelOpenedEvent IWorldMapEventDispatcher.OnPrefightOpened
        {
            get
            {
                return _onPrefightOpened;
            }
        }

        /// <summary>
        /// Multiplayer and side-quest banners each have their own event type and instance.
        /// </summary>
        MultiplayerEventBannerClickedEvent IWorldMapEventDispatcher.OnMultiplayerBannerClicked
        {
            get
            {
                return _onMultiplayerBannerClicked;
            }
        }

        SideQuestBannerClickedEvent IWorldMapEventDispatcher.OnSideQuestBannerClicked
        {
            get
            {
                return _onSideQuestBannerClicked;
            }
        }

        PanelClosedEvent IWorldMapEventDispatcher.OnForgeClosed
        {
            get
            {
                return _onForgeClosed;
            }
        }

        PanelOpenedEvent IWorldMapEventDispatcher.OnForgeOpened
        {
            get
            {
                return _onForgeOpened;
            }
        } 
        #endregion
    }
}
