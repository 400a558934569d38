/*
 * Holds the dialog settings for one tutorial step and hands itself to a registered popup on
 * enable: the dialog popup when ShowAlfred is set, otherwise the plain popup. On disable it hides
 * that same popup's dialog.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class TutorialComponent : MonoBehaviour
    {
        public bool ShowDialog = true;
        public TutorialDialogPosition DialogPosition = TutorialDialogPosition.MID;
        public string TitleLocalization;
        public string DescLocalization;
        public bool CustomPosition;
        public float PositionOverrideX;
        public float PositionOverrideY;
        public bool ShowAlfred;

        /// <summary>
        /// Remembered so OnDisable hides the popup that was initialized, even if ShowAlfred changes
        /// in between.
        /// </summary>
        private TutorialPopupComponent _popup;

        private void OnEnable()
        {
            if (ShowAlfred)
            {
                _popup = RegisterComponent.GetComponent<TutorialPopupComponent>("TutorialDialogPopup");
                _popup.Initialize(this);
            }
            else
            {
                _popup = RegisterComponent.GetComponent<TutorialPopupComponent>("TutorialPopup");
                _popup.Initialize(this);
            }
        }

        private void OnDisable()
        {
            _popup.HideDialog();
        }
    }
}
