using UnityEngine;

namespace Lorrorio.Unity.Debugger
{
    /// <summary>
    /// The debug UI's command runner (the static methods marked CommandLine in the game's code).
    /// Nothing types a command in this build.
    /// </summary>
    public class Debugger : MonoBehaviour
    {
    }
}
