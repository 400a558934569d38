/// <summary>
/// Names of the PathologicalGames pools, as keys of PoolManager.Pools. Each value must match the
/// name of a SpawnPool in the scene or pool prefab exactly.
/// </summary>
public static class Pools
{
    public const string WorldUI = "WorldUI";
    public const string InGameUI = "InGameUI";
    public const string Prop = "Prop";
    public const string Tile = "Tile";
    public const string Music = "Music";
    public const string Store = "Store";
    public const string VFXAttack = "VFXAttack";
    public const string VFXHit = "VFXHit";
    public const string VFXGrid = "VFXGrid";
    public const string VFXSpecial = "VFXSpecial";
    public const string VFXExotic = "VFXExotic";
}
