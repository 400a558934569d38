/*
 * Wraps a player's saved progression record (PlayerProgressionItem) and answers the game's unlock
 * questions. Rank, reputation, region and the various id lists are read and changed through this
 * class. Each change that alters the record sets IsDirty so the record can be saved later. Feature
 * unlocks are worked out on every read, either by comparing Rank with thresholds in DataManager's
 * unlock configuration or by checking the owning player's EncounterCompletions. Update installs
 * the record and replaces each null collection with an empty one, so it must run before any other
 * member; the constructor calls it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Data
{
    public class PlayerProgression
    {
		/// <summary>
		/// Owning player; its EncounterCompletions dictionary backs every completion-based check,
		/// and it is passed in region-change messages.
		/// </summary>
		private Player _player;
		
		/// <summary>
		/// Each mutator sets this to true only when it actually changes the record; nothing in this
		/// class sets it back, so clearing is left to callers through the public setter.
		/// </summary>
		private bool _isDirty = false;

        public PlayerProgression(Player player, PlayerProgressionItem item)
        {
            _player = player;
            // Running Update here means Item is never null and its collections exist before any
            // property is read, even when item is null.
            this.Update(item);
        }

        public PlayerProgressionItem Item { get; private set; }

        public bool IsDirty
        {
            get
            {
                return _isDirty;
            }

            set
            {
                _isDirty = value;
            }
        }

        public int Reputation
        {
            get
            {
                return this.Item.Reputation;
            }
            set
            {
                // Assigning the current value does nothing and leaves IsDirty unchanged; the same
                // applies to Rank and CurrentRegion.
                if (this.Item.Reputation != value)
                {
                    this.Item.Reputation = value;
                    IsDirty = true;
                }
            }
        }

        public int Rank
        {
            get
            {
                return this.Item.Rank;
            }
            set
            {
                if (this.Item.Rank != value)
                {
                    this.Item.Rank = value;
                    IsDirty = true;
                }
            }
        }

        public bool RandomEncountersUnlocked
        {
            get
            {
                // The threshold is read from the live configuration on every call, and the
                // comparison is inclusive: with RandomEncounterRank 5, rank 5 unlocks and rank 4
                // does not. The rank-gated flags below follow the same pattern.
                return this.Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.RandomEncounterRank;
            }
        }

        public bool RandomEncountersReinforcementsUnlocked
        {
            get
            {
                // Unlike the rank gates, this flag depends on the configured encounter having been
                // completed.
                return IsEncounterCompleted(DataManager.Instance.GameConfiguration.UnlockConfiguration.RandomEncountersReinforcements);
            }
        }

        public bool MultiplayerUnlocked
        {
            get
            {
                return this.Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.MultiplayerRank;
            }
        }

        public bool EventsUnlocked
        {
            get
            {
                return this.Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.EventsRank;
            }
        }

        public bool SideQuestUnlocked
        {
            get
            {
                return this.Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.SideQuestRank;
            }
        }

        public bool DailyQuestUnlocked
        {
            get
            {
                return this.Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.DailyQuestRank;
            }
        }

        public bool PromotionUnlocked
        {
            get
            {
                return this.Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.PromotionRank;
            }
        }

        public bool FocusTilesUnlocked
        {
            get
            {
                return this.Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.FocusRank;
            }
        }

        public bool ExoticTilesUnlocked
        {
            get
            {
                return this.Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.ExoticRank;
            }
        }

        public bool ForgeUnlocked
        {
            get
            {
                return this.Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.ForgeRank;
            }
        }

        public bool WorldTravelUnlocked
        {
            get
            {
                return this.Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.WorldTravelRank;
            }
        }

        public bool MessageBoxUnlocked
        {
            get
            {
                return this.Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.MessageBoxRank;
            }
        }

        public AIDifficulty DefaultDifficulty
        {
            get
            {
                AIDifficulty defaultDifficulty = null;
                // A null list leaves the result null.
                if (DataManager.Instance.GameConfiguration.UnlockConfiguration.DefaultAIDifficulties != null)
                {
                    // Walks the entries in order and keeps the difficulty of the last entry in an
                    // unbroken run of completed encounters. With entries A, B, C where A and B are
                    // completed, the result is B's difficulty. If only A and C are completed, the
                    // walk stops at B and returns A's. If the first encounter is not completed,
                    // the result is null.
                    foreach (var difficultyUnlock in DataManager.Instance.GameConfiguration.UnlockConfiguration.DefaultAIDifficulties)
                    {
                        if (IsEncounterCompleted(difficultyUnlock.Encounter))
                        {
                            defaultDifficulty = difficultyUnlock.AIDifficulty;
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                return defaultDifficulty;
            }
        }

        public RegionType CurrentRegion
        {
            get
            {
                return this.Item.CurrentRegion;
            }
            set
            {
                if (this.Item.CurrentRegion != value)
                {
                    this.Item.CurrentRegion = value;
                    // The message is sent only on a real change and after the new value is stored,
                    // so receivers read the updated region.
                    Messenger.Default.Send<OnPlayerRegionChangedEvent>(new OnPlayerRegionChangedEvent(this._player));
                    IsDirty = true;
                }
            }
        }

        /// <summary>
        /// City is always unlocked. For any other region, the first configuration entry whose value
        /// matches decides the result. The region counts as unlocked only when that entry's
        /// encounter is completed and the region is no longer waiting in UnlockedRegionsToShow. A
        /// region absent from the configuration is reported locked.
        /// </summary>
        public bool IsRegionUnlocked(RegionType region)
        {
            if (region == RegionType.City)
            {
                return true;
            }

            foreach (var regionUnlock in DataManager.Instance.GameConfiguration.UnlockConfiguration.Regions)
            {
                if (regionUnlock.Value == region)
                    return this.IsEncounterCompleted(regionUnlock.Key) && !this.UnlockedRegionsToShow.Any(r => r == regionUnlock.Value);
            }

            return false;
        }

        public List<Faction> UnlockedFactions
        {
            get
            {
                // Builds a new list on each read, in the configuration's enumeration order,
                // holding each faction whose unlocking encounter is completed.
                List<Faction> factions = new List<Faction>();

                foreach (var factionUnlock in DataManager.Instance.GameConfiguration.UnlockConfiguration.Factions)
                {
                    if (IsEncounterCompleted(factionUnlock.Key))
                    {
                        factions.Add(factionUnlock.Value);
                    }
                }

                return factions;
            }
        }

        public IEnumerable<string> UnlockedCharacterNames
        {
            get
            {
                return Item.UnlockedCharacterNames;
            }
        }

        public void UnlockedCharactersNamesAdd(string name)
        {
            // Names are kept unique; adding an existing name neither duplicates it nor sets
            // IsDirty.
            if (!Item.UnlockedCharacterNames.Contains(name))
            {
                Item.UnlockedCharacterNames.Add(name);
                IsDirty = true;
            }
        }

        /// <summary>
        /// Used as a first-in first-out queue: LastUnlockedCharacterNamesAdd appends names and
        /// LastUnlockedCharacterNamesRemoveFirst takes them from the front.
        /// </summary>
        public IEnumerable<string> LastUnlockedCharacterNames
        {
            get
            {
                return Item.LastUnlockedCharacterNames;
            }
        }

        public void LastUnlockedCharacterNamesAdd(string name)
        {
            if (!Item.LastUnlockedCharacterNames.Contains(name))
            {
                Item.LastUnlockedCharacterNames.Add(name);
                IsDirty = true;
            }
        }

        public void LastUnlockedCharacterNamesRemoveFirst()
        {
            // Removing from an empty queue does nothing and leaves IsDirty alone.
            if (Item.LastUnlockedCharacterNames.Count > 0)
            {
                Item.LastUnlockedCharacterNames.RemoveAt(0);
                IsDirty = true;
            }
        }

		#region Regions
		/// <summary>
		/// Same queue shape as LastUnlockedCharacterNames; while a region sits here,
		/// IsRegionUnlocked still reports it locked.
		/// </summary>
		public IEnumerable<RegionType> UnlockedRegionsToShow
		{
			get
			{
				return Item.UnlockedRegionsToShow;
			}
		}

		public void UnlockedRegionsToShowAdd(RegionType type)
		{
			if (!Item.UnlockedRegionsToShow.Contains(type))
			{
				Item.UnlockedRegionsToShow.Add(type);
				IsDirty = true;
			}
		}

		public void UnlockedRegionsToShowRemoveFirst()
		{
			if (Item.UnlockedRegionsToShow.Count > 0)
			{
				Item.UnlockedRegionsToShow.RemoveAt(0);
				IsDirty = true;
			}
		}
		#endregion

		#region Tutorials
		/// <summary>
		/// Counts distinct indices, since TutorialsCompletedAdd refuses duplicates.
		/// </summary>
		public int TutorialsCompletedCount
		{
			get
			{
				return Item.TutorialsCompleted.Count;
			}
		}

		public void TutorialsCompletedAdd(int tutorialIndex)
		{
			if (!TutorialsCompletedContains(tutorialIndex))
			{
				Item.TutorialsCompleted.Add(tutorialIndex);
				IsDirty = true;
			}
		}

		public bool TutorialsCompletedContains(int tutorialIndex)
		{
			return Item.TutorialsCompleted.Contains(tutorialIndex);
		}

        /// <summary>
        /// Tutorial completion is stored by the scenario type's ProgressIndex, so the scenario id
        /// is first resolved through ScenarioTypeDatabase and its index is then looked up in
        /// TutorialsCompleted.
        /// </summary>
        public bool HasCompletedTutorial(string scenarioId)
        {
            return this.Item.TutorialsCompleted.Contains(DataManager.Instance.ScenarioTypeDatabase.GetScenarioTypeById(scenarioId).ProgressIndex);
        }
		#endregion

		#region TrackedEvent
		public IEnumerable<string> TrackedEventIds
		{
			get
			{
				return Item.TrackedEventIds;
			}
		}

		public void TrackedEventIdsAdd(string eventId)
		{
			if (!Item.TrackedEventIds.Contains(eventId))
			{
				Item.TrackedEventIds.Add (eventId);
				IsDirty = true;
			}
		}

		public void TrackedEventIdsRemove(string eventId)
		{
			if (Item.TrackedEventIds.Contains(eventId))
			{
				Item.TrackedEventIds.Remove (eventId);
				IsDirty = true;
			}
		}

		public void ClearTrackedEvents()
		{
			// Clears both the tracked event list and the side-quest key/value map, and marks the
			// record dirty even when both were already empty.
			Item.TrackedEventIds.Clear();
			Item.TrackedSideQuestEventIds.Clear ();
			IsDirty = true;
		}

		public void TrackedEventQuestEventIdsAdd(string key, string value)
		{
			// The first value stored for a key wins; adding again with the same key leaves the old
			// value in place and IsDirty unchanged.
			if(!Item.TrackedSideQuestEventIds.ContainsKey(key))
			{
				Item.TrackedSideQuestEventIds.Add (key, value);
				IsDirty = true;
			}
		}

		public string TrackedEventQuestEventIdsGetValue(string key)
		{
			if(Item.TrackedSideQuestEventIds.ContainsKey(key))
			{
				return Item.TrackedSideQuestEventIds[key];
			}
			// A missing key yields null rather than throwing.
			return null;
		}

		public void TrackedEventQuestEventIdsRemove(string key)
		{
			if(Item.TrackedSideQuestEventIds.ContainsKey(key))
			{
				Item.TrackedSideQuestEventIds.Remove (key);
				IsDirty = true;
			}
		}
		#endregion
		#region Achievements
		public void UnlockedAchievementIdsAdd(string value)
		{
			// Ids are kept unique; a repeat add changes nothing.
			if (!Item.UnlockedAchievementIds.Contains(value)) 
			{
				Item.UnlockedAchievementIds.Add(value);
				IsDirty = true;
			}
		}

		public bool UnlockedAchievementIdsContains(string value)
		{
			return Item.UnlockedAchievementIds.Contains(value);
		}
		#endregion

		public bool LootIncentivePopupUnlocked
		{
			get
			{
				// Gated by completing the configured encounter, not by rank.
				return IsEncounterCompleted(DataManager.Instance.GameConfiguration.UnlockConfiguration.LootIncentivePopup);
			}
		}

        /// <summary>
        /// Write-only; replaces the whole daily bounty record and marks it dirty without comparing.
        /// </summary>
        public DailyBountiesProgressItem DailyBountiesProgression
        {
            set
            {
                this.Item.DailyBountiesProgression = value;
                IsDirty = true;
            }
        }

        public string GetDailyBountyProgressionId()
        {
            return Item.DailyBountiesProgression.DailyBountiesDataId;
        }

        public double GetDailyBountyNextResetTime()
        {
            return Item.DailyBountiesProgression.NextResetTime;
        }

        public int GetDailyBountyProgress(string dailyBountyId)
        {
            // A bounty with no entry yet reports zero progress.
            if (Item.DailyBountiesProgression.DailyBountyProgressions.ContainsKey(dailyBountyId))
                return Item.DailyBountiesProgression.DailyBountyProgressions[dailyBountyId].Progress;

            return 0;
        }

        public void IncrementDailyBountyProcress(string dailyBountyId)
        {
            // The entry is created on first increment, then its Progress is raised by one; every
            // call marks the record dirty.
            if (!Item.DailyBountiesProgression.DailyBountyProgressions.ContainsKey(dailyBountyId))
                Item.DailyBountiesProgression.DailyBountyProgressions[dailyBountyId] = new DailyBountyStateItem();
            
            Item.DailyBountiesProgression.DailyBountyProgressions[dailyBountyId].Progress += 1;
            IsDirty = true;
        }

        public void ResetDailyBountiesProgression(DateTime nextReset)
        {
            // Clears the per-bounty counters. It stores the next reset as milliseconds since
            // TimeUtil.EpochUTC, so a reset one second after that epoch stores 1000. It then picks
            // the bounty data for the rank of DataManager's current player rather than this
            // instance's Rank.
            Item.DailyBountiesProgression.DailyBountyProgressions.Clear();
            Item.DailyBountiesProgression.NextResetTime = nextReset.Subtract(TimeUtil.EpochUTC).TotalMilliseconds;
            Item.DailyBountiesProgression.DailyBountiesDataId = DataManager.Instance.DailyBountiesDatabase.GetDailyBountiesDataForRank(DataManager.Instance.CurrentPlayer.Progression.Rank).Id;
            IsDirty = true;
        }

        public bool DailyBountiesUnlocked
        {
            get
            {
                return Rank >= DataManager.Instance.GameConfiguration.UnlockConfiguration.DailyBountiesRank;
            }
        }

        public bool IsEncounterCompleted(Encounter encounter)
		{
			// Completion means only that the encounter's Id is a key in the player's
			// EncounterCompletions; ratings and timestamps are not consulted.
			return this._player.EncounterCompletions.ContainsKey(encounter.Id);
		}

		public int GetRating(Encounter encounter)
		{
			int rating = 0;
			// An uncompleted encounter rates 0.
			if(IsEncounterCompleted(encounter))
			{
				rating = this._player.EncounterCompletions[encounter.Id].Rating;
			}
			
			return rating;
		}

		public bool IsCharacterShardCollected(Encounter encounter)
		{
			bool collected = false;
			
			// Without a completion record, the shard counts as not collected.
			if(_player.EncounterCompletions.ContainsKey(encounter.Id))
			{
				// Example: loot taken today at 10:00 with the last refresh at 09:00 counts as
				// collected. A refresh at 11:00, or loot taken yesterday, does not.
				double rewardTimestamp = _player.EncounterCompletions[encounter.Id].LastRewardCharacterLootTimestamp;
				double refreshTimestamp = _player.EncounterCompletions[encounter.Id].LastRewardCharacterRefreshTimestamp;
				
				// Collected when the loot was taken on the same calendar date as the current server
				// time and no refresh happened after it.
				collected = TimeTracker.Instance.ServerTime.Date == TimeTracker.ConvertServerDate(rewardTimestamp).Date && refreshTimestamp < rewardTimestamp;
			}
			
			return collected;
		}

		public int GetRefreshRewardUseCount(Encounter encounter)
		{
			int useCount = 0;
			if(_player.EncounterCompletions.ContainsKey(encounter.Id))
			{
				// The stored count is returned as is, with no date check here; an encounter
				// without a record gives 0.
				useCount = _player.EncounterCompletions[encounter.Id].RewardCharacterRefreshCountToday;
			}

			return useCount;
		}

		public void Update (PlayerProgressionItem item)
		{
			// Takes the given record as is; IsDirty is not touched.
			Item = item;
			
			if (Item == null)
			{
				Item = new PlayerProgressionItem ();
			}

			// Each null collection gets an empty one, so the Add, Contains and Count members above
			// need no null checks; collections that already exist are kept.
			if (this.Item.QuestProgression == null)
			{
				this.Item.QuestProgression = new Dictionary<string, QuestStateItem>();
			}

			if (this.Item.UnlockedCharacterNames == null)
			{
				this.Item.UnlockedCharacterNames = new List<string>();
			}

			if (this.Item.LastUnlockedCharacterNames == null)
			{
				this.Item.LastUnlockedCharacterNames = new List<string>();
			}

			if (this.Item.TutorialsCompleted == null)
			{
				this.Item.TutorialsCompleted = new List<int>();
			}

			if (this.Item.UnlockedRegionsToShow == null)
			{
				this.Item.UnlockedRegionsToShow = new List<RegionType>();
			}

			if (this.Item.TrackedEventIds == null)
			{
				this.Item.TrackedEventIds = new List<string>();
			}

			if (this.Item.TrackedSideQuestEventIds == null)
			{
				this.Item.TrackedSideQuestEventIds = new Dictionary<string, string>();
			}

			if (this.Item.UnlockedAchievementIds == null)
			{
				this.Item.UnlockedAchievementIds = new List<string>();
			}

            // A missing bounty record gets an empty progress map, so the daily bounty methods can
            // index into it.
            if (Item.DailyBountiesProgression == null)
            {
                var dailybounties = new DailyBountiesProgressItem();
                dailybounties.DailyBountyProgressions = new Dictionary<string, DailyBountyStateItem>();
                dailybounties.DailyBountiesDataId = string.Empty;
                this.Item.DailyBountiesProgression = dailybounties;
            }
		}
    }
}
