using Lorrorio.SabersEdge.Data;

/// <summary>
/// Looted currency: an amount of one currency, shown with that currency's visual.
/// </summary>
public class CurrencyLootInfo : LootInfo
{
    public CurrencyLootInfo(CurrencyVisual currencyVisual, int quantity)
    {
        CurrencyVisual = currencyVisual;
        Quantity = quantity;
    }

    public override LootInfoType LootInfoType
    {
        get { return LootInfoType.Currency; }
    }

    public CurrencyVisual CurrencyVisual { get; private set; }

    public int Quantity { get; private set; }
}
