namespace Lorrorio.GST
{
    /// <summary>
    /// Outcome of a call to a platform store.
    /// </summary>
    public enum ResultStatus
    {
        Success,
        Failure,
        UserCancelled
    }
}
