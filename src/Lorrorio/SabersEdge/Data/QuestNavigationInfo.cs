/*
 * Bundles a location, quest entity data, optional event info and the quest list to show, with time
 * checks against TimeTracker's server time. A null event info means the entry is always active and
 * has no wait.
 */
using System;
using System.Collections.Generic;

namespace Lorrorio.SabersEdge.Data
{
    public class QuestNavigationInfo
    {
        private Location _location;
        private List<Quest> _quests;
        private QuestEntityData _data;
        private EventInfo _eventInfo;

        public QuestNavigationInfo(Location location, QuestEntityData questEntityData, EventInfo eventInfo, List<Quest> questsOverride = null)
        {
            _location = location;
            // A non-null override replaces the entity's own quest list; the list instance is
            // stored, not copied.
            _quests = questsOverride ?? questEntityData.Quests;
            _data = questEntityData;
            _eventInfo = eventInfo;
        }

        public Location Location
        {
            get
            {
                return _location;
            }
        }

        public List<Quest> Quests
        {
            get
            {
                return _quests;
            }
        }

        public QuestEntityData Data
        {
            get
            {
                return _data;
            }
        }

        public EventInfo EventInfo
        {
            get
            {
                return _eventInfo;
            }
        }

		public TimeSpan TimeToActivation
		{
			get
			{
				// Goes negative once the activation date has passed; activation at 10:00 with
				// server time 09:30 gives 30 minutes. At exact equality this is zero and IsActive
				// is false.
				return _eventInfo == null? TimeSpan.Zero: _eventInfo.EventActivationDate - TimeTracker.Instance.ServerTime;
			}
		}

		public bool IsActive
		{
			get
			{
				return _eventInfo == null || _eventInfo.EventActivationDate < TimeTracker.Instance.ServerTime;
			}
		}
	}
}
