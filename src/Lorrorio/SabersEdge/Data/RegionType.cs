/*
 * Lists the region kinds, which Region stores as the ints 0 to 3.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum RegionType
    {
        Caribbean = 0,
        City,
        Desert,
        Empire
    }
}
