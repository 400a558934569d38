/*
 * Wraps a LoginEventType that is set once at construction and exposed only through the read-only
 * Type property.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class LoginEvent
    {
        private LoginEventType _eventType;

        public LoginEvent(LoginEventType type)
        {
            _eventType = type;
        }

        public LoginEventType Type
        {
            get { return _eventType; }
        }
    }
}
