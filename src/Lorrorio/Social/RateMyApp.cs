using Lorrorio.Unity.BuildTools;
using UnityEngine;

namespace Lorrorio.Social
{
    /// <summary>
    /// Sends the player to the game's page in the store the build is for, where it can be rated
    /// (or updated).
    /// </summary>
    public static class RateMyApp
    {
        public static void ShowUI()
        {
            switch (BuildInfo.AppStoreId)
            {
                case StoreId.GooglePlay:
                    Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
                    break;
                case StoreId.Amazon:
                    Application.OpenURL("amzn://apps/android?p=" + Application.bundleIdentifier);
                    break;
            }
        }
    }
}
