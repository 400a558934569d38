/*
 * Carries a hold flag set at construction. The crew and bounties subclasses add no data, so
 * subscribers tell them apart only by type.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class OnHoldNotifierEvent
    {
        private bool _hold;

        public OnHoldNotifierEvent(bool hold)
        {
            _hold = hold;
        }

        public bool Hold
        {
            get { return _hold; }
        }
    }

    public class OnHoldCrewNotifierEvent : OnHoldNotifierEvent
    {
        public OnHoldCrewNotifierEvent(bool hold) : base(hold) { }
    }

    public class OnHoldBountiesNotifierEvent : OnHoldNotifierEvent
    {
        public OnHoldBountiesNotifierEvent(bool hold) : base(hold) { }
    }
}
