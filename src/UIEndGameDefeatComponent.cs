using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles the defeat screen's animations and user inputs
/// </summary>
public class UIEndGameDefeatComponent : MonoBehaviour
{
    #region Nested Types

    /// <summary>
    /// Step of the defeat sequence
    /// </summary>
    private enum DefeatStepId
    {
        /// <summary>
        /// The declaration order matches the order of the sequence. NextStep only moves forward and
        /// never returns to Cameos.
        /// </summary>
        Cameos,
        MultiplayerRewards,
        Finished,
    }

    #endregion

    #region Members

    /// <summary>
    /// Cameos root GameObject
    /// </summary>
    [SerializeField]
    private GameObject _cameosRoot;

    /// <summary>
    /// Multiplayer root GameObject
    /// </summary>
    [SerializeField]
    private GameObject _multiplayerRoot;

    /// <summary>
    /// Retreat root button
    /// </summary>
    [SerializeField]
    private GameObject _retreatRoot;

    /// <summary>
    /// Defeat cameos step
    /// </summary>
    [SerializeField]
    private UIEndGameDefeatCameosStep _cameosStep;

    /// <summary>
    /// Multiplayer rewards step
    /// </summary>
    [SerializeField]
    private UIEndGameMultiplayerRewardsStep _multiplayerStep;

    /// <summary>
    /// "Tap to continue" label
    /// </summary>
    [SerializeField]
    private GameObject _tapToContinueRoot;

    /// <summary>
    /// Current running animation step
    /// </summary>
    private UIEndGameStep _currentStep;

    /// <summary>
    /// Current step ID
    /// </summary>
    private DefeatStepId _currentStepId;

    /// <summary>
    /// true if defeat screen is for multiplayer fight, false otherwise
    /// </summary>
    private bool _isMultiplayer;

    #endregion

    #region Methods

    /// <summary>
    /// Awake method
    /// </summary>
    private void Awake()
    {
        // Steps are initialised in Awake, so SetDefeatInfos must come after this object has been
        // activated once.
        _cameosStep.Init(gameObject);
        _multiplayerStep.Init(gameObject);

        // Cameos are shown from the start. The other roots stay hidden until UpdateActiveRoots
        // runs for a later step.
        _cameosRoot.SetActive(true);

        _multiplayerRoot.SetActive(false);
        _retreatRoot.SetActive(false);
    }

    /// <summary>
    /// Sets the characters and the multiplayer reward infos
    /// </summary>
    public void SetDefeatInfos(List<Character> characters, MultiplayerRewardsInfo multiplayerInfo)
    {
        _cameosStep.InitCameosStep(characters);
        // A null multiplayerInfo means an offline fight; the multiplayer step is then never
        // initialised and never executed.
        _isMultiplayer = multiplayerInfo != null;
        if (_isMultiplayer)
        {
            _multiplayerStep.InitMultiplayerRewards(multiplayerInfo, null, null, false);
        }
    }

    /// <summary>
    /// Starts the defeat sequence
    /// </summary>
    public void StartSequence()
    {
        // StartSequence must run before OnClicked, because OnClicked reads _currentStep without a
        // null check.
        _currentStep = _cameosStep;
        _currentStepId = DefeatStepId.Cameos;

        ExecuteCurrentStep();
    }

    /// <summary>
    /// Defeat screen has been clicked
    /// </summary>
    public void OnClicked()
    {
        // This step has been completed
        if (_currentStep.Done)
        {
            // Once the Finished step is reached, _currentStep is null, so any further click would
            // throw. The caller is expected to check IsFinished first.
            NextStep();
        }
        else
        {
            // The first tap on an unfinished step only skips its animation; a second tap is needed
            // to advance.
            _currentStep.SkipToEnd();
        }
    }

    /// <summary>
    /// Goes to the next step of the defeat sequence
    /// </summary>
    private void NextStep()
    {
        // Determine the next step
        switch (_currentStepId)
        {
            case DefeatStepId.Cameos:
                // Offline defeats go straight from cameos to Finished, with no rewards step in
                // between.
                if (!_isMultiplayer)
                {
                    _currentStepId = DefeatStepId.Finished;
                }
                else
                {
                    _currentStepId = DefeatStepId.MultiplayerRewards;
                }
                break;
            case DefeatStepId.MultiplayerRewards:
                _currentStepId = DefeatStepId.Finished;
                break;
        }

        ExecuteCurrentStep();
    }

    /// <summary>
    /// Prepares and updates everything for the current step
    /// </summary>
    private void ExecuteCurrentStep()
    {
        // The roots are switched before the step executes, so the step animates objects that are
        // already active.
        UpdateActiveRoots();

        // Determine the current step
        switch (_currentStepId)
        {
            case DefeatStepId.Cameos:
                _currentStep = _cameosStep;
                break;

            case DefeatStepId.MultiplayerRewards:
				// This event is sent only when the multiplayer step starts. Offline defeats never
				// send it.
				Messenger.Default.Send<ReputationRewardShownEvent>(new ReputationRewardShownEvent());
                _currentStep = _multiplayerStep;
                break;

            default:
                _currentStep = null;
                break;
        }

        // Execute the step
        if (_currentStep != null)
        {
            _currentStep.Execute();
        }
    }

    /// <summary>
    /// Updates the active Roots depending on the current step
    /// </summary>
    private void UpdateActiveRoots()
    {
        // When finishing, the last visible panel stays up: cameos for offline fights, rewards for
        // multiplayer. The screen does not go blank.
        _cameosRoot.SetActive(_currentStepId == DefeatStepId.Cameos || 
            (!_isMultiplayer && _currentStepId == DefeatStepId.Finished));
        _multiplayerRoot.SetActive(_currentStepId == DefeatStepId.MultiplayerRewards ||
            (_isMultiplayer && _currentStepId == DefeatStepId.Finished));
        // The retreat button is always shown offline. In multiplayer it appears only on the
        // rewards step and is hidden again on Finished.
        _retreatRoot.SetActive(!_isMultiplayer ||
            (_isMultiplayer && _currentStepId == DefeatStepId.MultiplayerRewards));
        // "Tap to continue" appears only when another step follows the cameos, which happens only
        // in multiplayer.
        _tapToContinueRoot.SetActive(_isMultiplayer && _currentStepId == DefeatStepId.Cameos);
    }

    /// <summary>
    /// Checks if the _defeatStepId is set to Finished
    /// </summary>
    /// <returns>True if the _defeatStepId is set to Finished</returns>
    public bool IsFinished()
    {
        return _currentStepId == DefeatStepId.Finished;
    }

    #endregion
}
