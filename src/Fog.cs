/*
 * Pushes ambient light and fog values from the inspector into Unity's global RenderSettings
 * whenever the component is enabled, also in edit mode.
 */
using UnityEngine;

[System.Serializable]
public class FogConfiguration
{
    public Color color = Color.gray;
    public FogMode mode = FogMode.ExponentialSquared;
    public float density = 0.01f;
    public float linearStart = 0.0f;
    public float linearEnd = 300.0f; 
}

[ExecuteInEditMode]
public class RenderSettingsConfiguration : MonoBehaviour
{
    public bool useFog = false;
    public Color ambientLight = Color.gray;
    public FogConfiguration fog = new FogConfiguration();

    void OnEnable()
    {
        Apply();
    }

    public void Apply()
    {
        RenderSettings.ambientLight = ambientLight;
        // Density applies to the exponential modes and the start and end distances to Linear; all
        // are written whatever mode is chosen.
        RenderSettings.fog = useFog;
        RenderSettings.fogColor = fog.color;
        RenderSettings.fogMode = fog.mode;
        RenderSettings.fogDensity = fog.density;
        RenderSettings.fogStartDistance = fog.linearStart;
        RenderSettings.fogEndDistance = fog.linearEnd;
    }
}
