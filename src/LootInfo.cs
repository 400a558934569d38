/// <summary>
/// One card of an opened loot pack; LootInfoType tells which subclass it is.
/// </summary>
public abstract class LootInfo
{
    public abstract LootInfoType LootInfoType { get; }
}
