using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// The debug UI's buttons (one for each CommandButton in the game's code). Nothing draws or
    /// presses them in this build.
    /// </summary>
    public class GUIButtons : MonoBehaviour
    {
    }
}
