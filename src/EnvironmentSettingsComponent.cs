using UnityEngine;

/// <summary>
/// Settings an environment scene gives the fight staged in it (registered "EnvironmentSettings"):
/// the camera intro clips and the lighting of the characters.
/// </summary>
public class EnvironmentSettingsComponent : MonoBehaviour
{
    /// <summary>
    /// Camera animations of the stage intro (played as clip0, clip1...).
    /// </summary>
    public AnimationClip[] StageIntroClips;

    /// <summary>
    /// BRDF lighting ramp applied to the characters' materials.
    /// </summary>
    public Texture BRDFLighting;

    /// <summary>
    /// Reflection cube map of the environment.
    /// </summary>
    public Texture EnvironmentCubeMap;
}
