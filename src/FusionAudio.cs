/*
 * Holds fixed string names for fusion audio: one bus name and five sound names, for material
 * added, button, smoke clear, completion and lava loop.
 */
using UnityEngine;

public static class FusionAudio
{
    public static readonly string BusLava = "FUSION_LAVA";

    public static readonly string SFX_MaterialAdded = "Fusion_Material_Added";
    public static readonly string SFX_BtnPressed = "Fusion_Button";
    public static readonly string SFX_FX_Clear_Smoke = "Fusion_FX_Clear_Smoke";
    public static readonly string SFX_Completed = "Fusion_Completed";
    public static readonly string SFX_Lava = "Fusion_Lava_Loop";
}
