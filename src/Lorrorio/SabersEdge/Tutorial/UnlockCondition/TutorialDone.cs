/*
 * Unlocks when the player's progression lists the progress index of the tutorial named by
 * _tutorialId.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.UnlockCondition
{
	public class TutorialDone : BaseUnlockCondition
	{
		[SerializeField]
		private string _tutorialId;
	
		public override bool Test()
		{
			var tutorial = DataManager.Instance.ScenarioTypeDatabase.GetScenarioTypeById(_tutorialId);
			// An unknown id counts as not done instead of throwing.
			if (tutorial == null)
				return false;
			var index = tutorial.ProgressIndex;
			if (DataManager.Instance.CurrentPlayer.Progression.TutorialsCompletedContains(index))
				return true;
			return false;
		}
	}
}
