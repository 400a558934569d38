namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// One stat ready for display: its type and the value CombatStats.GetStatDisplayFormated gives for it.
    /// </summary>
    public class DisplayStatsValue
    {
        public StatsType StatsType { get; set; }

        public int Value { get; set; }
    }
}
