/*
 * Unlocks once the player's progression marks encounter _encounterId of quest _questId as
 * completed.
 */
using UnityEngine;
using System.Linq;

using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.UnlockCondition
{
	public class EncounterSuccessfull : BaseUnlockCondition
	{
		[SerializeField]
		private string _questId;
		[SerializeField]
		private string _encounterId;
	
		private Encounter _encounter = null;
	
		public override bool Test()
		{
			// The encounter is cached after the first successful lookup; while the quest or
			// encounter is missing, every call searches again and returns false.
			if (_encounter == null) {
				Quest quest = DataManager.Instance.QuestDatabase.Quests.Where(c => c.Id == _questId).FirstOrDefault();
				if (quest != null) {
					_encounter = quest.Encounters.Where(c => c.Id == _encounterId).FirstOrDefault();
				}
			}
			if (_encounter == null) 
				return false;
			return DataManager.Instance.CurrentPlayer.Progression.IsEncounterCompleted(_encounter);
		}
	}
}
