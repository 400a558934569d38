/*
 * Stores a ChestEventType, fixed at construction and read through Type, and adds a separate empty
 * class whose type alone serves as the tap-to-continue signal.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class ChestEvent
    {
        private ChestEventType _eventType;

        public ChestEvent(ChestEventType type)
        {
            _eventType = type;
        }

        public ChestEventType Type
        {
            get { return _eventType; }
        }
    }

    public class GachaChestTapToContinueEvent 
    {
        public GachaChestTapToContinueEvent()
        {
        }
    }
}
