namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Positive (also read as Beneficial) for a buff that helps its holder, Negative for one that harms.
    /// </summary>
    public enum BuffConnotation
    {
        Positive = 0,
        Negative,
        Beneficial = Positive
    }
}
