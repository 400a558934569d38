/*
 * Manages a faction popup that freezes the in-game grid while it is shown. Open activates the
 * object, blocks grid input, broadcasts an opened event, registers with the back-button handler
 * and turns off grid and stage tooltip gestures. Close reverses each of those steps. Start calls
 * Close, so the popup begins hidden with inputs unblocked. Components are looked up by registry
 * key and skipped when absent.
 */
using UnityEngine;

using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

public class UIPopupFactions : MonoBehaviour, IBackButtonListener
{
	/// <summary>
	/// The back-button handler reaches this only while registered, which Open does and Close
	/// undoes.
	/// </summary>
	void IBackButtonListener.OnBackButton()
	{
		Close();
	}

    // Use this for initialization
    void Start()
    {
        Close();
    }

    public void Open()
    {
        gameObject.SetActive(true);
        BlockGridInputs(true);
        Messenger.Default.Send(new FactionPopupOpenedEvent());
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);

        GameplayManager gameplayManger = (GameplayManager)RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        if (gameplayManger != null)
        {
            // Cleared only on open; Close does not restore the connectivity state.
            gameplayManger.GridManager.GridComponent.ConnectivityController.Clear(false);
        }
        TooltipGestureInGameController tooltipInGameController = (TooltipGestureInGameController)RegisterComponent.GetComponent<TooltipGestureInGameController>("TooltipInGameController");
        if (tooltipInGameController != null)
        {
            tooltipInGameController.EnableGridTooltipRecognizer(false);
            tooltipInGameController.EnableStageTooltipRecognizer(false);
        }
    }

    public void Close()
    {
        gameObject.SetActive(false);
        BlockGridInputs(false);
        Messenger.Default.Send(new FactionPopupClosedEvent());
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);

        TooltipGestureInGameController tooltipInGameController = (TooltipGestureInGameController)RegisterComponent.GetComponent<TooltipGestureInGameController>("TooltipInGameController");
        if (tooltipInGameController != null)
        {
            tooltipInGameController.EnableGridTooltipRecognizer(true);
            tooltipInGameController.EnableStageTooltipRecognizer(true);
        }
    }

    /// <summary>
    /// A value of true blocks grid input and false releases it; the grid's InGameInputs is fetched
    /// under the key "Grid" on every call.
    /// </summary>
    void BlockGridInputs(bool enable)
    {
        InGameInputs inputs = (InGameInputs)RegisterComponent.GetComponent<InGameInputs>("Grid");
        if (inputs != null)
        {
            inputs.BlockInputs(enable);
        }
    }
}
