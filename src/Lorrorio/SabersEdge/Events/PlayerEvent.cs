/*
 * Same shape as the crew-updated event: a Player stored once by the constructor and returned by a
 * get-only property.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class PlayerEvent
    {
        private Player _player;

        public PlayerEvent(Player player) 
        {
            _player = player;
        }

        public Player Player 
        { 
            get 
            { 
                return _player;
            }
        }
    }
}
