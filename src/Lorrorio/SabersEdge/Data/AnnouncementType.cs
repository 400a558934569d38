/*
 * Kinds of announcement, numbered in order from zero.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum AnnouncementType
    {
        SideQuest = 0,
        DailyType,
        MultiplayerEvent,
        CharacterPromotion,
        IAPPromotion,
        Facebook
    }
}
