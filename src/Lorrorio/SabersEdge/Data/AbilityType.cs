namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// Kind of action a tile gives.
    /// </summary>
    public enum AbilityType
    {
        None = 0,
        AttackMelee,
        AttackRanged,
        Special,
        Faction,
        Move,
        NONE = None
    }
}
