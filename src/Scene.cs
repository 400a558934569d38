/// <summary>
/// Names of the scenes the code loads by name (Application.LoadLevel, SceneLoader.LoadAdditive).
/// Each value must match the scene file name exactly.
/// </summary>
public static class Scene
{
    public const string LoginScene = "LoginScene";
    public const string WorldGameScene = "WorldGameScene";
    public const string WorldLoaderScene = "WorldLoaderScene";
    public const string MainGameScene = "MainGameScene";
    public const string AudioScene = "AudioScene";
    public const string GatchaIntroScene = "GatchaIntroScene";
    public const string GatchaScene = "GatchaScene";
}
