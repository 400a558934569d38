/*
 * Generic wrapper holding one value of type T, set in the constructor and exposed read-only
 * through Value.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class EventOneValue<T>
    {
        private T _value;

        public EventOneValue(T value) 
        {
            _value = value;
        }

        public T Value 
        { 
            get 
            { 
                return _value;
            }
        }
    }
}
