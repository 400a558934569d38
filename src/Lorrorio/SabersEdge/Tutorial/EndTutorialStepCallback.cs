/*
 * Links a tutorial step object back to its step manager; SetManager must run before End, which
 * reports the step finished, since the stored manager starts null.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
    public class EndTutorialStepCallback : MonoBehaviour
    {
        #region private variables
        TutorialStepManagerBase _tutorialStepManager = null;
        #endregion

        #region public methods
        public void SetManager(TutorialStepManagerBase tm)
        {
            _tutorialStepManager = tm;
        }

        public void End()
        {
			_tutorialStepManager.StepDone();
        }
        #endregion public methods
    }
}
