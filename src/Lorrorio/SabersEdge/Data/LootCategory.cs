/*
 * Categories for a loot pack, written on the wire as integers 0 to 3.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum LootCategory
    {
        Standard = 0,
        Premium,
        Reward,
        Multiplayer
    }
}
