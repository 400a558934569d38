namespace Lorrorio.Facebook
{
    /// <summary>
    /// Facebook permission names, as given to login.
    /// </summary>
    public static class FBPermissions
    {
        public const string email = "email";
    }
}
