/*
 * A data-free message; its class is the only thing to match on.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class CharacterScreenWeaponClickedEvent 
    {
        public CharacterScreenWeaponClickedEvent() 
        {
        }
    }
}
