/*
 * Lists popup visual kinds; Empty is zero, so it is the enum's default value.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum PopupVisualType
    {
        Empty = 0,
        Character,
        Gears,
        Ascend
    }
}
