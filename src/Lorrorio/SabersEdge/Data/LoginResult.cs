namespace Lorrorio.SabersEdge.Data
{
    /// <summary>
    /// How a login (guest or Facebook) or an account reset ended.
    /// </summary>
    public enum LoginResult
    {
        Success,
        Failure
    }
}
