/*
 * Quest categories, sent as int32; a Quest with no type set writes None (0).
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum QuestType
    {
        None = 0,
        Main,
        Side,
        Daily,
        Random,
        Multiplayer,
        MultiplayerDuel
    }
}
