// Part of the stand-in for the Unity engine (UnityEngine.dll): Application (platform, paths, scene loading, quit, the log callback) and AsyncOperation.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum SystemLanguage
    {
        Chinese = 6, English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Korean = 23, Portuguese = 28,
        Russian = 30, Spanish = 34, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
    }

    /// <summary>
    /// The running application: an Android player. dataPath is "Assets" relative to the working directory (the repo
    /// root plays the Unity project's root); persistentDataPath is the folder named by the environment variable
    /// UNITY_PERSISTENT_DATA_PATH, else a folder under the user's local application data.
    /// </summary>
    public static class Application
    {
        public const string PersistentDataPathVariable = "UNITY_PERSISTENT_DATA_PATH";

        internal static bool _quitCalled;

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Raised by each Debug.Log* line (and each exception logged) with its text, stack trace and type.</summary>
        public static event LogCallback logMessageReceived;

        internal static void RaiseLogMessage(string condition, string stackTrace, LogType type)
        {
            LogCallback callback = logMessageReceived;
            if (callback != null)
            {
                callback(condition, stackTrace, type);
            }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        /// <summary>The package name: Unity's default, as no player settings are shipped.</summary>
        public static string bundleIdentifier
        {
            get { return "com.Company.ProductName"; }
        }

        public static string dataPath
        {
            get { return "Assets"; }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(dataPath, "StreamingAssets"); }
        }

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(PersistentDataPathVariable);
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                // The machine's culture; the invariant culture counts as English.
                CultureInfo culture = CultureInfo.CurrentCulture;
                if (culture.Equals(CultureInfo.InvariantCulture))
                {
                    return SystemLanguage.English;
                }
                string english = new CultureInfo(culture.TwoLetterISOLanguageName).EnglishName.Split(' ')[0];
                SystemLanguage language;
                return Enum.TryParse(english, out language) ? language : SystemLanguage.Unknown;
            }
        }

        public static NetworkReachability internetReachability { get; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>Opens a URL: there is no browser here, so it is only logged.</summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }

        /// <summary>Ends the frame loop at the end of the current frame (OnApplicationQuit is sent, PlayerPrefs saved).</summary>
        public static void Quit()
        {
            _quitCalled = true;
        }

        /// <summary>Loads a scene at the end of the frame: every root object not kept by DontDestroyOnLoad is destroyed, then the host's SceneLoader creates the scene's roots.</summary>
        public static void LoadLevel(string name)
        {
            EngineHost.RequestLoad(name, false);
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return EngineHost.RequestLoad(name, false);
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string name)
        {
            return EngineHost.RequestLoad(name, true);
        }

        /// <summary>Every scene is in the build when the host gives scenes (a SceneLoader is set).</summary>
        public static bool CanStreamedLevelBeLoaded(string levelName)
        {
            return EngineHost.SceneLoader != null;
        }

        internal static void Reset()
        {
            _quitCalled = false;
            loadedLevelName = "";
        }
    }

    /// <summary>An operation finishing over frames (scene loads, asset bundle loads): isDone.</summary>
    public class AsyncOperation : YieldInstruction
    {
        private bool _isDone;

        public bool isDone
        {
            get { return _isDone; }
        }

        internal void Complete()
        {
            _isDone = true;
        }
    }
}
