/// <summary>
/// Keys of the values the game keeps in PlayerPrefs between sessions.
/// </summary>
public static class PlayerPrefKeys
{
    /// <summary>
    /// Platform name (Platform.ToString()) of the last successful login.
    /// </summary>
    public const string CurrentConnectionPlatform = "CurrentConnectionPlatform";

    /// <summary>
    /// Whether the player is signed in to Google Play Games.
    /// </summary>
    public const string GooglePlayLoggedStatus = "GooglePlayLoggedStatus";

    /// <summary>
    /// First-download tracking stage: 0 nothing sent, 1 download started, 2 download done.
    /// </summary>
    public const string DownloadTracking = "DownloadTracking";

    /// <summary>
    /// Present once the opening story has been shown.
    /// </summary>
    public const string StoryPresented = "StoryPresented";
}
