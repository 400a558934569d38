namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// One stat of a CombatStats as it is shown.
    /// </summary>
    public class DisplayStatsValue
    {
        public StatsType StatsType { get; set; }

        public int Value { get; set; }
    }
}
