/*
 * Carries one bool, Hold, set in the constructor and not settable from outside the class.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class HoldCharacterUnlockScreenEvent
    {
        public HoldCharacterUnlockScreenEvent(bool hold)
        {
            Hold = hold;
        }

        public bool Hold { get; private set; }
    }
}
