/*
 * Unlocks when any encounter of any quest in the first Main-type world entity of the registered
 * WorldData has a player rating of 3 or more.
 */
using UnityEngine;
using System.Linq;

using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.UnlockCondition
{
	public class PlayerHas3GemsEncounterInCurrentWorld : BaseUnlockCondition
	{
		public override bool Test()
		{
			WorldDataComponent worldData = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
			var mainWorldEntity = worldData.Entities.FirstOrDefault(w => w.QuestNavigationInfo.Data.QuestType == QuestType.Main);
			if (mainWorldEntity != null) {
				return mainWorldEntity.QuestNavigationInfo.Quests.Any(q => q.Encounters.Any(e => DataManager.Instance.CurrentPlayer.Progression.GetRating(e) >= 3));
			}
			// A WorldData with no Main world gives false.
			return false;
		}
	}
}
