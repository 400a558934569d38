/*
 * Wraps a SceneEventType that is fixed at construction and exposed only through the read-only Type
 * property.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class SceneEvent
    {
        private SceneEventType _eventType;

        public SceneEvent( SceneEventType type )
        {
            _eventType = type;
        }

        public SceneEventType Type
        {
            get { return _eventType; }
        }
    }

}
