/// <summary>
/// The look of a loot pack's slot in the loot list (LootPack.Visual): each slot style in the
/// scene names the value it shows. The values are those of the game data; the code names none.
/// </summary>
public enum LootPackVisual
{
}
