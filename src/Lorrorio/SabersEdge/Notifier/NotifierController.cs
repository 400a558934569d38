/*
 * Keeps local lists of messages and active events in step with dispatcher callbacks. After every
 * change it recomputes one boolean per badge and sends it through the notifier dispatcher.
 * Dispatchers are injected through write-only setters. Each setter first detaches the listeners
 * from the previous dispatcher, so replacing one or setting it to null never leaves duplicate
 * subscriptions, and OnDestroy detaches both. Badge state is pushed only on data callbacks, so a
 * notifier dispatcher set after data arrived shows nothing until the next callback.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.MessageBox;
using Lorrorio.SabersEdge.TimeLimitedEvents;
using UnityEngine;

namespace Lorrorio.SabersEdge.Notifier
{
    /// <summary>
    /// Decides which main menu badges show: Inbox while a message is unread, Navigation while a
    /// time-limited event is active. The message box and time-limited event contexts hand it their
    /// dispatchers, the notifier context the one it raises the badge changes on.
    /// </summary>
    public class NotifierController : MonoBehaviour
    {
        private NotifierEventDispatcher _notifierEventDispatcher;
        private IMessageDataEventDispatcher _messageDataEventDispatcher;
        private ITimeLimitedEventDispatcher _timeLimitedEventDispatcher;

        /// <summary>
        /// Own copies of what was last received, so updates and removals can be applied one by one.
        /// </summary>
        private List<Message> _messages = new List<Message>();
        private List<EventInfo> _activeEvents = new List<EventInfo>();

        public NotifierEventDispatcher NotifierEventDispatcher
        {
            set
            {
                // Nothing is raised here: the view may not have set up its badges yet.
                _notifierEventDispatcher = value;
            }
        }

        public IMessageDataEventDispatcher MessageDataEventDispatcher
        {
            set
            {
                // The old dispatcher is detached before it is replaced. Setting the same instance
                // again removes and then re-adds the listeners, so they are never doubled.
                RemoveMessageListeners();
                _messageDataEventDispatcher = value;
                if (_messageDataEventDispatcher != null)
                {
                    _messageDataEventDispatcher.OnMessagesReceived.AddListener(OnMessagesReceived);
                    _messageDataEventDispatcher.OnMessageUpdated.AddListener(OnMessageUpdated);
                    _messageDataEventDispatcher.OnMessageDeleted.AddListener(OnMessageDeleted);
                }
            }
        }

        public ITimeLimitedEventDispatcher TimeLimitedEventDispatcher
        {
            set
            {
                RemoveEventListeners();
                _timeLimitedEventDispatcher = value;
                if (_timeLimitedEventDispatcher != null)
                {
                    _timeLimitedEventDispatcher.OnEventsReceived.AddListener(OnEventsReceived);
                    _timeLimitedEventDispatcher.OnEventExpired.AddListener(OnEventExpired);
                }
            }
        }

        private void OnDestroy()
        {
            RemoveMessageListeners();
            RemoveEventListeners();
        }

        private void RemoveMessageListeners()
        {
            if (_messageDataEventDispatcher == null)
                return;

            _messageDataEventDispatcher.OnMessagesReceived.RemoveListener(OnMessagesReceived);
            _messageDataEventDispatcher.OnMessageUpdated.RemoveListener(OnMessageUpdated);
            _messageDataEventDispatcher.OnMessageDeleted.RemoveListener(OnMessageDeleted);
        }

        private void RemoveEventListeners()
        {
            if (_timeLimitedEventDispatcher == null)
                return;

            _timeLimitedEventDispatcher.OnEventsReceived.RemoveListener(OnEventsReceived);
            _timeLimitedEventDispatcher.OnEventExpired.RemoveListener(OnEventExpired);
        }

        private void OnMessagesReceived(IEnumerable<Message> messages)
        {
            // A received batch replaces the whole list. ToList builds a new list, so later updates
            // never touch the caller's sequence.
            _messages = messages.ToList();
            UpdateInboxNotifier();
        }

        private void OnMessageUpdated(Message message)
        {
            // Messages are matched by Id with object.Equals, so two null ids match. An unknown id
            // is added as a new message.
            int index = _messages.FindIndex(m => Equals(m.Id, message.Id));
            if (index >= 0)
                _messages[index] = message;
            else
                _messages.Add(message);

            UpdateInboxNotifier();
        }

        private void OnMessageDeleted(Message message)
        {
            // Every entry with that Id is removed, duplicates included. An unknown id changes
            // nothing but still re-sends the badge.
            _messages.RemoveAll(m => Equals(m.Id, message.Id));
            UpdateInboxNotifier();
        }

        private void OnEventsReceived(IEnumerable<EventInfo> events)
        {
            // The filter runs only when events are received. An event that stops being active
            // later stays counted until OnEventExpired names it.
            _activeEvents = events.Where(e => e.Event != null && e.IsActive && !e.HasExpired).ToList();
            UpdateNavigationNotifier();
        }

        private void OnEventExpired(string eventId)
        {
            // Events are matched by ordinal string equality. An event that was filtered out on
            // receipt is simply not found.
            _activeEvents.RemoveAll(e => e.EventId == eventId);
            UpdateNavigationNotifier();
        }

        private void UpdateInboxNotifier()
        {
            // The badge is on while any kept message is unread, so three messages with one unread
            // give true and an empty list gives false.
            if (_notifierEventDispatcher != null)
                _notifierEventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Inbox, _messages.Any(m => !m.IsRead()));
        }

        private void UpdateNavigationNotifier()
        {
            // The badge is on while at least one event survived both the receive filter and the
            // expiry removals.
            if (_notifierEventDispatcher != null)
                _notifierEventDispatcher.OnChangeNotifierStatus.Invoke(NotifierType.Navigation, _activeEvents.Count > 0);
        }
    }
}
