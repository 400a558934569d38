/*
 * On enable, instantiates the name-creation popup prefab under the registered UI root and opens
 * it; when its done event fires, the listener is removed and the popup destroyed.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class MultiplayerChoseName : MonoBehaviour
    {
        [SerializeField]
        private UIPopupNameCreation _popupPrefab;

        private UIPopupNameCreation _popup;

        private void OnEnable()
        {
            _popup = Instantiate(_popupPrefab) as UIPopupNameCreation;
            _popup.transform.ReParent(RegisterComponent.GetGameObject("UIRoot"));
            _popup.DoneEvent.AddListener(OnDoneEvent);

            _popup.Open();
        }

        private void OnDoneEvent()
        {
            // Unhooks the listener before the popup object is destroyed immediately.
            _popup.DoneEvent.RemoveListener(OnDoneEvent);
            DestroyImmediate(_popup.gameObject);
        }
    }
}
