/*
 * On enable, moves both registered tutorial popups, the plain one and the dialog one, to the layer
 * named _layerName; if either popup is missing, neither changes layer.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class SwitchTutorialPopupLayer : MonoBehaviour
    {
        [SerializeField]
        private string _layerName;

        private void OnEnable()
        {
            var popup = RegisterComponent.GetComponent<TutorialPopupComponent>("TutorialPopup");
            var dialogPopup = RegisterComponent.GetComponent<TutorialPopupComponent>("TutorialDialogPopup");
            if (popup != null && dialogPopup != null)
            {
                popup.gameObject.layer = LayerMask.NameToLayer(_layerName);
                dialogPopup.gameObject.layer = LayerMask.NameToLayer(_layerName);
            }
        }
    }
}
