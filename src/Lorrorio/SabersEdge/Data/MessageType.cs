/*
 * Kinds of inbox message, numbered from zero in declaration order.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum MessageType
    {
        CustomerSupport = 0,
        Special,
        Subscription,
        Survey,
        MultiplayerParticipationReward
    }
}
