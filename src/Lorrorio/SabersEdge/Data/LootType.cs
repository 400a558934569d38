/*
 * Kinds of loot a table weighs; GEAR is a second name for Gear (0).
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum LootType
    {
        Gear = 0,
        Weapon,
        CharacterShards,
        GEAR = Gear
    }
}
