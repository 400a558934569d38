/*
 * Processes each fetched group of events. OnEventsReceived ignores failed fetches, handles
 * multiplayer joins and reward claims when multiplayer is unlocked, and then builds the list of
 * live events. ExtractEventDefinitions flattens both event lists, skips one-time promotions
 * already bought and adds a synthetic Facebook event. HandleExpiredEvents removes expired ids and
 * filters them out, and HandleActiveEvents stores the result, invokes the dispatcher and rebuilds
 * the player's tracked ids.
 */
namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
    using Lorrorio.SabersEdge.Multiplayer;
    using Lorrorio.Core;
    using Lorrorio.SabersEdge.Data;
    using Lorrorio.SabersEdge.Services;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using System;

    public class TimeLimitedEventController : MonoBehaviour, ITimeLimitedEventController
    {
        private const float _expirationCheckDelayInSeconds = 5f;

        private ITimeLimitedEventDispatcher _timeLimitedEventDispatcher;
        private IEventService _eventService;
        private Task _eventExpirationTask;

        #region ITimeLimitedEventController implementation

        /// <summary>
        /// Implemented explicitly, so these can be set only through an ITimeLimitedEventController
        /// reference, as TimeLimitedEventContext does after AddComponent.
        /// </summary>
        ITimeLimitedEventDispatcher ITimeLimitedEventController.TimeLimitedEventDispatcher
        {
            get { return _timeLimitedEventDispatcher; }
            set { _timeLimitedEventDispatcher = value; }
        }

        IEventService ITimeLimitedEventController.EventService
        {
            get { return _eventService; }
            set { _eventService = value; }
        }
        #endregion

        private void OnDestroy()
        {
            if (_eventExpirationTask != null)
            {
                _eventExpirationTask.Stop();
                _eventExpirationTask = null;
            }
        }

        public void OnEventsReceived(EventServiceResult result, Events eventGroups)
        {
            // A failed fetch changes nothing: no expiry, tracking or dispatcher call happens.
            if (result != EventServiceResult.Success)
            {
                return;
            }
            if (DataManager.Instance.CurrentPlayer.Progression.MultiplayerUnlocked)
            {
                HandleMultiplayerEvents(eventGroups);
            }
            // Both helpers are iterators, so this line runs neither of them. Expiry removal, the
            // promotion filter and creation of the Facebook event happen each time activeEvents is
            // enumerated, including the loop in HandleActiveEvents.
            IEnumerable<EventInfo> activeEvents = HandleExpiredEvents(ExtractEventDefinitions(eventGroups));
            HandleActiveEvents(activeEvents);
        }

        private void HandleMultiplayerEvents(Events eventGroups)
        {
            for (int i = 0; i < eventGroups.MultiplayerEventList.Count; i++)
            {
                MultiplayerEvent oldMPEvent = eventGroups.MultiplayerEventList[i];
                MultiplayerEventJoiner.JoinEvent(oldMPEvent, eventGroups.MultiplayerEventList, false);
            }

            // A joined id that is missing from the current list is taken as ended, and its reward
            // is claimed. On Success or Conflict the id is dropped; any other result keeps it, so the
            // claim is tried again on the next fetch that reaches here.
            foreach (int mpId in DataManager.Instance.CurrentPlayer.Tracking.Item.JoinedMultiplayerEventIds)
            {
                if (!eventGroups.MultiplayerEventList.Any(x => x.Id == mpId))
                {
                    ServiceLocator.Get<IMultiplayerService>().ClaimReward(mpId, (multiplayerResult, reward) =>
                        {
                            if (multiplayerResult == MultiplayerServiceResult.Success ||
                                multiplayerResult == MultiplayerServiceResult.Conflict)
                            {
                                DataManager.Instance.CurrentPlayer.Tracking.RemoveJoinedMultiplayerEvent(mpId);
                            }
                        });
                }
            }
        }

        private IEnumerable<EventInfo> ExtractEventDefinitions(Events eventGroups)
        {
            // A null group still yields the Facebook event when the platform check allows it.
            if (eventGroups != null)
            {
                foreach (SingleplayerEvent evt in eventGroups.SingleplayerEventList)
                {
                    if (IsPurchasedUniquePromotion(evt))
                    {
                        continue;
                    }
                    yield return evt;
                }
                foreach (MultiplayerEvent evt in eventGroups.MultiplayerEventList)
                {
                    yield return evt;
                }
            }
            // Adding the facebook event
            if (DataManager.Instance.CurrentPlatform != Platform.Facebook)
            {
                // Added only off the Facebook platform, with the fixed id "Facebook" and its Event
                // looked up by the configured FacebookEventId; each enumeration creates a new
                // instance.
                yield return new SingleplayerEvent()
                {
                    EventId = "Facebook",
                    Event = SingletonBehaviour<ComponentManager>.Instance.GetComponent<Lorrorio.SabersEdge.Data.Event>(DataManager.Instance.GameConfiguration.FacebookEventId)
                };
            }
        }

        private void HandleActiveEvents(IEnumerable<EventInfo> activeEvents)
        {
            // The same sequence goes to the database update and the dispatcher, and the loop below
            // enumerates it again.
            DataManager.Instance.EventDatabase.UpdateEvents(activeEvents);
            _timeLimitedEventDispatcher.OnEventsReceived.Invoke(activeEvents);
            // Tracking is cleared and rebuilt, so afterwards the tracked ids hold only the active
            // events of this list that have an Event.
            DataManager.Instance.CurrentPlayer.Progression.ClearTrackedEvents();
            foreach (EventInfo activeEvent in activeEvents)
            {
                if (activeEvent.Event == null)
                {
                    continue;
                }
                if (activeEvent.IsActive)
                {
                    DataManager.Instance.CurrentPlayer.Progression.TrackedEventIdsAdd(activeEvent.EventId);
                    // SideQuest and DailyType events also record their ValueId against the event
                    // id.
                    if (activeEvent.Event.AnnouncementType == AnnouncementType.SideQuest || activeEvent.Event.AnnouncementType == AnnouncementType.DailyType)
                    {
                        DataManager.Instance.CurrentPlayer.Progression.TrackedEventQuestEventIdsAdd(activeEvent.EventId, activeEvent.Event.ValueId);
                    }
                }
            }
        }

        private IEnumerable<EventInfo> HandleExpiredEvents(IEnumerable<EventInfo> eventDefinitions)
        {
            // Expired ids come from the event database itself, not from the fetched list.
            List<string> expiredEvents = DataManager.Instance.EventDatabase.ExtractExpiredEventIds();
            foreach (string eventId in expiredEvents)
            {
                HandleEventExpired(eventId);
            }
            // Definitions whose id is in the expired list are dropped even when the fetch still
            // returned them.
            foreach (EventInfo eventDefinition in eventDefinitions.Where(e => !expiredEvents.Contains(e.EventId)))
            {
                yield return eventDefinition;
            }
        }

        private void HandleEventExpired(string eventId)
        {
            if (string.IsNullOrEmpty(eventId))
            {
                return;
            }
            DataManager.Instance.EventDatabase.RemoveEvent(eventId);
            // The expiry is announced only for events the player was tracking, and before the id
            // is removed from tracking.
            if (DataManager.Instance.CurrentPlayer.Progression.TrackedEventIds.Any(eId => eId == eventId))
            {
                _timeLimitedEventDispatcher.OnEventExpired.Invoke(eventId);
                DataManager.Instance.CurrentPlayer.Progression.TrackedEventIdsRemove(eventId);
            }
        }

        private bool IsPurchasedUniquePromotion(EventInfo eventDefinition)
        {
            if (eventDefinition == null || eventDefinition.Event == null)
            {
                return false;
            }
            // Returns true only for an IAPPromotion whose ValueId names a known IAP item that can
            // be bought once and that the player has already bought; if any of these is missing,
            // the event is kept.
            if (eventDefinition.Event.AnnouncementType == AnnouncementType.IAPPromotion &&
                !string.IsNullOrEmpty(eventDefinition.Event.ValueId))
            {
                string iapStaticId = eventDefinition.Event.ValueId;
                IAPItem iapItem =
                    ServiceLocator.Get<IDataService>().IAPItems.FirstOrDefault(i => i.Id == iapStaticId);

                if (iapItem != null && iapItem.CanOnlyBePurchasedOnce && DataManager.Instance.CurrentPlayer.Tracking.IapPurchasedAtLeastOnceContains(iapStaticId))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
