/*
 * Keeps one persistent object that waits until a save-game service is registered, then listens for
 * save results and, on a failed save, opens a retry popup whose center button starts a new save.
 * The subscription is removed when the object is destroyed.
 */
using UnityEngine;
using System.Collections;
using Lorrorio.SabersEdge.Services;

public class HttpErrorHandler : MonoBehaviour {
    private UIPopup _popup;

    private void Awake() {
        // The copy whose Awake finds another handler already present destroys itself, so only the
        // first survives scene loads.
        if (FindObjectsOfType(typeof(HttpErrorHandler)).Length > 1) {
            Destroy(gameObject);
        }
        else {
            DontDestroyOnLoad(gameObject);
            new Lorrorio.Core.Task(WaitForSaveGameService(), true);
        }
    }

    private void OnDestroy() {
        if (ServiceLocator.Get<ISaveGameService>() != null) {
            ServiceLocator.Get<ISaveGameService>().OnGameSaved -= HandleOnHttpFailure;
        }
    }

    private IEnumerator WaitForSaveGameService() {
        while(ServiceLocator.Get<ISaveGameService>() == null) {
            // Polls once a second because the service may be registered after this object wakes.
            yield return new WaitForSeconds(1);
        }
        ServiceLocator.Get<ISaveGameService>().OnGameSaved += HandleOnHttpFailure;
    }

    private void HandleOnHttpFailure(SaveGameResult result) {
        if (result == SaveGameResult.Failure) {
            _popup = RegisterComponent.GetComponent<UIPopup>("Popup");
            if (_popup != null) {
                _popup.CenterButtonClicked += OnRetry;
                _popup.Open(PopupMessage.NetworkErrorTitle, PopupMessage.NetworkErrorDesc, PopupMessage.ButtonRetry, true);
            }
        }
    }

    private void OnRetry() {
        _popup.CenterButtonClicked -= OnRetry;
        ServiceLocator.Get<ISaveGameService>().Save();
    }
}
