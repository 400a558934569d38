/*
 * Boot step that asks for the user's messages and passes them to the message box controller on
 * success. Run waits until the step is done. On failure, an error popup is shown with a retry.
 * Once that popup has been shown, the retry only marks the step done, so boot goes on without
 * messages.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.MessageBox;

public class RetreiveMessagesBootStep : BaseBootStep
{
    private MessageBoxController _messageBoxController;
    private bool _done;
    private bool _popupShown;

    public override IEnumerator Run()
    {
        _messageBoxController = RegisterComponent.GetComponent<MessageBoxContext>(CRegistryKey.MessageBox).MessageBoxController;

        RetrieveMessages();

        while (!_done)
        {
            yield return null;
        }
    }

    private void RetrieveMessages()
    {
        if (!_popupShown)
        {
            ((IMessageBoxController)_messageBoxController).MessageService.GetUserMessages(OnMessagesReceived);
        }
        else
        {
            _done = true;
        }
    }

    private void OnMessagesReceived(ServiceResult result, IEnumerable<Message> messages)
    {
        if (result == ServiceResult.Success)
        {
            _messageBoxController.OnMessagesReceived(result, messages);
            _done = true;
        }
        else
        {
            ShowGameServicesError();
        }
    }

    private void ShowGameServicesError()
    {
        ConnectionPopupHandler.ShowGameServicesError(
            () => RetrieveMessages(),
            ConnectionPopupHandler.MessagesErrorCode,
            true
        );

        // Set after the popup opens, so the retry callback ends the step instead of requesting
        // again.
        _popupShown = true;
    }
}
