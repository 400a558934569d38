/*
 * Wraps a stored PlayerTrackingItem record in accessors and helpers that change it and raise
 * IsDirty whenever they do, so the owner can tell when the record needs saving. The constructor
 * creates the record if none is given and replaces each null collection in it with an empty one,
 * which is what lets every later method use those collections without null checks. Scalar
 * properties raise the flag only when the new value differs from the stored one. Most collection
 * helpers raise it on every call, even when nothing changed. This class only ever sets IsDirty to
 * true; clearing it goes through the public setter.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge
{
    public class PlayerTracking
    {
        private Player _player;
        private bool _isDirty;
        /// <summary>
        /// The item argument may be null or only partly filled; after this constructor runs, Item
        /// and each collection checked below are non-null.
        /// </summary>
        public PlayerTracking (Player player, PlayerTrackingItem item)
        {
            _player = player;
            Item = item;
            if (Item == null)
            {
                Item = new PlayerTrackingItem();
            }
            if (Item.IapPurchasedAtLeastOnce == null)
            {
                Item.IapPurchasedAtLeastOnce = new List<string>();
            }
            if (Item.TrackedTutorialSteps == null)
            {
                Item.TrackedTutorialSteps = new List<string>();
            }
            if (Item.PurchaseCountPerLootPack == null)
            {
                Item.PurchaseCountPerLootPack = new Dictionary<string, int>();
            }
            if (Item.CrewPositions == null)
            {
                Item.CrewPositions = new List<CharacterCrewPosition>();
            }
            if (Item.PurchasedIAPs == null)
            {
                Item.PurchasedIAPs = new List<IAPTracking>();
            }
            if (Item.SideQuestCrewPositions == null)
            {
                Item.SideQuestCrewPositions = new List<CharacterCrewPosition>();
            }
            if (Item.LastEncountersCompleted == null)
            {
                Item.LastEncountersCompleted = new Dictionary<string, string>();
            }
            if (Item.TrackedPromotions == null)
            {
                Item.TrackedPromotions = new List<PromotionTracking>();
            }
            if (Item.JoinedMultiplayerEventIds == null)
            {
                Item.JoinedMultiplayerEventIds = new List<int>();
            }
            if (Item.NbRankIncreaseReward == null)
            {
                Item.NbRankIncreaseReward = new Dictionary<string, int>();
            }
            if (Item.NbEncounterCompletionReward == null)
            {
                Item.NbEncounterCompletionReward = new Dictionary<string, int>();
            }
        }


        /// <summary>
        /// Change flag for the wrapped record; nothing in this class sets it back to false.
        /// </summary>
        public bool IsDirty
        {
            get { return _isDirty; }
            set { _isDirty = value; }
        }

        /// <summary>
        /// Only the constructor assigns Item, but its contents stay mutable, and direct writes to
        /// it skip the IsDirty bookkeeping.
        /// </summary>
        public PlayerTrackingItem Item { get; private set; }
        
        /// <summary>
        /// Like each int and bool property below, this reads and writes straight through to Item;
        /// because of the inequality check, writing the stored value again (setting 5 when 5 is
        /// stored) leaves IsDirty untouched.
        /// </summary>
        public int NbFocusActions
        {
            get { return Item.NbFocusActions; }
            set
            {
                if (Item.NbFocusActions != value)
                {
                    Item.NbFocusActions = value;
                    IsDirty = true;
                }
            }
        }  

        public int NbComboActions
        {
            get { return Item.NbComboActions; }
            set
            {
                if (Item.NbComboActions != value)
                {
                    Item.NbComboActions = value;
                    IsDirty = true;
                }
            }
        }
        
        /// <summary>
        /// Backed by Item.NbWeaponFusioned, a field whose name differs slightly from this
        /// property's.
        /// </summary>
        public int NbWeaponsFusioned
        {
            get { return Item.NbWeaponFusioned; }
            set
            {
                if (Item.NbWeaponFusioned != value)
                {
                    Item.NbWeaponFusioned = value;
                    IsDirty = true;
                }
            }
        }
        
        public int NbRandomEncounters
        {
            get { return Item.NbRandomEncounters; }
            set
            {
                if (Item.NbRandomEncounters != value)
                {
                    Item.NbRandomEncounters = value;
                    IsDirty = true;
                }
            }
        }
        
        public int NbEncountersCompleted
        {
            get { return Item.NbEncountersCompleted; }
            set
            {
                if (Item.NbEncountersCompleted != value)
                {
                    Item.NbEncountersCompleted = value;
                    IsDirty = true;
                }
            }
        }
        
        /// <summary>
        /// A null or empty stored id reads back as "None", but the setter compares against the raw
        /// stored value; storing "" when "" is already stored raises no flag, and storing "None"
        /// writes that literal.
        /// </summary>
        public string LastMainEncounterId
        {
            get
            {
                if (string.IsNullOrEmpty(Item.LastMainEncounterId))
                {
                    return "None";
                }

                return Item.LastMainEncounterId;
            }
            set
            {
                if (Item.LastMainEncounterId != value)
                {
                    Item.LastMainEncounterId = value;
                    IsDirty = true;
                }
            }
        }
        
        /// <summary>
        /// No range checks: zero, negative or shrinking totals are stored as given.
        /// </summary>
        public int TotalHardCurrencyPurchased
        {
            get { return Item.TotalHardCurrencyPurchased; }
            set
            {
                if (Item.TotalHardCurrencyPurchased != value)
                {
                    Item.TotalHardCurrencyPurchased = value;
                    IsDirty = true;
                }
            }
        }

        public int TotalSoftCurrencyPurchased
        {
            get { return Item.TotalSoftCurrencyPurchased; }
            set
            {
                if (Item.TotalSoftCurrencyPurchased != value)
                {
                    Item.TotalSoftCurrencyPurchased = value;
                    IsDirty = true;
                }
            }
        }

        public int TotalSoftCurrencyGained
        {
            get { return Item.TotalSoftCurrencyGained; }
            set
            {
                if (Item.TotalSoftCurrencyGained != value)
                {
                    Item.TotalSoftCurrencyGained = value;
                    IsDirty = true;
                }
            }
        }

        public int NbGachaLoot
        {
            get { return Item.NbGachaLoot; }
            set
            {
                if (Item.NbGachaLoot != value)
                {
                    Item.NbGachaLoot = value;
                    IsDirty = true;
                }
            }
        }

        public int NbGachaCommonItemLoot
        {
            get { return Item.NbGachaCommonItemLoot; }
            set
            {
                if (Item.NbGachaCommonItemLoot != value)
                {
                    Item.NbGachaCommonItemLoot = value;
                    IsDirty = true;
                }
            }
        }

        public int NbGachaEpicItemLoot
        {
            get { return Item.NbGachaEpicItemLoot; }
            set
            {
                if (Item.NbGachaEpicItemLoot != value)
                {
                    Item.NbGachaEpicItemLoot = value;
                    IsDirty = true;
                }
            }
        }

        public int NbGachaLegendaryLoot
        {
            get { return Item.NbGachaLegendaryLoot; }
            set
            {
                if (Item.NbGachaLegendaryLoot != value)
                {
                    Item.NbGachaLegendaryLoot = value;
                    IsDirty = true;
                }
            }
        }
        
        public int NbGachaLootSinceLastCharacter
        {
            get { return Item.NbGachaLootSinceLastCharacter; }
            set
            {
                if (Item.NbGachaLootSinceLastCharacter != value)
                {
                    Item.NbGachaLootSinceLastCharacter = value;
                    IsDirty = true;
                }
            }
        }
        
        public bool SFXActivated
        {
            get { return Item.SfxActivated; }
            set
            {
                if (Item.SfxActivated != value)
                {
                    Item.SfxActivated = value;
                    IsDirty = true;
                }
            }
        }

        public bool MusicActivated
        {
            get { return Item.MusicActivated; }
            set
            {
                if (Item.MusicActivated != value)
                {
                    Item.MusicActivated = value;
                    IsDirty = true;
                }
            }
        }

        public bool PeekActivated
        {
            get { return Item.PeekActivated; }
            set
            {
                if (Item.PeekActivated != value)
                {
                    Item.PeekActivated = value;
                    IsDirty = true;
                }
            }
        }
        
        public int RateMeNotificationIndex
        {
            get { return Item.RateMeNotificationIndex; }
            set
            {
                if (Item.RateMeNotificationIndex != value)
                {
                    Item.RateMeNotificationIndex = value;
                    IsDirty = true;
                }
            }
        }

        public int SessionCount
        {
            get { return Item.SessionCount; }
            set
            {
                if (Item.SessionCount != value)
                {
                    Item.SessionCount = value;
                    IsDirty = true;
                }
            }
        }
        
        public int SessionCountSinceLastFacebookReminder
        {
            get { return Item.SessionCountSinceLastFacebookReminder; }
            set
            {
                if (Item.SessionCountSinceLastFacebookReminder != value)
                {
                    Item.SessionCountSinceLastFacebookReminder = value;
                    IsDirty = true;
                }
            }
        }
        
        /// <summary>
        /// Plain linear search over the list, compared by string equality.
        /// </summary>
        public bool IapPurchasedAtLeastOnceContains(string id)
        {
            return Item.IapPurchasedAtLeastOnce.Contains(id);
        }
            
        /// <summary>
        /// The id is appended without any duplicate check, and the flag is raised on every call.
        /// </summary>
        public void IapPurchasedAtLeastOnceAdd(string id)
        {
            Item.IapPurchasedAtLeastOnce.Add(id);
            IsDirty = true;
        }
        
        /// <summary>
        /// The value is stored as round-trip "o" text. A UTC value is written with a trailing Z;
        /// Parse reads that back as local time, and ToUniversalTime turns it into UTC again. An
        /// Unspecified value is written with no offset and is treated as local before conversion.
        /// Missing or empty text reads as DateTime.MaxValue, and malformed text makes Parse throw.
        /// </summary>
        public System.DateTime LastLootTime
        {
            get
            {
                if (string.IsNullOrEmpty(Item.LastLootTime))
                {
                    return System.DateTime.MaxValue;
                }
                
                return System.DateTime.Parse(Item.LastLootTime).ToUniversalTime();
            }
            set
            {
                // Comparison is done on the formatted text, so the same instant given with a
                // different DateTimeKind produces different text and raises the flag.
                string lootTime = value.ToString("o");
                if (Item.LastLootTime != lootTime)
                {
                    Item.LastLootTime = lootTime;
                    IsDirty = true;
                }
            }
        }
        public bool TrackedTutorialStepsContains(string id)
        {
            return Item.TrackedTutorialSteps.Contains(id);
        }

        public void TrackedTutorialStepsAdd(string id)
        {
            Item.TrackedTutorialSteps.Add(id);
            IsDirty = true;
        }

        /// <summary>
        /// Counts are keyed by pack name: the first call for a name stores 1, and the third call
        /// leaves 3.
        /// </summary>
        public void IncreaseLootPackPurchaseCount(LootPack pack)
        {
            if (Item.PurchaseCountPerLootPack.ContainsKey(pack.Name))
            {
                Item.PurchaseCountPerLootPack[pack.Name]++;
            }
            else
            {
                Item.PurchaseCountPerLootPack.Add(pack.Name, 1);
            }
            IsDirty = true;
        }

        /// <summary>
        /// True when at least one entry for this id is still unvalidated, even if later entries for
        /// the same id are validated.
        /// </summary>
        public bool IsPendingPurchase(IAPItem item)
        {
            return Item.PurchasedIAPs.Any(i => i.IapId == item.Id && !i.Validated);
        }

        /// <summary>
        /// Each call appends a new entry, so buying the same item twice leaves two pending entries.
        /// </summary>
        public void AddPendingPurchase(IAPItem iapItem)
        {
            Item.PurchasedIAPs.Add(new IAPTracking
            {
                IapId = iapItem.Id,
                Validated = false
            });
            IsDirty = true;
        }

        /// <summary>
        /// Only the most recent entry for the id is marked, whether or not it was already
        /// validated. With entries [A pending, A pending], one call validates the second, and
        /// IsPendingPurchase(A) stays true because of the first. If no entry exists, a new entry is
        /// added as already validated.
        /// </summary>
        public void SetPurchaseValidated(IAPItem iapItem)
        {
            IAPTracking item = Item.PurchasedIAPs.LastOrDefault(iaptracking => iaptracking.IapId == iapItem.Id);
            if (item != null)
            {
                item.Validated = true;
                IsDirty = true;
            }
            else
            {
                Item.PurchasedIAPs.Add(new IAPTracking
                {
                    IapId = iapItem.Id,
                    Validated = true
                });
                IsDirty = true;
            }
        }

        /// <summary>
        /// TryGetValue leaves encounterId null for an unknown key, so null means never set, while
        /// an empty string means cleared by ClearLastEncounterCompleted.
        /// </summary>
        public string GetLastEncounterCompleted(string questEntityDataId)
        {
            string encounterId;
            Item.LastEncountersCompleted.TryGetValue(questEntityDataId, out encounterId);
            return encounterId;
        }

        /// <summary>
        /// The indexer inserts or overwrites, so the key stays in the map with an empty value
        /// instead of being removed.
        /// </summary>
        public void ClearLastEncounterCompleted(string questEntityDataId)
        {
            Item.LastEncountersCompleted[questEntityDataId] = string.Empty;
            IsDirty = true;
        }

        /// <summary>
        /// The encounter is mapped through the quest database to its quest entity, and that
        /// entity's id is the key. If no quest is found, nothing is stored and the flag is not
        /// raised; otherwise the previous encounter for that entity is overwritten.
        /// </summary>
        public void SetLastEncounterCompleted(Encounter encounter)
        {
            QuestDatabase questDatabase = DataManager.Instance.QuestDatabase;
            Quest quest = questDatabase.GetQuestForEncounter(encounter);
            if (quest != null)
            {
                QuestEntityData questEntity = questDatabase.GetQuestEntityForQuest(quest);            
                Item.LastEncountersCompleted[questEntity.Id] = encounter.Id;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Side maps to the side-quest list and every other type maps to the main list. The list
        /// itself is returned, so changes made by the caller alter Item without raising IsDirty.
        /// </summary>
        public List<CharacterCrewPosition> GetCrewPositions(QuestType type)
        {
            return type == QuestType.Side ? Item.SideQuestCrewPositions : Item.CrewPositions;
        }
        
        /// <summary>
        /// Adds at most one entry per character id, setting only CharacterId; the flag is raised
        /// only when an entry is actually added.
        /// </summary>
        public void AddCharacterPosition(Character character,QuestType type)
        {
            List<CharacterCrewPosition> crewPositions = GetCrewPositions(type);
            CharacterCrewPosition characterCrewPosition = crewPositions.FirstOrDefault(cp => cp.CharacterId == character.Id);
            if (characterCrewPosition == null)
            {
                characterCrewPosition = new CharacterCrewPosition
                {
                    CharacterId = character.Id
                };
                crewPositions.Add(characterCrewPosition);
                IsDirty = true;
            }
        }

        /// <summary>
        /// Removes every entry for the character, and raises the flag even when none matched.
        /// </summary>
        public void RemoveCharacterPosition(Character character, QuestType type)
        {
            List<CharacterCrewPosition> crewPositions = GetCrewPositions(type);
            crewPositions.RemoveAll(c => c.CharacterId == character.Id);
            IsDirty = true;
        }

        public void ClearCharacterPositions(QuestType type)
        {
            List<CharacterCrewPosition> crewPositions = GetCrewPositions(type);
            crewPositions.Clear();
            IsDirty = true;
        }

        /// <summary>
        /// Stores the caller's list itself, so later changes to it show up in Item. Unlike the
        /// constructor, this does not replace a null argument with an empty list.
        /// </summary>
        public void SetPromotionTracking(List<PromotionTracking> promotions)
        {
            Item.TrackedPromotions = promotions;
            IsDirty = true;
        }

        /// <summary>
        /// Sums the Cost text of every tracked purchase, pending ones included, looking each item
        /// up by id. Entries whose cost does not parse as a float under the current culture are
        /// skipped: costs "0.99", "4.99" and "" total 5.98.
        /// </summary>
        public float GetTotalDollarSpent()
        {
            float total = 0;
            foreach (IAPTracking iapTracking in Item.PurchasedIAPs)
            {
                IAPItem iap = PartialHelper.GetComponent<IAPItem>(iapTracking.IapId);
                float cost;
                if (!float.TryParse(iap.Cost, out cost))
                {
                    continue;
                }

                total += cost;
            }

            return total;
        }

        /// <summary>
        /// Duplicates are allowed, so joining the same id twice stores it twice.
        /// </summary>
        public void AddJoinedMultiplayerEvent(int mpId)
        {
            Item.JoinedMultiplayerEventIds.Add(mpId);
            IsDirty = true;
        }

        /// <summary>
        /// List.Remove drops only the first occurrence; after adding 7 twice, one call leaves a
        /// single 7. The flag is raised even if the id was absent.
        /// </summary>
        public void RemoveJoinedMultiplayerEvent(int mpId)
        {
            Item.JoinedMultiplayerEventIds.Remove(mpId);
            IsDirty = true;
        }
        
        /// <summary>
        /// Per-encounter counter: the first call for an id stores 1, and later calls increment it.
        /// </summary>
        public void IncreaseNbRankIncreaseReward(string encounterId)
        {
            if (Item.NbRankIncreaseReward.ContainsKey(encounterId))
            {
                Item.NbRankIncreaseReward[encounterId]++;
            }
            else
            {
                Item.NbRankIncreaseReward.Add(encounterId, 1);
            }
            IsDirty = true;
        }
        
        /// <summary>
        /// Same counting scheme as IncreaseNbRankIncreaseReward, kept in a separate map.
        /// </summary>
        public void IncreaseNbEncounterCompletionReward(string encounterId)
        {
            if (Item.NbEncounterCompletionReward.ContainsKey(encounterId))
            {
                Item.NbEncounterCompletionReward[encounterId]++;
            }
            else
            {
                Item.NbEncounterCompletionReward.Add(encounterId, 1);
            }
            IsDirty = true;
        }
    }
}
