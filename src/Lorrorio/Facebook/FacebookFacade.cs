using System;
using Lorrorio.GST;

namespace Lorrorio.Facebook
{
    /// <summary>
    /// Brings up the Facebook SDK and logs the player in with the permissions asked for.
    /// </summary>
    public static class FacebookFacade
    {
        /// <summary>
        /// Initializes the SDK if needed, then logs in. The callback gets Success once logged in,
        /// UserCancelled when the player backed out of the login, Failure otherwise, with the SDK's
        /// error text.
        /// </summary>
        public static void Initialize(string permissions, Action<ResultStatus, string> onComplete)
        {
            if (FB.IsInitialized)
            {
                Login(permissions, onComplete);
            }
            else
            {
                FB.Init(() => Login(permissions, onComplete));
            }
        }

        private static void Login(string permissions, Action<ResultStatus, string> onComplete)
        {
            FB.Login(permissions, result =>
            {
                if (FB.IsLoggedIn)
                {
                    onComplete(ResultStatus.Success, null);
                }
                else if (string.IsNullOrEmpty(result.Error))
                {
                    // No error and no session: the player closed the login.
                    onComplete(ResultStatus.UserCancelled, null);
                }
                else
                {
                    onComplete(ResultStatus.Failure, result.Error);
                }
            });
        }
    }
}
