using System.Collections.Generic;

namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// A leaderboard of the early multiplayer model: the rows around the player and the top ten.
    /// </summary>
    public class Leaderboard
    {
        public List<PlayerRanking> SelfPlayerRanking { get; set; }

        public List<PlayerRanking> Top10PlayerRanking { get; set; }
    }
}
