using UnityEngine;

namespace Lorrorio.Http
{
    /// <summary>
    /// Identifiers of this device and install.
    /// </summary>
    public static class SystemInfoConfig
    {
        private const string GeneratedIdKey = "GeneratedId";

        /// <summary>
        /// The device's own unique id.
        /// </summary>
        public static string UniqueUserId
        {
            get { return SystemInfo.deviceUniqueIdentifier; }
        }

        /// <summary>
        /// The identifier the server generated for this install, kept in PlayerPrefs; empty when
        /// none was stored.
        /// </summary>
        public static string ReadGeneratedId()
        {
            return PlayerPrefs.GetString(GeneratedIdKey, string.Empty);
        }

        public static void WriteGeneratedId(string id)
        {
            PlayerPrefs.SetString(GeneratedIdKey, id);
            PlayerPrefs.Save();
        }
    }
}
