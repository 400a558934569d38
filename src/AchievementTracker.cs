/*
 * Turns gameplay, crew, loot, forging and message events into platform achievement reports. Game
 * code calls the On... hooks, and each one looks up AchievementData by name with
 * GetAchievementById and compares a counter with its TargetCompletions. Progress then goes through
 * SetAchievementStep and completion through UnlockAchievement, and both end in ReportProgress on
 * Unity's Social API. AchievementPlatformID picks the store-specific id for each name. Turn,
 * defeat and melee state lives in fields that OnEncounterStarted resets, so that hook must run
 * before an encounter's OnTurnEnd, OnAttack and OnOpponentDefeated calls; the other counters come
 * from the current player's tracking data.
 */
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using SocialPlatforms = UnityEngine.SocialPlatforms;

using Lorrorio.Unity.BuildTools;


public class AchievementTracker {
    const int kNbUniqueWearablesLooted = 56;
    /// <summary>
    /// Encounter ids compared with result.Encounter.Id in OnEncounterCompleted; each one selects
    /// one of achievement_story_1 to achievement_story_5.
    /// </summary>
    const string XUCO = "888bc3ad-e148-44ae-aed8-e3b4eb49107d";
    const string SHAHIR = "3a731180-214a-4bc8-8bc1-8cda01510981";
    const string ONURION = "4bd44e6c-37ab-48f1-8738-e542d03628cf";
    const string CLAY = "506027e4-f4b5-43b9-b483-78723da863a7";
    const string FLINT = "0ea8dce3-091c-44e9-af5f-3f9c180d3aeb";
    /// <summary>
    /// Faction ids compared with each enemy's faction in OnEncounterStarted, selecting
    /// achievement_story_6, 7 or 8.
    /// </summary>
    const string FACTION_TH = "c6b6fedb-48d6-46e0-98d5-29ac0803e6c1";
    const string FACTION_SR = "2eb10af9-f5de-4ea5-87e5-27863ec8d36c";
    const string FACTION_BP = "8982544a-82fe-4218-ba09-c41f9e0adffc";

    /// <summary>
    /// Serves as two thresholds: the minimum combo connection count for achievement_grid_3, and the
    /// number of crew members at the required level for achievement_character_2.
    /// </summary>
    private const int CHARACTER_CREW_ACTIVE_1 = 4;

    /// <summary>
    /// Per-encounter state, cleared by ResetEncounterData at construction and on every
    /// OnEncounterStarted.
    /// </summary>
    int _nbTurns;
    int _nbOpponentsDefeated;
    bool _allMeleeAttacks;

    List<AchievementData> _achievementItemData;

    /// <summary>
    /// Scale for every reported value: 1 on Google Play builds and 100 elsewhere. A step reports
    /// _factor * count / target, so with count 3 and target 10 Google Play gets 0.3 and other
    /// stores get 30. UnlockAchievement reports _factor itself, which is the value a step gives
    /// when count equals target.
    /// </summary>
    float _factor = BuildInfo.AppStoreId == StoreId.GooglePlay ? 1 : 100;

    public AchievementTracker() {
        ResetEncounterData();
        LoadAchievementsData();
    }

    void ResetEncounterData() {
        _nbTurns = 0;
        _nbOpponentsDefeated = 0;
        // Starts true, so an encounter with no attacks still counts as all-melee; OnAttack can
        // only clear it.
        _allMeleeAttacks = true;
    }
    private void LoadAchievementsData() {
        try
        {
            // Any exception is swallowed and leaves _achievementItemData null, and
            // AchievementPlatformID returns null while it stays null.
            _achievementItemData = ServiceLocator.Get<IDataService>().AchievementsData.ToList();
        }
        catch (Exception)
        {
        }
     }
    private String AchievementPlatformID(String achievementID) {
        String achID = null;
        if (_achievementItemData == null) return null;
        // The store decides first: Google Play and Amazon builds use their own id on any runtime,
        // and other builds use IosID on iPhone and GoogleID on anything else.
        if (BuildInfo.AppStoreId == StoreId.GooglePlay) {
            achID = GetAchievementById(achievementID).GoogleID;
        }
        else if(BuildInfo.AppStoreId == StoreId.Amazon) {
            achID = GetAchievementById(achievementID).AmazonID;
        }

        else {
            if (Application.platform == RuntimePlatform.IPhonePlayer) {
                achID = GetAchievementById(achievementID).IosID;
            }
            else {
                achID = GetAchievementById(achievementID).GoogleID;
            }
        }
        return achID;
    }

    private AchievementData GetAchievementById(string id) {
        // Matches on AchievementName, not on Id, and returns null when no entry has that name.
        return _achievementItemData.Find(c => c.AchievementName.Equals(id));
    }

    public void OnTurnEnd() {
        // Counts ended turns; OnCombo tests for zero and OnEncounterCompleted for at most one.
        _nbTurns++;
    }

    public void OnOpponentDefeated(int nbOpponentsDefeated) {
        // Overwritten, not incremented: the caller passes the encounter's running total, which
        // OnEncounterCompleted compares with the achievement_battle_3 target.
        _nbOpponentsDefeated = nbOpponentsDefeated;
    }

    public void OnAttack(bool isMelee) {
        // Logical AND, so one non-melee attack keeps this false until the next ResetEncounterData.
        _allMeleeAttacks &= isMelee;
    }

    public void OnCombo(ComboInfo comboInfo) {
        Player player = DataManager.Instance.CurrentPlayer;

        // achievement_battle_5 needs a combo before any turn has ended, with exactly as many
        // connections as its target and a first connection whose active ability is AttackRanged.
        if (_nbTurns == 0 && comboInfo.Connections.Count == GetAchievementById("achievement_battle_5").TargetCompletions && comboInfo.Connections[0].CharacterComponent.ActiveAbility.Equals(AbilityType.AttackRanged)) {
            UnlockAchievement(AchievementPlatformID("achievement_battle_5"), GetAchievementById("achievement_battle_5"));
        }

        if (comboInfo.Connections.Count >= CHARACTER_CREW_ACTIVE_1) {
            UnlockAchievement(AchievementPlatformID("achievement_grid_3"), GetAchievementById("achievement_grid_3"));
        }
		// Progress for achievement_grid_2 is reported only from the second combo action on; with
		// target 20 and 5 actions, a non-Google build reports 100 * 5 / 20 = 25.
		if (player.Tracking.NbComboActions >= 2) {
			SetAchievementStep(AchievementPlatformID("achievement_grid_2"), Mathf.Min(100f, _factor * player.Tracking.NbComboActions / GetAchievementById("achievement_grid_2").TargetCompletions));
		}

        // The unlock uses >=, so it also fires after the count has passed the target; repeated
        // unlocks of a known achievement are filtered in UnlockAchievement.
        if (player.Tracking.NbComboActions >= GetAchievementById("achievement_grid_2").TargetCompletions) {
            UnlockAchievement(AchievementPlatformID("achievement_grid_2"), GetAchievementById("achievement_grid_2"));
        }
    }

    public void OnFocusAction() {
        PlayerTracking tracking = DataManager.Instance.CurrentPlayer.Tracking;

        // Progress is reported on every focus action and capped at 100 by Mathf.Min.
        SetAchievementStep(AchievementPlatformID("achievement_grid_1"), Mathf.Min(100f, _factor * tracking.NbFocusActions / GetAchievementById("achievement_grid_1").TargetCompletions));
        if (tracking.NbFocusActions >= GetAchievementById("achievement_grid_1").TargetCompletions) {
            UnlockAchievement(AchievementPlatformID("achievement_grid_1"), GetAchievementById("achievement_grid_1"));
        }
    }

    public void OnReceivedPlayerProfile() {
        int nbCharactersInCrew = DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters.Count();

        // Both crew-size achievements take their progress from the same in-crew count, each
        // against its own target.
        SetAchievementStep(AchievementPlatformID("achievement_character_3"), Mathf.Min(100f, _factor * nbCharactersInCrew / GetAchievementById("achievement_character_3").TargetCompletions));
        SetAchievementStep(AchievementPlatformID("achievement_character_4"), Mathf.Min(100f, _factor * nbCharactersInCrew / GetAchievementById("achievement_character_4").TargetCompletions));
		// At most one unlock per call: achievement_character_4 is checked only when the count is
		// below the achievement_character_3 target.
		if (nbCharactersInCrew >= GetAchievementById("achievement_character_3").TargetCompletions) {
            UnlockAchievement(AchievementPlatformID("achievement_character_3"), GetAchievementById("achievement_character_3"));
        }
        else if (nbCharactersInCrew >= GetAchievementById("achievement_character_4").TargetCompletions) {
            UnlockAchievement(AchievementPlatformID("achievement_character_4"), GetAchievementById("achievement_character_4"));
        }
    }

    public void OnEncounterStarted(Encounter encounter) {

        // Every enemy is checked, so an encounter with several factions can unlock several story
        // achievements; repeats of one faction are filtered by the ids that UnlockAchievement
        // records.
        encounter.Enemies.ForEach(c => {
            if (c.Character.Profile.Faction.Id.Equals(FACTION_TH)) {
                UnlockAchievement(AchievementPlatformID("achievement_story_6"), GetAchievementById("achievement_story_6"));
            }
            else if (c.Character.Profile.Faction.Id.Equals(FACTION_SR)) {
                UnlockAchievement(AchievementPlatformID("achievement_story_7"), GetAchievementById("achievement_story_7"));
            }
            else if (c.Character.Profile.Faction.Id.Equals(FACTION_BP)) {
                UnlockAchievement(AchievementPlatformID("achievement_story_8"), GetAchievementById("achievement_story_8"));
            }
        });
        // Counters are reset after the faction checks; this starts the per-encounter tracking that
        // OnEncounterCompleted reads.
        ResetEncounterData();
    }

    public void OnEncounterCompleted(EncounterCompletedResult result, GameResult victory) {

        // Nothing is reported for any result other than Victory.
        if (victory == GameResult.Victory) {
            if (result.Encounter.Type == QuestType.Multiplayer) {
                UnlockAchievement(AchievementPlatformID("achievement_multiplayer_1"), GetAchievementById("achievement_multiplayer_1"));
            }

            if (_allMeleeAttacks) {
                UnlockAchievement(AchievementPlatformID("achievement_battle_1"), GetAchievementById("achievement_battle_1"));
            }
            if (_nbOpponentsDefeated >= GetAchievementById("achievement_battle_3").TargetCompletions) {
                UnlockAchievement(AchievementPlatformID("achievement_battle_3"), GetAchievementById("achievement_battle_3"));
            }
            // noDeaths can be true only when a GameplayManager is registered. It turns false as
            // soon as one player character is below MaxHealth, so achievement_battle_4 needs every
            // player character at full health.
            GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
            bool noDeaths = gameplayManager != null;
            if (gameplayManager != null) {
                foreach (CharacterComponent characterComponent in gameplayManager.StageManager.PlayerManager.PlayerCharacters) {
                    if (characterComponent.Character.Health < characterComponent.Character.MaxHealth) {
                        noDeaths = false;
                        break;
                    }
                }
            }
            // Zero or one ended turn qualifies for achievement_battle_2.
            if (_nbTurns <= 1) {
                UnlockAchievement(AchievementPlatformID("achievement_battle_2"), GetAchievementById("achievement_battle_2"));
            }
            if (noDeaths) {
                UnlockAchievement(AchievementPlatformID("achievement_battle_4"), GetAchievementById("achievement_battle_4"));
            }
            // At most one story achievement per victory, chosen by encounter id.
            if (result.Encounter.Id == XUCO) {
                UnlockAchievement(AchievementPlatformID("achievement_story_1"), GetAchievementById("achievement_story_1"));
            }
            else if (result.Encounter.Id == SHAHIR) {
                UnlockAchievement(AchievementPlatformID("achievement_story_2"), GetAchievementById("achievement_story_2"));
            }
            else if (result.Encounter.Id == ONURION) {
                UnlockAchievement(AchievementPlatformID("achievement_story_3"), GetAchievementById("achievement_story_3"));
            }
            else if (result.Encounter.Id == CLAY) {
                UnlockAchievement(AchievementPlatformID("achievement_story_4"), GetAchievementById("achievement_story_4"));
            }
            else if (result.Encounter.Id == FLINT) {
                UnlockAchievement(AchievementPlatformID("achievement_story_5"), GetAchievementById("achievement_story_5"));
            }

            PlayerTracking tracking = DataManager.Instance.CurrentPlayer.Tracking;
            // Without tracking data the progression achievements below are skipped, but everything
            // above has already been reported.
            if (tracking == null) {
                return;
            }
            // The three progression achievements share NbEncountersCompleted and differ only in
            // target. With 12 encounters and targets 10, 50 and 100, a non-Google build reports
            // 100 (capped from 120), 24 and 12, and unlocks only the first.
            SetAchievementStep(AchievementPlatformID("achievement_progression_1"), Mathf.Min(100f, _factor * tracking.NbEncountersCompleted / GetAchievementById("achievement_progression_1").TargetCompletions));
			if (tracking.NbEncountersCompleted >= GetAchievementById("achievement_progression_1").TargetCompletions) {
                UnlockAchievement(AchievementPlatformID("achievement_progression_1"), GetAchievementById("achievement_progression_1"));
            }

            SetAchievementStep(AchievementPlatformID("achievement_progression_2"), Mathf.Min(100f, _factor * tracking.NbEncountersCompleted / GetAchievementById("achievement_progression_2").TargetCompletions));
			if (tracking.NbEncountersCompleted >= GetAchievementById("achievement_progression_2").TargetCompletions) {
				UnlockAchievement(AchievementPlatformID("achievement_progression_2"), GetAchievementById("achievement_progression_2"));
			}

			SetAchievementStep(AchievementPlatformID("achievement_progression_3"), Mathf.Min(100f, _factor * tracking.NbEncountersCompleted / GetAchievementById("achievement_progression_3").TargetCompletions));
			if (tracking.NbEncountersCompleted >= GetAchievementById("achievement_progression_3").TargetCompletions) {
                UnlockAchievement(AchievementPlatformID("achievement_progression_3"), GetAchievementById("achievement_progression_3"));
            }
        }
    }

    public void CheckForExperiencedCrewAchievement() {
        var nbCharactersCrewLevelUp2 = 0;
        foreach (Character character in DataManager.Instance.CurrentPlayer.Crew.InCrewCharacters) {
            // The achievement_character_2 target is used as a level threshold here. The loop
            // unlocks and stops at the fourth qualifying crew member, and reports nothing if fewer
            // than four qualify.
            if (character.Level >= GetAchievementById("achievement_character_2").TargetCompletions) {
                nbCharactersCrewLevelUp2++;
            }
            if (nbCharactersCrewLevelUp2 >= CHARACTER_CREW_ACTIVE_1) {
                UnlockAchievement(AchievementPlatformID("achievement_character_2"), GetAchievementById("achievement_character_2"));
                break;
            }
        }
    }
    public void OnGachaLoot() {
        // Each loot counter reports progress on every call, but unlocks only on the call where the
        // counter equals its target exactly.
        SetAchievementStep(AchievementPlatformID("achievement_progression_4"), Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbGachaLoot / GetAchievementById("achievement_progression_4").TargetCompletions));
        if (DataManager.Instance.CurrentPlayer.Tracking.NbGachaLoot == GetAchievementById("achievement_progression_4").TargetCompletions) {
            UnlockAchievement(AchievementPlatformID("achievement_progression_4"), GetAchievementById("achievement_progression_4"));
        }

        SetAchievementStep(AchievementPlatformID("achievement_loot_1"), Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbGachaCommonItemLoot / GetAchievementById("achievement_loot_1").TargetCompletions));
        if (DataManager.Instance.CurrentPlayer.Tracking.NbGachaCommonItemLoot == GetAchievementById("achievement_loot_1").TargetCompletions) {
            UnlockAchievement(AchievementPlatformID("achievement_loot_1"), GetAchievementById("achievement_loot_1"));
        }

        SetAchievementStep(AchievementPlatformID("achievement_loot_2"), Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbGachaEpicItemLoot / GetAchievementById("achievement_loot_2").TargetCompletions));
        if (DataManager.Instance.CurrentPlayer.Tracking.NbGachaEpicItemLoot == GetAchievementById("achievement_loot_2").TargetCompletions) {
            UnlockAchievement(AchievementPlatformID("achievement_loot_2"), GetAchievementById("achievement_loot_2"));
        }

        SetAchievementStep(AchievementPlatformID("achievement_loot_3"), Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbGachaLegendaryLoot / GetAchievementById("achievement_loot_3").TargetCompletions));
        if (DataManager.Instance.CurrentPlayer.Tracking.NbGachaLegendaryLoot == GetAchievementById("achievement_loot_3").TargetCompletions) {
            UnlockAchievement(AchievementPlatformID("achievement_loot_3"), GetAchievementById("achievement_loot_3"));
        }
    }

    public void OnCharacterLevelUp(Character character) {
        // The target acts as a level threshold, and the crew-wide level check follows on every
        // level-up.
        if (character.Level >= GetAchievementById("achievement_character_1").TargetCompletions) {
            UnlockAchievement(AchievementPlatformID("achievement_character_1"), GetAchievementById("achievement_character_1"));
        }
        CheckForExperiencedCrewAchievement();
    }

    public void OnForge(Gear gear) {
        // Any forged Legendary gear unlocks achievement_forging_4, whatever the counts.
        if (gear.RarityLevel == RarityLevel.Legendary) {
            UnlockAchievement(AchievementPlatformID("achievement_forging_4"), GetAchievementById("achievement_forging_4"));
        }
        
        // forging_1 to forging_3 share NbWeaponsFusioned against different targets and, like the
        // loot achievements, unlock only when the counter equals a target.
        SetAchievementStep(AchievementPlatformID("achievement_forging_1"), Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned / GetAchievementById("achievement_forging_1").TargetCompletions));
        if (DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned == GetAchievementById("achievement_forging_1").TargetCompletions) {
            UnlockAchievement(AchievementPlatformID("achievement_forging_1"), GetAchievementById("achievement_forging_1"));
        }

		SetAchievementStep(AchievementPlatformID("achievement_forging_2"), Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned / GetAchievementById("achievement_forging_2").TargetCompletions));
		if (DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned == GetAchievementById("achievement_forging_2").TargetCompletions) {
            UnlockAchievement(AchievementPlatformID("achievement_forging_2"), GetAchievementById("achievement_forging_2"));
        }

		SetAchievementStep(AchievementPlatformID("achievement_forging_3"), Mathf.Min(100f, _factor * DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned / GetAchievementById("achievement_forging_3").TargetCompletions));
		if (DataManager.Instance.CurrentPlayer.Tracking.NbWeaponsFusioned == GetAchievementById("achievement_forging_3").TargetCompletions) {
            UnlockAchievement(AchievementPlatformID("achievement_forging_3"), GetAchievementById("achievement_forging_3"));
        }
    }

    public void OnClaimMessage(Message message) {
        if (message.Type == MessageType.MultiplayerParticipationReward && message.MultiplayerEventStatus != null) {
            // The rank is shifted by one before the comparison, so a Rank of 0 becomes 1.
            int rank = message.MultiplayerEventStatus.Rank +1;
            // All four are checked independently: with rank 5, an achievement whose target is 10
            // unlocks and one whose target is 3 does not.
            CheckMultiplayerEventRankAchievement("achievement_multiplayer_2", rank);
            CheckMultiplayerEventRankAchievement("achievement_multiplayer_3", rank);
            CheckMultiplayerEventRankAchievement("achievement_multiplayer_4", rank);
            CheckMultiplayerEventRankAchievement("achievement_multiplayer_5", rank);
        }
    }

    void CheckMultiplayerEventRankAchievement(string achivementName, int rank) {
        AchievementData achievement = GetAchievementById(achivementName);
        // A name with no AchievementData is skipped; a rank at or below the target unlocks.
        if (achievement != null && rank <= achievement.TargetCompletions) {
            UnlockAchievement(AchievementPlatformID(achivementName), achievement);
        }
    }

    void SetAchievementStep(string id, float percentage) {
        // Editor runs report nothing.
        if (Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.WindowsEditor) {
            return;
        }

        // Google Play receives the float unchanged, and other stores receive it truncated to an
        // int, so 33.9 becomes 33.
        if (BuildInfo.AppStoreId == StoreId.GooglePlay) {
            ReportProgress(id, percentage);
        }
        else {
            ReportProgress(id, (int)percentage);
        }
    }

    void UnlockAchievement(string platformId, AchievementData achievement) {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor) {
            return;
        }
        // A null or empty platform id is logged and nothing is reported.
        if (String.IsNullOrEmpty(platformId)) {
            Debug.LogError(" Failed to load achievement data ");
        }
        else {
            if (achievement != null) {
                // A known achievement reports once: its id is recorded in the player's progression
                // after reporting, and later calls report nothing. Without AchievementData the
                // report goes out on every call.
                if (!DataManager.Instance.CurrentPlayer.Progression.UnlockedAchievementIdsContains(achievement.Id)) {
                    ReportProgress(platformId, _factor);
                    DataManager.Instance.CurrentPlayer.Progression.UnlockedAchievementIdsAdd(achievement.Id);
                }
            }
            else {
                ReportProgress(platformId, _factor);
            }
        }
    }

    private void ReportProgress(string platformId, double progress) {
        // Android Google Play builds report only when Play Games is authenticated; every other
        // case needs a non-null Social.Active.localUser. The callback ignores success and failure,
        // and nothing retries.
        if (Application.platform == RuntimePlatform.Android && (BuildInfo.AppStoreId == StoreId.GooglePlay)) {
            if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()) {
                        Social.ReportProgress(platformId, progress, (bool b) => { });
                    }
                }
                else {
            if (Social.Active.localUser != null) {
                Social.ReportProgress(platformId, progress, (bool b) => { });
            }
        }
    }
}
