/*
 * Skips unless some world entity, read through the registered world data component, carries active
 * quest navigation of the configured quest type.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial
{
	public class SkipConditionNoEventOfQuestType : BaseSkipCondition
	{
		#region Editor variables

		[SerializeField, Header("Skip if there is no event of quest type active")] 
		private QuestType _questType;
		[SerializeField] private bool _mustFulfilledAdvancedRulesConditions;

		#endregion

		public override bool Skip()
		{
			var worldDataComponent = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");

			// With the flag on, an entity counts only if its first quest's advanced rules are
			// fulfilled by the current crew; with the flag off that check is not run.
			return !worldDataComponent.Entities.Any(p => p.QuestNavigationInfo != null && p.QuestNavigationInfo.Data.QuestType == _questType && p.QuestNavigationInfo.IsActive && (!_mustFulfilledAdvancedRulesConditions || p.QuestNavigationInfo.Data.Quests[0].AdvancedRulesConditionsFulfilled(DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters)));
		}
	}
}
