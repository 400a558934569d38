/*
 * Wires up the time-limited event system at scene start. Start creates one dispatcher and one
 * event service, and hands that same dispatcher to the world banner, world data and notifier
 * components it finds. It then adds a new TimeLimitedEventController with both set.
 */
namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
    using UnityEngine;
    using System.Collections;
    using Lorrorio.SabersEdge.Notifier;

    public class TimeLimitedEventContext : MonoBehaviour
    {
        private ITimeLimitedEventDispatcher _timeLimitedEventDispatcher;
        private IWorldBannerView _worldBannerView;
        private ITimeLimitedEventController _timeLimitedEventController;
        private IEventService _eventService;

        private IEnumerator Start()
        {
            _timeLimitedEventDispatcher = new TimeLimitedEventDispatcher();
            _eventService = new EventService();
            _worldBannerView = FindObjectOfType<UIWorldBannerComponent>();
            _worldBannerView.TimeLimitedEventDispatcher = _timeLimitedEventDispatcher;
            WorldDataComponent worldDataComponent = FindObjectOfType<WorldDataComponent>();
            worldDataComponent.TimeLimitedEventDispatcher = _timeLimitedEventDispatcher;
            NotifierController notifierController = FindObjectOfType<NotifierController>();
            notifierController.TimeLimitedEventDispatcher = _timeLimitedEventDispatcher;
            GameObject go = new GameObject("TimeLimitedEventsController");
            go.ReParent(this.transform);
            _timeLimitedEventController = go.AddComponent<TimeLimitedEventController>();
            _timeLimitedEventController.EventService = _eventService;
            _timeLimitedEventController.TimeLimitedEventDispatcher = _timeLimitedEventDispatcher;
            // Start is a coroutine, and the yield only ends it one frame after all the wiring is
            // done.
            yield return null;
        }
    }
}
