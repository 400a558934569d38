using UnityEngine;

/// <summary>
/// Marks the root of the fight's HUD, the object under the UI root that GridComponent creates on
/// the 2DUI layer to hold the fighters' in-game HUD widgets.
/// </summary>
public class InGameHudComponent : MonoBehaviour
{
}
