/*
 * Carries a BootEventType that only the constructor assigns, read back through the get-only Type
 * property.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class BootEvent 
    {
        private BootEventType _eventType;

        public BootEvent(BootEventType type) 
        {
            _eventType = type;
        }

        public BootEventType Type 
        { 
            get 
            { 
                return _eventType;
            }
        }
    }
}
