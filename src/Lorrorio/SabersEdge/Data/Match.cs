namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// An opponent of the early multiplayer model (MockMultiplayerService).
    /// </summary>
    public class Match
    {
        public string PlayerId { get; set; }

        public string PlayerName { get; set; }

        public int ReputationLevel { get; set; }
    }
}
