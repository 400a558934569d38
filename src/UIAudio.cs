/*
 * Names of UI sound effects and of a progress bus, kept as static readonly strings so callers
 * reference the fields rather than repeating the literals.
 */
using UnityEngine;
using Lorrorio.Core;

public static class UIAudio
{
    public static readonly string BusProgress = "PROGRESS";
    public static readonly string SFX_Slide_Down = "Slide_Down";
    public static readonly string SFX_Slide_Up = "Slide_Up";
    public static readonly string SFX_Progress = "Progress";
    
    public static readonly string CONFIRM = "Confirm";
    public static readonly string SELECT = "Select";
    public static readonly string CANCEL = "Cancel";
    public static readonly string TAP = "Tap";
    public static readonly string BACK = "Back";
    public static readonly string UNLOCK_QUEST = "Unlock_Quest";
}
