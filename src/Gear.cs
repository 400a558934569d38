using Lorrorio.SabersEdge.Data;

/// <summary>
/// Gear as the game shows and uses it: a weapon type at a rarity, and how many the player holds.
/// Built from a GearItem of the inventory, or on its own for gear the player does not own yet.
/// </summary>
public class Gear : IServerSyncable
{
    private ServerItem _serverItem;

    public Gear(WeaponType weaponType, RarityLevel rarityLevel, int quantity)
    {
        WeaponType = weaponType;
        RarityLevel = rarityLevel;
        Quantity = quantity;
    }

    public WeaponType WeaponType { get; private set; }

    public RarityLevel RarityLevel { get; private set; }

    public int Quantity { get; set; }

    /// <summary>
    /// The localization key of this gear's name: the one of its weapon type's visual at its rarity.
    /// </summary>
    public string GearNameLoc
    {
        get { return WeaponType.GetGearVisual(RarityLevel).Localization.Name; }
    }

    /// <summary>
    /// The sprite of this gear's 2D icon: the one of its weapon type's visual at its rarity.
    /// </summary>
    public string IconNameModel2D
    {
        get { return WeaponType.GetGearVisual(RarityLevel).Icon; }
    }

    ServerItem IServerSyncable.ServerItem
    {
        get { return _serverItem; }
        set { _serverItem = value; }
    }

    public string GetLocalizedRarity()
    {
        return GetLocalizedRarity(RarityLevel);
    }

    /// <summary>
    /// The rarity's name in the game's language, from the "UI_Rarity_&lt;name&gt;_loc" key.
    /// </summary>
    public static string GetLocalizedRarity(RarityLevel rarityLevel)
    {
        return Lorrorio.Localization.Localization.GetString("UI_Rarity_" + rarityLevel.ToString() + "_loc");
    }

    /// <summary>
    /// Same weapon type (by id) at the same rarity, whatever the quantities.
    /// </summary>
    public bool IsSameGearType(Gear other)
    {
        return other != null
            && RarityLevel == other.RarityLevel
            && WeaponType != null && other.WeaponType != null
            && WeaponType.Id == other.WeaponType.Id;
    }
}
