/*
 * Two sides, Left with value 0 and Right with value 1.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum DialogueSide
    {
        Left = 0,
        Right
    }
}
