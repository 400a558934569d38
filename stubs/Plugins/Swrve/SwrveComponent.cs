// Stand-in for the Swrve Unity SDK's SwrveComponent: the scene object holding the Swrve SDK and its config.
// Nothing is sent off this machine.
using Swrve;
using UnityEngine;

public class SwrveComponent : MonoBehaviour
{
    private static SwrveComponent _instance;

    public SwrveSDK SDK = new SwrveSDK();
    public SwrveConfig Config = new SwrveConfig();

    /// <summary>The SwrveComponent of the scene; one is made when there is none.</summary>
    public static SwrveComponent Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SwrveComponent>();
                if (_instance == null)
                {
                    GameObject go = new GameObject("SwrveComponent");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<SwrveComponent>();
                }
            }
            return _instance;
        }
    }

    /// <summary>Starts the SDK for the user of the config; no server is contacted.</summary>
    public void Init(int appId, string apiKey)
    {
        SDK.UserId = Config.UserId;
    }
}
