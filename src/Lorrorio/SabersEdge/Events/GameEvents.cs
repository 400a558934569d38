/*
 * Empty marker event classes, plus WidgetEvent, a UnityEvent whose listeners receive a
 * WidgetEventType argument when it is invoked.
 */
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Events
{
    public class EnemyTargetedEvent
    {
        
    }

    public class AutoComboStartedEvent
    {
        
    }

    public class OnGoingBackToWorldMapEvent
    {

    }

    public class OnGameStartEvent
    {
    }

    public class WidgetEvent : UnityEvent<WidgetEventType> { }
}
