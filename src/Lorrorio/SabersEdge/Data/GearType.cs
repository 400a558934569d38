/*
 * Gear categories numbered from 0; GearSet looks up requirements by Melee and Range.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum GearType
    {
        Melee = 0,
        Range,
        Wearable
    }
}
