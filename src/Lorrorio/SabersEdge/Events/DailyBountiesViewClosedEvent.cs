/*
 * An empty marker class that holds no fields, so its type alone carries meaning.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class DailyBountiesViewClosedEvent
    {
        public DailyBountiesViewClosedEvent()
        {
        }
    }
}
