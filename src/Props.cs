/// <summary>
/// Names of the prop and effect prefabs spawned from the pools (weapons held by the characters
/// during special actions, thrown objects and combo effects). Each value must match the prefab
/// name in its pool exactly.
/// </summary>
public static class Props
{
    #region Weapons and thrown props
    public const string Axe_prefab = "Axe_prefab";
    public const string Barrel_prefab = "Barrel_prefab";
    public const string Bellows_prefab = "Bellows_prefab";
    public const string Bottle_prefab = "Bottle_prefab";
    public const string Bullet_prefab = "Bullet_prefab";
    public const string Cannon_prefab = "Cannon_prefab";
    public const string Dart_Pistols_prefab = "Dart_Pistols_prefab";
    public const string Dart_prefab = "Dart_prefab";
    public const string Defense_prefab = "Defense_prefab";
    public const string Flag_prefab = "Flag_prefab";
    public const string Gear_Prefab = "Gear_Prefab";
    public const string Grape_Shot_prefab = "Grape_Shot_prefab";
    public const string Grenade_prefab = "Grenade_prefab";
    public const string Knife_prefab = "Knife_prefab";
    public const string LifeDrain_prefab = "LifeDrain_prefab";
    public const string Mace_prefab = "Mace_prefab";
    public const string Remote_prefab = "Remote_prefab";
    #endregion

    #region Combo effects
    public const string Combo_Character_FX_Start = "Combo_Character_FX_Start";
    public const string Combo_Character_FX_Continuous = "Combo_Character_FX_Continuous";
    public const string Combo_Character_FX_Death = "Combo_Character_FX_Death";
    public const string Combo_Character_FX_Sparkle = "Combo_Character_FX_Sparkle";
    public const string Combo_Character_FX_SparkleActivation = "Combo_Character_FX_SparkleActivation";
    #endregion
}
