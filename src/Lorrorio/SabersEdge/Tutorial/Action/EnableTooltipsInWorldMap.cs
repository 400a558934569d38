/*
 * When enabled, sets the tooltip gesture recognizers on the registered pre-fight render camera and
 * on the object tagged UI_Camera to the configured state; both objects and their recognizers have
 * to exist when this runs.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class EnableTooltipsInWorldMap : MonoBehaviour
    {
        [SerializeField]
        private bool _enable;

        private void OnEnable()
        {
            RegisterComponent.GetComponent<TooltipGestureRecognizerComponent>("PreFightRenderCam").enabled = _enable;
            GameObject.FindGameObjectWithTag("UI_Camera").GetComponent<TooltipGestureRecognizerComponent>().enabled = _enable;
        }
    }
}
