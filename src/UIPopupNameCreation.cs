/*
 * Runs a nickname popup. Each frame, Update validates the input and enables the button only for a
 * name of 4 to 16 allowed characters that the server has not just rejected. Clicking sends the
 * name to the multiplayer service with the screen blocked. Success and status 429 close the popup
 * and raise DoneEvent, and other replies show a localized error. errorName links the two paths,
 * and _isWaiting pauses validation while a request is pending.
 */
using UnityEngine;
using System.Text.RegularExpressions;

using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Services;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Multiplayer;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

public class UIPopupNameCreationDoneEvent : UnityEngine.Events.UnityEvent
{

}

public class UIPopupNameCreation : MonoBehaviour
{
    [SerializeField]
    GameObject _root;

    [SerializeField]
    UIButton _button;

    [SerializeField]
    UIInput _nameInput;

    [SerializeField]
    UILabel _labelError;

    [SerializeField]
    UIFullScreenInputComponent _blocker;

    [SerializeField]
    UIWaitingResponseComponent _waitingResponse;

    /// <summary>
    /// Holds the last name that caused an error; Update keeps the button disabled until the input
    /// differs from it, e.g. after a 409 for "Saber" the button stays off until the text changes.
    /// </summary>
    string errorName;

    private bool _isWaiting;

    UIPopupNameCreationDoneEvent _doneEvent = new UIPopupNameCreationDoneEvent();

    public UIPopupNameCreationDoneEvent DoneEvent { get {return _doneEvent; } }

    public void Open()
    {
        _root.SetActive(true);
        _labelError.gameObject.SetActive(false);
    }

    public void Close()
    {
        _root.SetActive(false);
        Messenger.Default.Send(new NameCreationPopupClosedEvent());
    }

    void Update()
    {
        // Skipping validation while a request is pending keeps the button disabled until the reply
        // arrives.
        if (_isWaiting)
        {
            return;
        }
        var name = _nameInput.value;
        if (string.IsNullOrEmpty(name))
        {
            _labelError.gameObject.SetActive(false);
            _button.isEnabled = false;
        }
        else
        {
            // Length and character rules are checked before errorName, so they re-show their error
            // every frame; an empty field hides the error instead.
            if (name.Length < 4 || name.Length > 16)
            {
                DisplayError("UI_Username_Error_Length");
            }
            else if (ContainSpecialCharacter(name))
            {
                DisplayError("UI_Username_Error_SpecialCharacters");
            }
            else if (errorName != name)
            {
                _labelError.gameObject.SetActive(false);
                _button.isEnabled = true;
            }
        }
    }

    private bool ContainSpecialCharacter(string nameValue)
    {
        // Accepts only ASCII letters, digits, underscore and the Latin-1 range À to ÿ; anything
        // else, including spaces, makes this return true.
        var regex = new Regex(@"^[A-Za-zÀ-ÿ0-9_]+$");
        return (!regex.IsMatch(nameValue));
    }

    public void OnSelectNameClicked()
    {
        // The name is captured now so the callback stores exactly what was sent.
        var nameInput = _nameInput.value;
        SetBlockerEnabled(true);
        ServiceLocator.Get<IMultiplayerService>().SetNickname(nameInput, (multiplayerServiceResult, serverProfile, statusCode) =>
        {
            // Unblocking first lets Update's validation resume and decide the button state again.
            SetBlockerEnabled(false);
            // Status 429 also closes the popup and raises the done event, but the nickname is only
            // stored locally on Success.
            if (multiplayerServiceResult == MultiplayerServiceResult.Success || statusCode == 429)
            {
                if (multiplayerServiceResult == MultiplayerServiceResult.Success)
                {
                    DataManager.Instance.CurrentPlayer.SetNickName(nameInput);
                }

                Close();
                _doneEvent.Invoke();
            }
            else
            {
                if (statusCode == 409)
                {
                    DisplayError("UI_Username_Error_Unique");
                }
                else if (statusCode == 422)
                {
                    DisplayError("UI_Username_Error_Obscene");
                }
                else if (statusCode == 406)
                {
                    DisplayError("UI_Username_Error_SpecialCharacters");
                }
                else
                {
                    DisplayError("UI_Username_Error_Default");
                }
            }
        });
    }

    private void DisplayError(string errorLoc)
    {
        _labelError.gameObject.SetActive(true);
        _labelError.text = Localization.GetString(errorLoc);
        _button.isEnabled = false;
        errorName = _nameInput.value;
    }

    private void SetBlockerEnabled(bool enabled)
    {
        _isWaiting = enabled;
        _blocker.gameObject.SetActive(enabled);
        _waitingResponse.EnableWaiting(enabled);
        if (enabled)
        {
            _button.isEnabled = false;
        }
    }
}
