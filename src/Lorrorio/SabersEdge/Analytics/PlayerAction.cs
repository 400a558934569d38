namespace Lorrorio.SabersEdge.Analytics
{
    /// <summary>
    /// What the player did with a popup or message; its name is the value sent to analytics.
    /// </summary>
    public enum PlayerAction
    {
        Accepted,
        Declined,
        Dismiss,
        Delete,
    }
}
