/*
 * Carries no payload; an instance only signals by its type, nothing more.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class XpUpgradePurchasedEvent
    {
        public XpUpgradePurchasedEvent()
        {
        }
    }
}
