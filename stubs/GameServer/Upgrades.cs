// Stand-in for the game's server (not the maker's code): the store's upgrade transactions.
using System.Net;

namespace GameServer
{
    public static class Upgrades
    {
        public static object Answer(string key, Account account, HttpListenerContext context, GameRules rules)
        {
            throw new Refusal(404, "no such path");
        }
    }
}
