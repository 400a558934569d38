/*
 * Holds the Player passed to the constructor and returns it from a get-only Player property;
 * nothing here checks for null.
 */
namespace Lorrorio.SabersEdge.Events
{
    public class OnPlayerCrewUpdatedEvent
    {
        private Player _player;

        public OnPlayerCrewUpdatedEvent(Player player) 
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
