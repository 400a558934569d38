namespace Lorrorio.Http
{
    /// <summary>
    /// How a request picks its HTTP layer. Every request here goes through System.Net.Http, the
    /// machine's native layer, whichever option is given.
    /// </summary>
    public enum NativeRequestOptions
    {
        ForceNative
    }
}
