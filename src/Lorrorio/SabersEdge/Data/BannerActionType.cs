/*
 * Actions a banner can trigger, numbered in order from zero.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum BannerActionType
    {
        OpenStore = 0,
        OpenGacha,
        OpenCrew,
        OpenBounties,
        OpenMessages,
        OpenMultiplayer,
        OpenWorldSelector,
        OpenPrefightMain,
        OpenPrefightSide,
        OpenPrefightDaily
    }
}
