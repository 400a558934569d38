/*
 * When enabled, turns the saga map drag gestures on or off through the world utilities.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class EnableWorldCameraDrag : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        private void OnEnable()
        {
            WorldMap.WorldUtils.ToggleSagaMapGestures(_enable);
        }
    }
}
