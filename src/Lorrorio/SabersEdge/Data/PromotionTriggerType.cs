/*
 * Trigger kinds used by PromotionTrigger.Test, sent as int32, so the values must stay fixed.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum PromotionTriggerType
    {
        Rank = 0,
        UnlockCharacter,
        SoftCurrencyPurchased,
        HardCurrencyPurchased,
        MoneySpent
    }
}
