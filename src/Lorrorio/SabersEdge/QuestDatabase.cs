/*
 * Holds the quest and quest entity data lists and answers quest-progress questions from the
 * player's encounter completions. A quest counts as completed once none of its encounters is left
 * uncompleted. The current main quest is the first entry in the configured MainQuests that is not
 * completed. Members that consult completions read _progression, so the Progression setter must be
 * called first. DefeatEncounter turns a first-time encounter win into character and region
 * unlocks, while ActivateEventQuest and ResetEventQuest maintain a separate list of active event
 * quest entities.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge
{
    public class QuestDatabase
    {
        private PlayerProgression _progression;

        private List<Quest> _quests = new List<Quest>();
        private List<QuestEntityData> _questEntitiesData = new List<QuestEntityData>();
        private List<QuestEntityData> _eventQuestEntities = new List<QuestEntityData>();

        public QuestDatabase(IEnumerable<Quest> quests, IEnumerable<QuestEntityData> questEntitiesData)
        {
            _quests.AddRange(quests);
            _questEntitiesData.AddRange(questEntitiesData);
        }

        public IEnumerable<Quest> Quests
        {
            get
            {
                return _quests;
            }
        }

        public IEnumerable<QuestEntityData> QuestEntitiesData
        {
            get
            {
                return _questEntitiesData;
            }
        }

        public List<QuestEntityData> EventQuestEntities
        {
            get
            {
                return _eventQuestEntities;
            }
        }

        public Encounter MainQuestEncounter
        {
            get
            {
                // This is null both when every main quest is done and when the current one has no
                // entity in _questEntitiesData; either way the property yields null.
                var mainQuestEntity = GetCurrentMainQuestEntity();
                if(mainQuestEntity != null)
                {
                    // The current main quest decides the encounter, and the returned
                    // encounter is tagged Main as a side effect.
                    var currentMainQuestEncounter = GetCurrentEncounterForQuest(GetCurrentMainQuest());
                    if(currentMainQuestEncounter != null)
                    {
                        currentMainQuestEncounter.Type = QuestType.Main;
                        return currentMainQuestEncounter;
                    }
                }

                return null;
            }
        }

        public PlayerProgression Progression
        {
            set
            {
                _progression = value;
            }
        }

        public bool IsMainQuestUnlocked(Quest quest)
        {
            var currentMainQuest = GetCurrentMainQuest();
            // With main quests Q1 done, Q2 in progress and Q3 untouched, Q1 and Q2 count as
            // unlocked and Q3 does not; quests of any other type never do.
            return quest.Type == QuestType.Main && (HasCompleted(quest) || (currentMainQuest != null && currentMainQuest.Id == quest.Id));
        }

        public QuestEntityData GetCurrentMainQuestEntity()
        {
            return GetQuestEntityForQuest(GetCurrentMainQuest());
        }

        public Quest GetCurrentMainQuest()
        {
            return DataManager.Instance.GameConfiguration.MainQuests.FirstOrDefault(d => !HasCompleted(d));
        }

        private bool HasCompleted(QuestEntityData questEntityData)
        {
            // True when any of the entity's quests is completed, not all of them.
            return questEntityData.Quests.Any( q => HasCompleted(q) );
        }

        public bool HasCompleted(Quest Quest)
        {
            // A quest with no encounters counts as completed, since it has no first uncompleted
            // encounter.
            return GetCurrentEncounterForQuest(Quest) == null;
        }

        public Encounter GetCurrentEncounterForQuest(Quest quest)
        {
            // Encounters are checked in list order, so the first uncompleted one is the current
            // one.
            return quest.Encounters.FirstOrDefault(e => !_progression.IsEncounterCompleted(e));
        }

        public int GetTierForEncounter(Encounter encounter)
        {
            if(encounter == null)
                return -1;

            var quest   = GetQuestForEncounter(encounter);
            var questED = GetQuestEntityForQuest(quest);

            // The tier is the 1-based position of the quest within its entity, so the third quest
            // gives 3. If the id is not found, FindIndex gives -1, which becomes 0.
            var index = questED.Quests.FindIndex(q => q.Id == quest.Id);

            return index + 1;
        }

        public Quest GetQuestForEncounter(Encounter encounter)
        {
            if(encounter == null)
            {
                return null;
            }

            // Deprecated quests are skipped, and matching is by encounter Id.
            return _quests.FirstOrDefault(q => !q.Deprecated && q.Encounters.Exists(e => e.Id == encounter.Id));
        }

        public QuestEntityData GetQuestEntityForQuest(Quest quest)
        {
            if(quest == null)
            {
                return null;
            }

            return _questEntitiesData.FirstOrDefault(e => e.Quests.Exists(q => q.Id == quest.Id));
        }

        public QuestEntityData GetQuestEntityForEncounter(Encounter encounter)
        {
            if(encounter == null)
                return null;

            // Searches each entity's own quest lists, so unlike GetQuestForEncounter, deprecated
            // quests are not filtered out.
            return _questEntitiesData
                .FirstOrDefault(d => d.Quests
                    .Exists(q => q.Encounters
                        .Exists(e => e.Id == encounter.Id)));
        }

        public void DefeatEncounter(EncounterCompletedResult result)
        {
            // Unlocks run only for an encounter not yet recorded as completed, so this must be
            // called before the completion reaches the player's EncounterCompletions; a repeat win
            // does nothing.
            bool wasNotCompleted = !_progression.IsEncounterCompleted(result.Encounter);

            if(wasNotCompleted)
            {
                UpdateUnlocks(result.Encounter);
            }
        }

        private void UpdateUnlocks(Encounter encounter)
        {
            UnlockConfiguration unlockConfiguration = DataManager.Instance.GameConfiguration.UnlockConfiguration;

            // Configuration entries are matched by encounter Name, not Id; a default pair, with a
            // null key, signals that nothing matched.
            var character = unlockConfiguration.Characters.FirstOrDefault(obj => obj.Key.Name == encounter.Name);

            if (!character.Equals(new KeyValuePair<Encounter, Character>()))
            {
                var characterName = character.Value.Name;

                if (!_progression.UnlockedCharacterNames.Any(c => c == characterName))
                {
                    // The name is queued in LastUnlockedCharacterNames before joining the unlocked
                    // list, and only when it is not already unlocked.
                    _progression.LastUnlockedCharacterNamesAdd(characterName);
                    _progression.UnlockedCharactersNamesAdd(characterName);
                }
            }

            var region = unlockConfiguration.Regions.FirstOrDefault(obj => obj.Key.Name == encounter.Name);

            // City is skipped because IsRegionUnlocked treats it as always unlocked.
            if (!region.Equals(new KeyValuePair<Encounter, RegionType>()) && region.Value != RegionType.City)
            {
                _progression.UnlockedRegionsToShowAdd(region.Value);
            }

        }

        public QuestEntityData ActivateEventQuest(string questEntityId)
        {
            var questEntity = _questEntitiesData.FirstOrDefault(q => q.Id == questEntityId);

            if(questEntity != null)
            {
                // There is no duplicate check: activating the same id twice adds the entity twice,
                // and ResetEventQuest removes every copy. An unknown id adds nothing and returns
                // null.
                _eventQuestEntities.Add(questEntity);
            }

            return questEntity;
        }

        public void ResetEventQuest(string questEntityId)
        {
            var questEntity = _questEntitiesData.FirstOrDefault(q => q.Id == questEntityId);

            if(questEntity != null)
            {
                // Removal happens only for ids that exist in _questEntitiesData.
                _eventQuestEntities.RemoveAll(q => q.Id == questEntityId);
            }
        }

        public bool IsFinalEncounter(Encounter currentEncounter)
        {
            // Requires MainQuests and its last quest's encounters to be non-empty, since Last()
            // throws on an empty sequence.
            if (DataManager.Instance.GameConfiguration.MainQuests.Last().Encounters.Last().Id == currentEncounter.Id)
            {
                return true;
            }

            return false;
        }
    }

}
