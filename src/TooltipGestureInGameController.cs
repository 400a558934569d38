/*
 * Coordinates three tooltip recognizers, looked up by the registered names of the stage, UI and
 * grid cameras. It waits for the LoadingCompleted boot event before looking them up and
 * subscribing to their TooltipEvent. While a UI tooltip is open, the stage and grid recognizers
 * are disabled, and they return to their own enable flags once it closes. Other code can switch
 * stage and grid recognition through the public methods, which combine their flag with the UI-open
 * state.
 */
using UnityEngine;

public class TooltipGestureInGameController : MonoBehaviour {

    TooltipGestureRecognizerComponent _stageRecognizer;
    TooltipGestureRecognizerComponent _uiRecognizer;
    TooltipGestureRecognizerComponent _gridRecognizer;
    bool _uiTooltipOpened = false;
    bool _stageEnabled = true;
    bool _uiEnabled = true;
    bool _gridEnabled = true;

    private void Awake()
    {
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Register<Lorrorio.SabersEdge.Events.BootEvent> (this, OnLoadingCompleted);
    }

    private void OnLoadingCompleted (Lorrorio.SabersEdge.Events.BootEvent bootEvent) {
        if (bootEvent.Type == Lorrorio.SabersEdge.Events.BootEventType.LoadingCompleted) {
            // Unsubscribing here makes Init run only once, even if further boot events arrive.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<Lorrorio.SabersEdge.Events.BootEvent> (this);
            Init ();
        }
    }

    // Use this for initialization
    void Init () {
        _stageRecognizer = RegisterComponent.GetComponent<TooltipGestureRecognizerComponent>("StageCamera");
        // A camera without a registered recognizer is skipped, and every later update tolerates
        // its absence.
        if (_stageRecognizer != null)
        {
            _stageRecognizer.TooltipEvent += OnStageTooltip;
        }

        _uiRecognizer = RegisterComponent.GetComponent<TooltipGestureRecognizerComponent>("UICamera");
        if (_uiRecognizer != null)
        {
            _uiRecognizer.TooltipEvent += OnUITooltip;
        }

        _gridRecognizer = RegisterComponent.GetComponent<TooltipGestureRecognizerComponent>("GridCamera");
        if (_gridRecognizer != null)
        {
            _gridRecognizer.TooltipEvent += OnGridTooltip;
        }
    }

    void OnDestroy()
    {
        // Repeated here in case the object is destroyed before loading completed.
        GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister<Lorrorio.SabersEdge.Events.BootEvent> (this);
        if (_stageRecognizer != null)
        {
            _stageRecognizer.TooltipEvent -= OnStageTooltip;
        }

        if (_uiRecognizer != null)
        {
            _uiRecognizer.TooltipEvent -= OnUITooltip;
        }
    }

    /// <summary>
    /// Stage and grid tooltips are subscribed but change no state, so only UI tooltips affect the
    /// other recognizers.
    /// </summary>
    void OnStageTooltip(bool opened)
    {
    }

    void OnUITooltip(bool opened)
    {
        _uiTooltipOpened = opened;
        UpdateToolTipRecognizers();
    }

    /// <summary>
    /// Recomputes all three enabled states from the flags each time: with stage allowed and a UI
    /// tooltip open, the stage recognizer is off; when the UI tooltip closes, it is back on. The UI
    /// recognizer follows only _uiEnabled, which nothing here changes from true.
    /// </summary>
    void UpdateToolTipRecognizers()
    {
        if (_stageRecognizer != null)
        {
            _stageRecognizer.enabled = !_uiTooltipOpened && _stageEnabled;
        }

        if (_uiRecognizer != null)
        {
            _uiRecognizer.enabled = _uiEnabled;
        }

        if (_gridRecognizer != null)
        {
            _gridRecognizer.enabled = !_uiTooltipOpened && _gridEnabled;
        }
    }

    void OnGridTooltip(bool opened)
    {
    }

    public void EnableStageTooltipRecognizer(bool enable)
    {
        _stageEnabled = enable;
        UpdateToolTipRecognizers();
    }

    public void EnableGridTooltipRecognizer(bool enable)
    {
        _gridEnabled = enable;
        UpdateToolTipRecognizers();
    }
}
