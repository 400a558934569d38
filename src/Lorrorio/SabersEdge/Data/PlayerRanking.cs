namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// One row of a Leaderboard.
    /// </summary>
    public class PlayerRanking : IComponent
    {
        public string Id { get; set; }

        public string PlayerName { get; set; }

        public int Rank { get; set; }

        public int VictoryPoints { get; set; }
    }
}
