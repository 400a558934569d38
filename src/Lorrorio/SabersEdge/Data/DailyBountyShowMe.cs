/*
 * Targets a DailyBountyData can point to, stored as I32: None is 0, then Crew 1 up to
 * MultiplayerMenu 7.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum DailyBountyShowMe
    {
        None = 0,
        Crew,
        Gacha,
        MainQuestMenu,
        SideQuestMenu,
        DailyQuestMenu,
        RandomQuestMenu,
        MultiplayerMenu
    }
}
