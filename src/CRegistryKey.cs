/// <summary>
/// Ids under which objects register themselves with RegisterComponent; the same strings are also
/// written literally in some callers.
/// </summary>
public static class CRegistryKey
{
    public const string GameplayManager = "GameplayManager";
    public const string WorldData = "WorldData";
    public const string WorldOverviewMenu = "WorldOverviewMenu";
    public const string MessageBox = "MessageBox";
    public const string CameoHolder = "CameoHolder";
    public const string MasterAudio = "MasterAudio";
    public const string AudioParent = "AudioParent";
}
