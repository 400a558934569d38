namespace Lorrorio.SabersEdge.Events
{
    /// <summary>
    /// AI event
    /// </summary>
    public class AIEvent
    {
        /// <summary>The type of the event</summary>
        public readonly AIEventType EventType;

        /// <summary>
        /// AI event
        /// </summary>
        public AIEvent(AIEventType type)
        {
            // Set once here; the field is readonly, so an event's type cannot change after it is
            // raised.
            EventType = type;
        }
    }
}
