using System;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

namespace Lorrorio.SabersEdge
{
    /// <summary>
    /// Logs the player in (as a guest or with Facebook) and, once the title is done, takes them
    /// into the game.
    /// </summary>
    public interface ILoginController
    {
        void LoginAsGuest(Action<LoginResult> onComplete);

        void LoginWithFacebook(Action<LoginResult> onComplete);

        void ResetAccount(Action<LoginResult> onComplete);

        /// <summary>
        /// Goes to the world, or into the pending tutorial encounter.
        /// </summary>
        void LoadGame();
    }
}
