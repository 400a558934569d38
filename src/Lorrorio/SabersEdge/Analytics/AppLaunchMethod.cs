namespace Lorrorio.SabersEdge.Analytics
{
    /// <summary>
    /// How the player started the application, reported with the session start.
    /// </summary>
    public enum AppLaunchMethod
    {
        Icon
    }
}
