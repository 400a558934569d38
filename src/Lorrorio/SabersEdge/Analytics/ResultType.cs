namespace Lorrorio.SabersEdge.Analytics
{
    /// <summary>
    /// How a tracked action ended (a forge is either done or cancelled); its name is the value sent
    /// to analytics.
    /// </summary>
    public enum ResultType
    {
        Success,
        Cancelled,
    }
}
