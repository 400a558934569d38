/*
 * Holds the current list of timed events and answers queries over it. UpdateEvents replaces the
 * list wholesale, while RemoveEvent and ClearEvents trim it. Most queries skip entries whose Event
 * is null. Activity and expiry come from EventInfo and the server clock, so the same query can
 * return different results over time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Data
{
	public class EventDatabase
	{
		List<EventInfo> _events;

		public EventDatabase()
		{
			_events = new List<EventInfo>();
		}

		public IEnumerable<EventInfo> ActiveEvents
		{
			// Active only means the activation time has passed; expired events stay here until
			// they are removed.
			get { return _events.Where(e => e.Event != null && e.IsActive); }
		}

		public IEnumerable<EventInfo> AllEvents
		{
			get { return _events.Where(e => e.Event != null); }
		}
		
		public IEnumerable<MultiplayerEvent> MultiplayerEvents
		{
			// Keeps entries that both announce a multiplayer event and are MultiplayerEvent
			// instances.
			get { return _events.Where(e => e.Event != null && e.Event.AnnouncementType == AnnouncementType.MultiplayerEvent && e is MultiplayerEvent).Cast<MultiplayerEvent>(); }
		}

		public IEnumerable<Character> CharacterPromotions
		{
			get 
			{
				// Evaluated lazily on each enumeration, and yields null for an event whose ValueId
				// matches no character.
				foreach(EventInfo eventDesc in this.ActiveEvents)
				{
					if(eventDesc.Event.AnnouncementType == AnnouncementType.CharacterPromotion)
					{
						yield return DataManager.Instance.CharacterDatabase.GetCharacterById(eventDesc.Event.ValueId);
					}
				}
			}
		}

		public void UpdateEvents(IEnumerable<EventInfo> events)
		{
			if(events != null)
			{
				// A null argument keeps the current list.
				_events = events.ToList();
			}
		}

		public void ClearEvents()
		{
			_events.Clear();
		}
		
		public void RemoveEvent(string eventId)
		{
			if(string.IsNullOrEmpty(eventId))
			{
				return;
			}
			
			_events.RemoveAll(e => e.EventId == eventId);
		}

		/// <summary>
		/// The ids of the events held that have expired; they stay held until RemoveEvent.
		/// </summary>
		public List<string> ExtractExpiredEventIds()
		{
			return _events.Where(e => e.HasExpired).Select(e => e.EventId).ToList();
		}

		public DateTime? GetEndDateForEvent(string valueId)
		{
			// Searches all held events, including inactive and expired ones, and takes the first
			// match.
			EventInfo info = _events.FirstOrDefault(e => e.Event != null && e.Event.ValueId == valueId);

			if(info != null)
			{
				return info.EventEndDate;
			}

			return null;
		}
		
		public bool IsEventQuestActive(string questEntityDataId)
		{
			return ActiveEvents.Any(e => e.Event != null && e.Event.ValueId == questEntityDataId);
		}
	}
}
