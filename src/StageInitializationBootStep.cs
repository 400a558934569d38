/*
 * Builds the AI side of the current encounter and sets up the gameplay stage. Enemies are added to
 * the AI crew and made active, while reinforcements are added to the crew and queued as
 * AIReinforcement entries; in multiplayer encounters every character is flagged as multiplayer. It
 * then instantiates the character placement prefab as "Stage" and initializes the stage, advanced
 * fight rules and grid managers from the encounter. The encounter must already be set, which an
 * earlier SceneDataLoadingBootStep ensures in the main game procedure.
 */
using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

public class StageInitializationBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        var encounter = TransitionManager.Instance.Encounter;

        var aiPlayer = DataManager.Instance.AIPlayer;

        // The AI player is initialized before any characters are added, so it starts this
        // encounter from that initialized state.
        aiPlayer.Initialize();

        foreach (var enemy in encounter.Enemies)
        {
            var character = new Character(enemy.Character);

            if (encounter.Type == QuestType.Multiplayer)
            {  
                character.SetAsMultiplayer();
            }

            aiPlayer.Crew.AddCharacterAndEquipment(character);
            // Only enemies join the active crew; reinforcements stay in the crew until used.
            aiPlayer.Crew.AddToActiveCrew(character);
        }

        foreach (var reinforcement in encounter.Reinforcements)
        {
            var character = new Character(reinforcement.Character);

            if (encounter.Type == QuestType.Multiplayer)
            {   
                character.SetAsMultiplayer();
            }

            // Pairs the character with the encounter's behavior type for that reinforcement.
            var air = new AIReinforcement(character, reinforcement.BehaviorType);
            aiPlayer.Crew.AddCharacterAndEquipment(character);
            aiPlayer.Reinforcements.Add(air);
        }

        var characterPlacementPrefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Environments/Prefabs/Prefab_CharacterPlacement") as GameObject;
        // Placed at the world origin with no rotation.
        var characterPlacement = Object.Instantiate(characterPlacementPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
        characterPlacement.name = "Stage";

        var quest = DataManager.Instance.QuestDatabase.GetQuestForEncounter(encounter);
        // Stays null when no quest matches the encounter, and that null is passed straight to the
        // rules manager.
        AdvancedFightRules advancedFightRules = null;
        if (quest != null)
        {
            advancedFightRules = quest.AdvancedFightRules;
        }

        var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
        gameplayManager.StageManager.InitializeEncounter(encounter);
        gameplayManager.AdvancedFightRulesManager.Initialize(advancedFightRules);
        // All three managers take the same encounter, so each is set up for this fight.
        gameplayManager.GridManager.Initialize(encounter);

        // The listener pos needs to be set for accurate 3D sounds that don't move
        if (MasterAudio.Instance != null)
        {
            MasterAudio.Instance.transform.position = gameplayManager.CameraManager.StageCamera.transform.position;
        }

        yield return null;
    }
}
