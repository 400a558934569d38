/*
 * Checks once, on enable, whether the world holds an active quest navigation entry of the
 * configured quest type, and calls Finish if one exists.
 */
using System.Linq;
using UnityEngine;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionHasEventOfQuestType : SuccessConditionBase
	{
		[SerializeField]
		private QuestType _questType;
		[SerializeField]
		private bool _mustFulfilledAdvancedRulesConditions;

		private void OnEnable()
		{
			var world = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");

			// When _mustFulfilledAdvancedRulesConditions is false, the rules check is skipped.
			// Otherwise only the entry's first quest is tested against the in-crew characters.
			bool hasEvent = world.Entities.Any(p => p.QuestNavigationInfo != null &&
													p.QuestNavigationInfo.Data.QuestType == _questType &&
													p.QuestNavigationInfo.IsActive &&
													(!_mustFulfilledAdvancedRulesConditions || p.QuestNavigationInfo.Data.Quests[0].AdvancedRulesConditionsFulfilled(DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters)));

			if (hasEvent)
			{
				Finish();
			}
		}
	}
}
