/*
 * Runs one tutorial whose steps are this object's children, taken in order. Each show-tutorial
 * message re-evaluates it: a completed tutorial is ignored, every unlock condition must pass, any
 * skip condition marks it complete, and otherwise the steps start. SetStep in the base class
 * activates one child at a time, and StepDone advances until the children run out, then records
 * completion in player progression and saves it. The static TutorialInProgress flag is set while a
 * step is shown and cleared by MarkAsComplete.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Tutorial.UnlockCondition;
using System.Linq;

namespace Lorrorio.SabersEdge.Tutorial
{
    public class TutorialStepManager : TutorialStepManagerBase
    {
		#region Editor variables
		[SerializeField] private string _tutorialId;
		#endregion

        #region private variables
		private ScenarioType _scenarioType;
		private bool _hasStarted = false;
        #endregion

        #region public methods
        /// <summary>
        /// Clears the in-progress flag; for a tracked scenario it adds the progress index to
        /// completed tutorials and saves, and a repeat call finds the index present and saves
        /// nothing.
        /// </summary>
        public void MarkAsComplete()
		{
			TutorialInProgress = false;

			if (_scenarioType != null && !DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedContains(_scenarioType.ProgressIndex))
			{
				DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedAdd(_scenarioType.ProgressIndex);

				var saveService = ServiceLocator.Get<ISaveGameService>();
				saveService.SavePlayerProgression(null);
			}
		}
        #endregion
		
		#region unity events handler
		void Start()
		{
			// If the lookup yields null, the tutorial is untracked: its steps can run but
			// completion is never recorded.
			_scenarioType = DataManager.Instance.ScenarioTypeDatabase.GetScenarioTypeById(_tutorialId);

			_stepsRoot = gameObject;
		}
		private void OnEnable()
		{
			Messenger.Default.Register<OnShowTutorialEvent>(this, OnTutorialEvent);
		}

		private void OnDisable()
		{
			Messenger.Default.Unregister<OnShowTutorialEvent>(this, OnTutorialEvent);
		}

		private void OnTutorialEvent(OnShowTutorialEvent evt)
		{
			if (_scenarioType != null && DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedContains(_scenarioType.ProgressIndex)) { return; }

			// An object with no unlock conditions passes this test.
			var unlockConditions = GetComponents<BaseUnlockCondition>();

			bool unlockConditionTestSuccess = true;
			foreach (var unlockCondition in unlockConditions)
			{
				if (!unlockCondition.Test())
				{
					unlockConditionTestSuccess = false;
					break;
				}
			}

			if (unlockConditionTestSuccess)
			{
				var skipConditions = GetComponents<BaseSkipCondition>();

				foreach (var skipCondition in skipConditions)
				{
					// The first skip condition that returns true decides; later ones are not
					// queried.
					if (skipCondition.Skip())
					{
						MarkAsComplete();

						//Trigger new tutorial; an untracked one records nothing that could unlock another,
						// and would meet its own skip again.
						if (_scenarioType != null)
						{
							Messenger.Default.Send(new OnShowTutorialEvent());
						}

						return;
					}
				}

				// An untracked tutorial with no children does nothing, while a tracked one with no
				// children is marked complete immediately.
				if (_scenarioType == null)
				{
					if (transform.childCount > 0)
					{
						StartTutorial();
					}
				}
				else if (!DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedContains(_scenarioType.ProgressIndex))
				{
					if (transform.childCount > 0)
					{
						StartTutorial();
					}
					else
					{
						MarkAsComplete();
					}
				}
			}		
		}

		#endregion

		#region public methods
		public void StartTutorial()
		{
			// _hasStarted is never reset, so each manager starts its steps only once in its
			// lifetime, even if later messages arrive.
			if (_hasStarted == false)
			{
				_hasStarted = true;
				_currentStepIndex = 0;
			
				SetStep(_currentStepIndex);
			}
		}

		public override void StepDone()
        {
            // With three children, finishing the step at index 2 raises the index to 3, which is
            // not below childCount, so the tutorial ends.
            _currentStepGO.SetActive(false);

            ++_currentStepIndex;

            if (transform.childCount > _currentStepIndex)
            {
                SetStep(_currentStepIndex);
            }
            else 
            {
				// Only tracked tutorials record completion and announce TutorialCompletedEvent
				// with the scenario id.
				if (_scenarioType != null)
				{
					MarkAsComplete();

					Messenger.Default.Send(new TutorialCompletedEvent(_scenarioType.Id));
				}
            }
        }
        #endregion public methods
    }
}

/// <summary>
/// Holds the step state shared with its subclass; SetStep needs _stepsRoot assigned and a child
/// index within range.
/// </summary>
public class TutorialStepManagerBase : MonoBehaviour
{
    #region public static variables
    public static bool TutorialInProgress = false;
    #endregion

    #region private variables
    protected GameObject _currentStepGO = null;
    protected int _currentStepIndex = 0;
    protected GameObject _stepsRoot = null;
    #endregion

    #region public methods

    /// <summary>
    /// Activates the root and the child at index t; a step carrying EndTutorialStepCallback waits
    /// for it to call End, while a step without one is shown for a single frame and then advanced
    /// through StepDone.
    /// </summary>
    protected void SetStep(int t)
    {
        TutorialInProgress = true;

        _stepsRoot.SetActive(true);

        var child = _stepsRoot.transform.GetChild(t);
        _currentStepGO = child.gameObject;

		var endTutorialStepCallback = _currentStepGO.GetComponent<Lorrorio.SabersEdge.Tutorial.EndTutorialStepCallback>();

		if (endTutorialStepCallback != null)
		{
			endTutorialStepCallback.SetManager(this);	
			_currentStepGO.SetActive(true);
		}
		else
		{
			_currentStepGO.SetActive(true);

			SingletonBehaviour<CoroutineHelper>.Instance.ExecuteActionNextFrame(() =>
			{
				StepDone();
			});
		}
		
    }

    /// <summary>
    /// Does nothing here; TutorialStepManager overrides it to advance steps.
    /// </summary>
    public virtual void StepDone()
    {
    
    }

    #endregion public methods
}
