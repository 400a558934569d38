/*
 * Turns a matchmaking opponent into a playable encounter. It takes the first encounter of the
 * event's first quest, stamps it with the opponent's rank, event and identity, and replaces its
 * enemies with the opponent's crew. It returns null when the first quest slot holds null.
 */
using System;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Multiplayer;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

namespace Lorrorio.SabersEdge.Multiplayer
{
    public static class MultiplayerManager
    {
        public static Encounter CreateMultiplayerEncounters(MultiplayerEvent multiplayerEvent, MatchmakingOpponent opponent)
        {
            Quest currentQuest = multiplayerEvent.Data.QuestEntityData.Quests[0];
            if (currentQuest == null)
            {
                return null;
            }

            // The template encounter object is modified in place and returned; no copy is made
            // here.
            Encounter encounter = currentQuest.Encounters[0];
            encounter.Type = currentQuest.Type;
            encounter.LevelRating = opponent.ReputationRank;
            encounter.EventInfo = multiplayerEvent;
            encounter.MultiplayerOpponent = opponent;
            encounter.Enemies.Clear();
            encounter.EnemyIds.Clear();
            // Initialize runs after the enemy lists are cleared and before the opponent's
            // characters are added. It drops the cached difficulties, which the getter then
            // rebuilds from the template's ids, so they are cleared after it.
            encounter.Initialize();
            encounter.EnemyDifficulties.Clear();

            Player player = new Player(opponent.Name);
            player.Inventory = new PlayerInventory(player, new Currency());

            PlayerCrew crew = new PlayerCrew(player);
            crew.Load(opponent.Characters);
            // Each crew character becomes one enemy with default behaviour and the shared
            // multiplayer difficulty. Enemies and EnemyDifficulties are filled in the same loop,
            // so they keep equal length and matching order.
            foreach (var character in crew.InCrewCharacters)
            {
                character.SetAsMultiplayer();
                Enemy enemy = new Enemy()
                {
                    Character = character,
                    BehaviorType = BehaviorType.Default,
                    ActionModifiers = DataManager.Instance.GameConfiguration.AIConfiguration.DefaultActionModifiers,
                };
                encounter.Enemies.Add(enemy);
                encounter.EnemyDifficulties.Add(DataManager.Instance.GameConfiguration.AIConfiguration.MultiplayerDifficulty);
            }

            return encounter;
        }
    }
}
