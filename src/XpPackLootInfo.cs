using Lorrorio.SabersEdge.Data;

/// <summary>
/// Looted XP packs: a quantity of one pack.
/// </summary>
public class XpPackLootInfo : LootInfo
{
    public XpPackLootInfo(XpPack xpPack, int quantity)
    {
        XpPack = xpPack;
        Quantity = quantity;
    }

    public override LootInfoType LootInfoType
    {
        get { return LootInfoType.XpPack; }
    }

    public XpPack XpPack { get; private set; }

    public int Quantity { get; private set; }
}
