/*
 * Turns world-map UI events into actions: banner clicks open a quest entity or the multiplayer
 * view, and menu clicks become menu close/open or world-overview events. Screen changes switch
 * between world and menu music, and encounter clicks lead to the prefight screen. Handlers are
 * attached when the dispatcher is assigned and detached in OnDestroy. Static boot widget events
 * are also bridged: opening a crew widget becomes a Crew menu click and closing any widget becomes
 * a None click. _inWorldMap is set by the screen handlers and read when an encounter decides where
 * the prefight screen appears.
 */
using System;
using System.Linq;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap
{
    public class WorldMapController : MonoBehaviour, IWorldMapController
    {

        private IWorldMapEventDispatcher _worldMapEventDispatcher;

        IWorldMapEventDispatcher IWorldMapController.WorldMapEventDispatcher
        {
            get
            {
                return _worldMapEventDispatcher;
            }

            // WorldMapContext assigns this right after AddComponent, which has already run Awake,
            // so both static and dispatcher subscriptions are in place before any event arrives.
            set
            {
                _worldMapEventDispatcher = value;
                _worldMapEventDispatcher.OnSideQuestBannerClicked.AddListener(OnSideQuestBannerClicked);
                _worldMapEventDispatcher.OnMultiplayerBannerClicked.AddListener(OnMultiplayerBannerClicked);
                _worldMapEventDispatcher.OnMenuButtonClicked.AddListener(OnMenuButtonClicked);
                _worldMapEventDispatcher.OnEncounterFightClicked.AddListener(OnEncounterFightClicked);
                _worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
                _worldMapEventDispatcher.OnEnterWorldMap.AddListener(OnEnterWorldMap);
            }
        }

        /// <summary>
        /// Starts true; OnScreenOpened sets it false, OnEnterWorldMap sets it back to true, and
        /// encounter clicks read it to pick WorldMap or Menu as the prefight location.
        /// </summary>
        private bool _inWorldMap = true;

		/// <summary>
		/// BootComponent's events are static, so these subscriptions must be undone in OnDestroy or
		/// the static event would keep calling into a destroyed component.
		/// </summary>
		void Awake()
		{
			BootComponent.OnWidgetOpenUIEvent += OnWidgetOpen;
			BootComponent.OnWidgetCloseUIEvent += OnWidgetClose;
		}

        void OnDestroy()
        {
			// The dispatcher may never have been assigned, in which case there are no dispatcher
			// listeners to remove.
			if (_worldMapEventDispatcher != null)
            {
                _worldMapEventDispatcher.OnSideQuestBannerClicked.RemoveListener(OnSideQuestBannerClicked);
				_worldMapEventDispatcher.OnMultiplayerBannerClicked.RemoveListener(OnMultiplayerBannerClicked);
                _worldMapEventDispatcher.OnMenuButtonClicked.RemoveListener(OnMenuButtonClicked);
                _worldMapEventDispatcher.OnEncounterFightClicked.RemoveListener(OnEncounterFightClicked);
                _worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
                _worldMapEventDispatcher.OnEnterWorldMap.RemoveListener(OnEnterWorldMap);
            }

			BootComponent.OnWidgetOpenUIEvent -= OnWidgetOpen;
			BootComponent.OnWidgetCloseUIEvent -= OnWidgetClose;
        }

        /// <summary>
        /// Resolves the banner's ValueId to an event quest, then to the world entity for that quest
        /// in the player's current region, and clicks it as if the player had; a failure at any
        /// step just returns.
        /// </summary>
        void OnSideQuestBannerClicked(EventInfo eventDefinition)
        {
			if (eventDefinition == null || eventDefinition.Event == null || string.IsNullOrEmpty(eventDefinition.Event.ValueId))
            {
                return;
            }

            QuestEntityData entity = DataManager.Instance.QuestDatabase.EventQuestEntities.FirstOrDefault(q => q.Id == eventDefinition.Event.ValueId);

            if (entity == null)
            {
                return;
            }

            WorldDataComponent worldDataComponent = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");

			// An event quest can have entities in several regions; only the one in the current
			// region is clicked, and none if the quest has no location there.
			WorldEntity worldEventQuest = worldDataComponent.Entities.FirstOrDefault(
				e =>
				entity.Id == e.QuestNavigationInfo.Data.Id 
				&& e.QuestNavigationInfo.Location.Region == DataManager.Instance.CurrentPlayer.Progression.CurrentRegion);
				
            if (worldEventQuest != null)
            {
                worldEventQuest.OnEntityClicked();  
            }
        }

		void OnMultiplayerBannerClicked(EventInfo eventInfo)
		{
			UIMultiplayerEventView multiplayerEventView = RegisterComponent.GetComponent<UIMultiplayerEventView>("MultiplayerEventView");
			multiplayerEventView.Open(eventInfo as MultiplayerEvent);
		}

        /// <summary>
        /// For a real menu, OnMenuClose is raised before OnMenuOpen with the same type; None
        /// instead raises OnWorldOverviewClicked.
        /// </summary>
        void OnMenuButtonClicked(MenuType menuType)
        {
            if (menuType != MenuType.None)
            {
                _worldMapEventDispatcher.OnMenuClose.Invoke(menuType);
                _worldMapEventDispatcher.OnMenuOpen.Invoke(menuType);
            }
            else
            {
                _worldMapEventDispatcher.OnWorldOverviewClicked.Invoke();
            }

        }

        /// <summary>
        /// Opening any screen counts as leaving the world map; a None screen still plays world
        /// music, every other type plays menu music.
        /// </summary>
        void OnScreenOpened(MenuType type)
        {
            _inWorldMap = false;

            if (type == MenuType.None)
            {
                SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();
            }
            else
            {
                SingletonBehaviour<AudioManager>.Instance.PlayMenuMusic();
            }
        }

        void OnEnterWorldMap()
        {
            _inWorldMap = true;
            SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();
        }

		/// <summary>
		/// Ignored while the quest dialogue popup is open. Otherwise the match is case-insensitive
		/// and by substring, so a widget id such as "crewList" becomes "CREWLIST" and opens the
		/// Crew menu.
		/// </summary>
		private void OnWidgetOpen(string ui)
		{
			UIPopupQuest popupQuest = RegisterComponent.GetComponent<UIPopupQuest>("PopUpQuest");
			if (popupQuest.isOpen)
			{
				return;
			}
			
			if (ui.ToUpper().Contains("CREW"))
			{
				_worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.Crew);
			}
			
		}

		/// <summary>
		/// Every widget close is reported as a None menu click, which OnMenuButtonClicked turns
		/// into OnWorldOverviewClicked.
		/// </summary>
		private void OnWidgetClose()
		{
			_worldMapEventDispatcher.OnMenuButtonClicked.Invoke(MenuType.None);
		}

		/// <summary>
		/// Runs in order: clear the forced character, enforce the rank level cap (aborting with a
		/// popup), set a side quest's forced character, then show the start dialogue or go straight
		/// to the prefight screen.
		/// </summary>
		void OnEncounterFightClicked(Encounter encounter)
		{
			//reset the current encounter forced character. Characters removed from the squid must find themselves back a slot
			//0 level captain can be removed, we need to find him again and give him back his level and raise it.
			DataManager.Instance.CurrentPlayer.Crew.ForcedCharacter = null;

			//validate level cap first
			if (encounter.LevelRating > DataManager.Instance.GameConfiguration.RewardsConfiguration.GetEncouterLevelCapForRank(DataManager.Instance.CurrentPlayer.Progression.Rank))
			{
				UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
				// If no popup is registered, the fight is still refused, just without a message.
				if (popup != null)
				{
					//analytics
					DataTracker.Instance.OnEncounterLevelCap(encounter);

					//btn callback
					Action onButtonClicked =null;
					// The variable is declared as null first so the delegate can refer to itself
					// and unsubscribe, making the button handler fire only once.
					onButtonClicked = delegate
					{
						popup.CenterButtonClicked -= onButtonClicked;

						popup.Close();
					};
					popup.CenterButtonClicked += onButtonClicked;
					popup.ShowRandomEncounterIcon();
					popup.Open(PopupMessage.EncounterLevelToHighTitle,
						PopupMessage.EncounterLevelToHighDesc,
						PopupMessage.ButtonOk,
						true,
						false); //desc,center button
				}
				return;
			}

			// For a side encounter with forced characters, only the first entry is used. If a crew
			// member has the same name, that member is taken out of the active crew and used;
			// otherwise a new character is built at the encounter's level and marked as main
			// player.
			if (encounter.Type == QuestType.Side && encounter.ForcedCharacters.Count > 0)
			{
				Character simpleChara = DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.FirstOrDefault(character => character.Name == encounter.ForcedCharacters[0].Name);
				if (simpleChara != null)
				{
					DataManager.Instance.CurrentPlayer.Crew.RemoveFromActiveCrew(simpleChara);
				}
				else
				{
					simpleChara = new Character(encounter.ForcedCharacters[0]);
					simpleChara.Level = encounter.LevelRating;
					simpleChara.SetAsMainPlayer();
				}
				DataManager.Instance.CurrentPlayer.Crew.ForcedCharacter = simpleChara;
			}
			
			// A start dialogue plays before the prefight screen only when one exists and the
			// encounter is not CompletedReplayable; replays skip it.
			if (encounter.Dialogue != null && 
				encounter.Dialogue.StartDialogue != null &&
				encounter.State != EncounterState.CompletedReplayable)
			{
				UIPopupQuest dialoguePopup = RegisterComponent.GetComponent<UIPopupQuest>("PopUpQuest");

                Action onDialogCompleted = null;
				// Same one-shot pattern as the popup button; _inWorldMap is read when the dialogue
				// ends, not when the encounter was clicked.
				onDialogCompleted = delegate
				{
                    dialoguePopup.OnDialogOver -= onDialogCompleted;

					UIPrefightScreenComponent prefightScreen = RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel");
					prefightScreen.Show(encounter, _inWorldMap == true  ? PrefightLocation.WorldMap : PrefightLocation.Menu);
				};

			    dialoguePopup.OnDialogOver += onDialogCompleted;
				dialoguePopup.ShowDialog(encounter, DialogueType.Start);
			}
			else
			{
				UIPrefightScreenComponent prefightScreen = RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel");
				prefightScreen.Show(encounter, _inWorldMap == true ? PrefightLocation.WorldMap : PrefightLocation.Menu);
			}
		}
    }
}
