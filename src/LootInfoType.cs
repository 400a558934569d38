/// <summary>
/// What a loot pack card holds; tells which LootInfo subclass a LootInfo is.
/// </summary>
public enum LootInfoType
{
    Gear,
    CharacterShards,
    XpPack,
    Currency
}
