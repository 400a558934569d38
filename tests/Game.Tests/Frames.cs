using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using Host;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// The engine's frames as the tests run them while the game waits on the server stand-in, and a new guest's first
    /// run as host/ starts it.
    /// </summary>
    internal static class Frames
    {
        /// <summary>Runs frames of 20 ms until done, for at most the given seconds of wall-clock time.</summary>
        internal static void RunFramesUntil(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (!done() && DateTime.UtcNow < end)
            {
                EngineHost.Frame(0.02f);
                System.Threading.Thread.Sleep(5);
            }
        }

        /// <summary>Runs host/'s frames (in real time) until done, at most the given number of frames.</summary>
        internal static void RunUntil(Func<bool> done, int frames = 300)
        {
            for (int frame = 0; frame < frames && !done(); frame++)
            {
                GameHost.Frame();
            }
        }

        /// <summary>
        /// host/'s start for a new guest, whose first start goes into the harbour fight, run until the fight's first turn;
        /// adds the stage states it went through to states.
        /// </summary>
        internal static StageManager StartToFirstTurn(List<StageState> states)
        {
            GameHost.Start();
            StageManager stage = null;
            for (int frame = 0; frame < 2400 && (stage == null || stage.CurrentStageState != StageState.Idle); frame++)
            {
                GameHost.Frame();
                if (stage == null && Application.loadedLevelName == Scene.MainGameScene)
                {
                    stage = RegisterComponent.GetComponent<GameplayManager>("GameplayManager").StageManager;
                }
                if (stage != null && (states.Count == 0 || states[states.Count - 1] != stage.CurrentStageState))
                {
                    states.Add(stage.CurrentStageState);
                }
            }
            return stage;
        }

        /// <summary>
        /// A new guest's first run up to the world map, in short: the harbour fight won (its enemies' health brought to 0;
        /// FightTests plays it by drags and through the victory screen) and the win paid by the server; then the game
        /// started again, which opens on the world map, booted up to the tap.
        /// </summary>
        internal static void FirstRunToWorldMap()
        {
            StageManager stage = StartToFirstTurn(new List<StageState>());
            foreach (CharacterComponent enemy in stage.PlayerManager.EnemyCharacters)
            {
                enemy.Character.Health = 0;
            }
            stage.PlayerManager.OnStageStateChanged(StageState.Idle);
            string harbour = TransitionManager.Instance.Encounter.Id;
            for (int frame = 0; frame < 300 && !DataManager.Instance.CurrentPlayer.EncounterCompletions.ContainsKey(harbour); frame++)
            {
                GameHost.Frame();
            }
            StartToWorldMap();
        }

        /// <summary>host/'s start for a player past the first run: the title's boot, then the world map's, each ended by the loading screen's tap.</summary>
        internal static void StartToWorldMap()
        {
            var recipient = new object();
            int loadings = 0;
            Messenger.Default.Register<BootEvent>(recipient, e => loadings += e.Type == BootEventType.LoadingCompleted ? 1 : 0);
            GameHost.Start();
            for (int frame = 0; frame < 2400 && loadings < 2; frame++)
            {
                GameHost.Frame();
            }
            Messenger.Default.Unregister<BootEvent>(recipient);
        }

        /// <summary>A serialized (non-public) field's value, declared on the target's type or one it derives from.</summary>
        internal static T Field<T>(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);
        }
    }
}
