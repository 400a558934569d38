// Part of the stand-in for the Unity engine (UnityEngine.dll): PlayerPrefs, kept in a file under Application.persistentDataPath.
namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static void Save()
        {
        }

        internal static void Reload()
        {
        }
    }
}
