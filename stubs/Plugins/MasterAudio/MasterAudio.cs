// Stand-in for Dark Tonic's Master Audio: the audio manager object of the scene. It holds the mute settings
// and plays nothing.
using UnityEngine;

public class MasterAudio : MonoBehaviour
{
    private static MasterAudio _instance;

    /// <summary>The MasterAudio object of the scene, or null when there is none.</summary>
    public static MasterAudio Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MasterAudio>();
            }
            return _instance;
        }
    }

    public static bool MixerMuted { get; set; }

    public static bool PlaylistsMuted { get; set; }

    public static void StopBus(string busName)
    {
    }

    public static void PlaySoundAndForget(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
    {
    }

    public static void PlaySound3DAtTransformAndForget(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
    {
    }
}
