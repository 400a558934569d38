/*
 * A step manager that runs one of several step sequences: StartPath picks the root at pathIndex
 * and begins its first child step, and StepDone hides the current step and advances through that
 * root's children, ending the tutorial step after the last.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class TutorialForking : TutorialStepManagerBase
    {
        [SerializeField]
        private List<GameObject> _paths;

        public void StartPath(int pathIndex)
        {
            _stepsRoot = _paths[pathIndex];
            SetStep(0);
        }

        public override void StepDone()
        {
            _currentStepGO.SetActive(false);
            ++_currentStepIndex;
            if (_stepsRoot.transform.childCount > _currentStepIndex)
            {
                SetStep(_currentStepIndex);
            }
            else
            {
                gameObject.GetComponent<EndTutorialStepCallback>().End();
            }
        }
    }
}
