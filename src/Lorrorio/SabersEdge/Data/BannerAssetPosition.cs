/*
 * Places for a banner asset; BannerAsset stores them as integers, so order matters.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum BannerAssetPosition
    {
        IconLeft = 0,
        IconRight,
        ArrowLeft,
        ArrowRight,
        CharacterLeft,
        CharacterRight,
        IconEncounterLeft,
        IconEncounterRight,
        IconGearLeft,
        IconGearRight,
        SaleTagLeft,
        SaleTagRight
    }
}
