/*
 * An empty class with no fields or logic, usable only as a type marker.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class XpPackPopupOpenedEvent 
    {
        public XpPackPopupOpenedEvent()
        {
        }
    }
}
