// Stand-in for the Facebook Unity SDK's FB: no Facebook session exists on this machine, so nobody is logged in.
public static class FB
{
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
}
