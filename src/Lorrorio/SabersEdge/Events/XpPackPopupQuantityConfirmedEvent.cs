/*
 * A fieldless class whose single empty constructor is its only member.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class XpPackPopupQuantityConfirmedEvent
    {
        public XpPackPopupQuantityConfirmedEvent()
        {
        }
    }
}
