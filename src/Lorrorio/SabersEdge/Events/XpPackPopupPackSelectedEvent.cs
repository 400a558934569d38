/*
 * Holds no data, so only the type itself tells listeners anything.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class XpPackPopupPackSelectedEvent 
    {
        public XpPackPopupPackSelectedEvent()
        {
        }
    }
}
