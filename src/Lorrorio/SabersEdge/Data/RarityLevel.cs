namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Common is 0 and each rarity above it follows in order; the code indexes arrays by it. NONE (no rarity) is -1.
    /// </summary>
    public enum RarityLevel
    {
        NONE = -1,
        Common = 0,
        Uncommon,
        Rare,
        Epic,
        Legendary,
        Unique
    }
}
