/*
 * An empty message type; its class alone is the information it carries.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class CharacterScreenCharacterSelectedEvent 
    {
        public CharacterScreenCharacterSelectedEvent() 
        {
        }
    }
}
