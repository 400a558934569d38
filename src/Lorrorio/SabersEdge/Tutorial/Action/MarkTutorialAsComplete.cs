/*
 * On enable, marks the owning tutorial step manager as complete, using the inspector reference
 * first and the parent's component second; if neither yields a manager, nothing happens.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class MarkTutorialAsComplete : MonoBehaviour
    {
        [SerializeField]
        private TutorialStepManager _tutorialStepManager;

        private void OnEnable()
        {
			if(_tutorialStepManager == null)
			{
				_tutorialStepManager = transform.parent.GetComponent<TutorialStepManager>();
			}		
			if (_tutorialStepManager != null)
            {
                _tutorialStepManager.MarkAsComplete();
            }
        }
    }
}
