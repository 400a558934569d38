// Stand-in for the game's server (not the maker's code): an answer other than 200, thrown by a
// route and sent back with its status and no body.
using System;

namespace GameServer
{
    public class Refusal : Exception
    {
        public Refusal(int status, string reason) : base(reason)
        {
            Status = status;
        }

        public int Status { get; private set; }
    }
}
