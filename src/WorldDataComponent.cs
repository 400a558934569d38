/*
 * Holds the world-map entities built from quest data and registers itself under "WorldData" so
 * other components can look it up. Entities are loaded when the boot LoadingCompleted message
 * arrives. CreateWorldEntities adds the fixed quests. Time-limited events add side, daily and
 * multiplayer entities: each batch of received events removes the side and daily entities and
 * rebuilds them, and each expired event removes its quest's entities and tracking. Whether an
 * entity can be clicked comes from a per-quest-type map that defaults to true.
 */
using System;
using System.Linq;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.TimeLimitedEvents;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;


public class WorldDataComponent : MonoBehaviour
{
    /// <summary>
    /// Holds one entity per quest location, so one quest can own several entries sharing the same
    /// quest data.
    /// </summary>
    private List<WorldEntity> _entities = new List<WorldEntity>();
	private ITimeLimitedEventDispatcher _timeLimitedEventDispatcher;
    private bool _hasLoadedEntities;
    private bool _hasReceivedEvents;

    public bool HasLoadedEntities { get { return _hasLoadedEntities; } }
    public bool HasReceivedEvents { get { return _hasReceivedEvents; } }

	public ITimeLimitedEventDispatcher TimeLimitedEventDispatcher
	{
		get { return _timeLimitedEventDispatcher; }
		// Event handlers are attached only when the dispatcher is assigned, so no events are
		// received before then.
		set
		{
			_timeLimitedEventDispatcher = value;
			_timeLimitedEventDispatcher.OnEventsReceived.AddListener(HandleEventsReceived);
			_timeLimitedEventDispatcher.OnEventExpired.AddListener(HandleEventEnded);
		}
	}


    /// <summary>
    ///     Gets the entities (Read-Only)
    /// </summary>
    public IEnumerable<WorldEntity> Entities 
    {
        // Yields the live list lazily rather than a copy, so callers cannot add or remove entries,
        // but the list must not change while they enumerate it.
        get
        {
            foreach (WorldEntity entity in _entities)
            {
                yield return entity;
            }
        }
    }


    // Use this for initialization
    void Awake()
    {
        _hasLoadedEntities = false;
        _hasReceivedEvents = false;
        // The registered id is what
        // RegisterComponent.GetComponent<WorldDataComponent>("WorldData") looks up elsewhere.
        RegisterComponent registerComponent = gameObject.AddComponent<RegisterComponent>();
        registerComponent.Id = "WorldData";

        Messenger.Default.Register<BootEvent>(this, OnLoadCompleted);
	}

    private void OnDestroy()
    {
        Messenger.Default.Unregister(this);

		if (_timeLimitedEventDispatcher != null)
		{
			_timeLimitedEventDispatcher.OnEventsReceived.RemoveListener(HandleEventsReceived);
			_timeLimitedEventDispatcher.OnEventExpired.RemoveListener(HandleEventEnded);
		}
    }

    /// <summary>
    /// Only the entities in the list at that moment are loaded here; other boot event types are
    /// ignored.
    /// </summary>
    private void OnLoadCompleted(BootEvent bootEvent)
    {
        if (bootEvent.Type == BootEventType.LoadingCompleted)
        {
            foreach (WorldEntity entity in _entities)
            {
                entity.Load();
            }
            _hasLoadedEntities = true;
        }
    }

    /// <summary>
    /// Adds only quests that are not side, daily, random or multiplayer; those come from events or
    /// are skipped. Entities are appended to the list without clearing it first.
    /// </summary>
    public void CreateWorldEntities()
    {
        foreach (QuestEntityData questEntityData in DataManager.Instance.QuestDatabase.QuestEntitiesData)
        {
            if (questEntityData.QuestType == QuestType.Side || questEntityData.QuestType == QuestType.Daily)
            {
                continue;
            }

            if (questEntityData.QuestType == QuestType.Random)
            {
                continue;
            }

            if (questEntityData.QuestType == QuestType.Multiplayer)
            {
                continue; // Managed by AddWorldEntitiesMultiplayer
            }
            
            AddWorldEntities(questEntityData, null);
        }
    }

    private void AddWorldEntities(QuestEntityData entityData, EventInfo eventInfo = null)
    {
        
        foreach (Location location in entityData.Locations)
        {
            QuestNavigationInfo info = new QuestNavigationInfo(location, entityData, eventInfo);
            // Clickability is read when the entity is created, so a later SetQuestTypeCanBeClicked
            // does not change existing entities.
            _entities.Add(new WorldEntity(info, QuestTypeCanBeClicked(entityData.QuestType)));         
        }
    }

    private void AddWorldEntitiesMultiplayer(MultiplayerEvent multiplayerEvent)
    {
        if (multiplayerEvent == null)
        {
            return;
        }

        QuestEntityData questEntityData = multiplayerEvent.Data.QuestEntityData;

        //create world entity for each location
        foreach (Location location in questEntityData.Locations)
        {
            QuestNavigationInfo info = new QuestNavigationInfo(location, questEntityData, multiplayerEvent);
            _entities.Add(new WorldEntityMultiplayer(info, QuestTypeCanBeClicked(QuestType.Multiplayer)));
        }
    }

    private Dictionary<QuestType, bool> _questTypeCanBeClicked = new Dictionary<QuestType,bool>();
    /// <summary>
    /// Unset types default to clickable: after SetQuestTypeCanBeClicked(Random, false), Random
    /// returns false while a type never set returns true.
    /// </summary>
    private bool QuestTypeCanBeClicked(QuestType questType)
    {
        bool canBeClicked = true; //default
		if (_questTypeCanBeClicked.ContainsKey(questType))//if it does, it will override so we can easily not worry about Random
        {
			canBeClicked = _questTypeCanBeClicked[questType];
        }

        return canBeClicked;
    }

    public void SetQuestTypeCanBeClicked(QuestType questType, bool canBeClicked)
    {
        _questTypeCanBeClicked[questType] = canBeClicked;
    }

    public void UnloadEntities()
    {
        foreach (WorldEntity entity in _entities)
        {
            entity.Unload();
        }
        _entities.Clear();
    }

    /// <summary>
    /// Does nothing unless the expired event is tracked to a quest. Otherwise it resets that quest,
    /// clears its last completed encounter and, for side quests, the saved character positions,
    /// then removes its entities and stops tracking the event.
    /// </summary>
    private void HandleEventEnded(string eventId)
    {
        string eventQuestId = DataManager.Instance.CurrentPlayer.Progression.TrackedEventQuestEventIdsGetValue(eventId);
        if (!string.IsNullOrEmpty(eventQuestId))
        {
            DataManager.Instance.QuestDatabase.ResetEventQuest(eventQuestId);

			//remove encounter completed from last encounter
			DataManager.Instance.CurrentPlayer.Tracking.ClearLastEncounterCompleted(eventQuestId);

            QuestEntityData entityData = DataManager.Instance.QuestDatabase.QuestEntitiesData.FirstOrDefault(q => q.Id == eventQuestId);
            if (entityData != null)
            {
                if (entityData.QuestType == QuestType.Side)
                {
                    DataManager.Instance.CurrentPlayer.Tracking.ClearCharacterPositions(QuestType.Side);
                }

                RemoveEventQuestEntity(entityData);
            }
            DataManager.Instance.CurrentPlayer.Progression.TrackedEventQuestEventIdsRemove(eventId);
        }
    }

    /// <summary>
    /// Side and daily entities are removed before the current events are added again; multiplayer
    /// entities are added on top of the existing list.
    /// </summary>
    private void HandleEventsReceived(IEnumerable<EventInfo> events)
    {
        _hasReceivedEvents = true;
        RemoveEventQuests();

        List<EventInfo> sideEvents = FindCurrentEvents(events, AnnouncementType.SideQuest);
        List<EventInfo> dailyEvents = FindCurrentEvents(events, AnnouncementType.DailyType);

        foreach (EventInfo currentEvent in sideEvents)
        {
            ActivateEventQuest(currentEvent);
        }

        foreach (EventInfo currentEvent in dailyEvents)
        {
            ActivateEventQuest(currentEvent);
        }

        List<EventInfo> multiplayerEvents = FindCurrentEvents(events, AnnouncementType.MultiplayerEvent);

        foreach (EventInfo eventInfo in multiplayerEvents)
        {
            AddWorldEntitiesMultiplayer(eventInfo as MultiplayerEvent);
        }
    }

    /// <summary>
    /// Keeps events of the given type whose ValueId exists locally as a quest or multiplayer data,
    /// one per MasterEventId. If a second event for a master id activates earlier than the one
    /// kept, it replaces it, unless the kept one has DateTime.MinValue.
    /// </summary>
    private List<EventInfo> FindCurrentEvents(IEnumerable<EventInfo> events, AnnouncementType type)
    {
        Dictionary<string, EventInfo> multiplayerDictionary = new Dictionary<string, EventInfo>();
        foreach (EventInfo eventInfo in events)
        {
            if (eventInfo.Event == null)
            {
                continue;
            }

            if (eventInfo.Event.AnnouncementType == type && !string.IsNullOrEmpty(eventInfo.Event.ValueId))
            {          
                string id = eventInfo.Event.ValueId;

                if (!DataManager.Instance.QuestDatabase.QuestEntitiesData.Any(q => q.Id == id) && PartialHelper.GetComponent<MultiplayerEventData>(id) == null)
                {
                    continue;//if the event quest is not defined in the local configuration, skip it
                }
                
                EventInfo lastEventInfo = null;
                if (multiplayerDictionary.ContainsKey(eventInfo.MasterEventId))
                {
                    lastEventInfo = multiplayerDictionary[eventInfo.MasterEventId];
                }

                if (lastEventInfo == null)
                {
                    multiplayerDictionary.Add(eventInfo.MasterEventId, eventInfo);
                }
                else if (lastEventInfo.EventActivationDate != DateTime.MinValue && eventInfo.EventActivationDate < lastEventInfo.EventActivationDate)
                {
                    multiplayerDictionary[eventInfo.MasterEventId] = eventInfo;
                }
            }
        }

        return multiplayerDictionary.Values.ToList();
    }

    private void ActivateEventQuest(EventInfo eventInfo)
    {
        string questEntityId = eventInfo.Event.ValueId;

        QuestEntityData questEntity;
        // An event already past its activation time is activated in the quest database; a future
        // one only has its quest looked up, but its entities are still added.
        if (eventInfo.EventActivationDate < TimeTracker.Instance.ServerTime)
        {
            questEntity = DataManager.Instance.QuestDatabase.ActivateEventQuest(questEntityId);
        }
        else
        {
            questEntity = DataManager.Instance.QuestDatabase.QuestEntitiesData.FirstOrDefault(q => q.Id == questEntityId);
        }

        AddWorldEntities(questEntity, eventInfo);
    }


    /// <summary>
    /// Entities are unloaded in a loop first because RemoveAll only drops them from the list, and a
    /// foreach cannot remove while iterating.
    /// </summary>
    private void RemoveEventQuestEntity(QuestEntityData entityData)
    {
        foreach (WorldEntity entity in _entities)
        {
            if (entityData.Id == entity.QuestNavigationInfo.Data.Id)
            {
                entity.Unload();
            }
        }
        _entities.RemoveAll(e => e.QuestNavigationInfo.Data.Id == entityData.Id);
    }

    /// <summary>
    /// Same unload-then-remove order as above, applied to all side and daily entities.
    /// </summary>
    private void RemoveEventQuests()
    {  
        foreach (WorldEntity entity in _entities)
        {
            if (entity.QuestNavigationInfo.Data.QuestType == QuestType.Side || entity.QuestNavigationInfo.Data.QuestType == QuestType.Daily)
            {
                entity.Unload();
            }
        }
        _entities.RemoveAll(e => e.QuestNavigationInfo.Data.QuestType == QuestType.Side || e.QuestNavigationInfo.Data.QuestType == QuestType.Daily);
    }
}
