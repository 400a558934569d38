// Stand-in for the Facebook Unity SDK's FB: Facebook is not reachable from this machine. Init succeeds
// locally; login answers not logged in, with an error.
public static class FB
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate(FBResult result);

    private static bool _initialized;

    public static bool IsInitialized
    {
        get { return _initialized; }
    }

    public static bool IsLoggedIn
    {
        get { return false; }
    }

    public static string UserId
    {
        get { return ""; }
    }

    public static string AccessToken
    {
        get { return ""; }
    }

    public static void Init(InitDelegate onInitComplete)
    {
        _initialized = true;
        if (onInitComplete != null)
        {
            onInitComplete();
        }
    }

    public static void Login(string scope, FacebookDelegate callback)
    {
        if (callback != null)
        {
            callback(new FBResult("Facebook is not reachable from this machine"));
        }
    }
}
