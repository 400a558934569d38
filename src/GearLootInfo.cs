using Lorrorio.SabersEdge.Data;

/// <summary>
/// A looted piece of gear.
/// </summary>
public class GearLootInfo : LootInfo
{
    public GearLootInfo(Gear gear)
    {
        Gear = gear;
    }

    public override LootInfoType LootInfoType
    {
        get { return LootInfoType.Gear; }
    }

    public Gear Gear { get; private set; }
}
