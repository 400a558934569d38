/*
 * Three stages, Start 0, Battle 1 and End 2, in order.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum DialogueType
    {
        Start = 0,
        Battle,
        End
    }
}
