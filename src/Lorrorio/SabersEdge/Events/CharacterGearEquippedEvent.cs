/*
 * Carries one int count set in the constructor; the private setter keeps it fixed.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class CharacterGearEquippedEvent
    {
        public CharacterGearEquippedEvent(int count)
        {
            Count = count;
        }

        public int Count { get; private set; }
    }
}
