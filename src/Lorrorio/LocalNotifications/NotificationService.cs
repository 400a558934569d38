using System;
using System.Collections.Generic;

namespace Lorrorio.LocalNotifications
{
    /// <summary>
    /// The device's local notifications: the scheduled ones by id with the time they are due, and
    /// the app icon's badge number.
    /// </summary>
    public class NotificationService
    {
        private static NotificationService _instance;

        private readonly Dictionary<int, Notification> _scheduled = new Dictionary<int, Notification>();
        private readonly Dictionary<int, DateTime> _dueTimes = new Dictionary<int, DateTime>();
        private int _iconBadgeNumber;

        public static NotificationService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NotificationService();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Schedules the notification, replacing any with the same id.
        /// </summary>
        public void Post(Notification notification)
        {
            _scheduled[notification.Id] = notification;
            _dueTimes[notification.Id] = DateTime.UtcNow.AddSeconds(notification.Delay);
        }

        /// <summary>
        /// Drops every scheduled notification.
        /// </summary>
        public void CancelAll()
        {
            _scheduled.Clear();
            _dueTimes.Clear();
        }

        /// <summary>
        /// Removes the notifications already shown: those whose time has come.
        /// </summary>
        public void ClearAll()
        {
            DateTime now = DateTime.UtcNow;
            foreach (int id in new List<int>(_scheduled.Keys))
            {
                if (_dueTimes[id] <= now)
                {
                    _scheduled.Remove(id);
                    _dueTimes.Remove(id);
                }
            }
        }

        public void ClearApplicationIconBadge()
        {
            _iconBadgeNumber = 0;
        }
    }
}
