/*
 * Holds the PlayerItem from the Data namespace passed to its constructor and exposes it through a
 * get-only property; the argument is stored without any check, null included.
 */
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Events
{
    public class OnPlayerProfileReceivedEvent
    {
        private PlayerItem _playerItem;

        public OnPlayerProfileReceivedEvent(PlayerItem playerItem) 
        {
            _playerItem = playerItem;
        }

        public PlayerItem PlayerItem 
        { 
            get 
            { 
                return _playerItem;
            }
        }
    }
}
