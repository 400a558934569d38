using System;
using System.Collections.Generic;
using System.IO;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The game's own glue under the boot and the scene changes: the object registry, the scene
    /// TransitionManager loads, and the server clock that event expiry rests on.
    /// </summary>
    public class OwnClassesTests
    {
        private readonly List<string> _loadedScenes = new List<string>();

        public OwnClassesTests()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Game.slnx")))
            {
                dir = dir.Parent;
            }
            Directory.SetCurrentDirectory(dir.FullName);
            EngineHost.Reset();
            EngineHost.SceneLoader = name => _loadedScenes.Add(name);
        }

        [Fact]
        public void RegistryFindsAnObjectByIdUntilItIsDestroyed()
        {
            // The tracker made on first use registers itself, so the boot step finds it and loads
            // no prefab (there is none to load here).
            TimeTracker tracker = TimeTracker.Instance;
            var step = new AddTimeTracker().Run();
            while (step.MoveNext())
            {
            }

            Assert.Same(tracker.gameObject, RegisterComponent.GetGameObject("TimeTracker"));
            Assert.Same(tracker, RegisterComponent.GetComponent<TimeTracker>("TimeTracker"));
            Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(TimeTracker)));
            Assert.Null(RegisterComponent.GetGameObject("Popup"));

            // An inactive object is found too; a destroyed one no longer is.
            var popup = new GameObject("Popup");
            popup.AddComponent<RegisterComponent>().Id = "Popup";
            popup.SetActive(false);
            Assert.Same(popup, RegisterComponent.GetGameObject("Popup"));

            UnityEngine.Object.Destroy(popup);
            EngineHost.Frame(0.02f);
            Assert.Null(RegisterComponent.GetGameObject("Popup"));
        }

        [Fact]
        public void LoginGoesToTheWorldAndAnEncounterToTheFightScene()
        {
            ((ILoginController)new LoginController()).LoadGame();
            EngineHost.Frames(5, 0.02f);
            Assert.Equal(new[] { Scene.WorldGameScene }, _loadedScenes);

            var encounter = new Encounter { Name = "Asset_Encounter_Test" };
            TransitionManager.Instance.LoadEncounter(encounter);
            EngineHost.Frames(5, 0.02f);
            Assert.Equal(new[] { Scene.WorldGameScene, Scene.MainGameScene }, _loadedScenes);
            Assert.Same(encounter, TransitionManager.Instance.Encounter);

            // Inside the fight scene (its boot picking the default encounter) nothing is reloaded.
            var other = new Encounter { Name = "Asset_Encounter_Default" };
            TransitionManager.Instance.LoadEncounter(other, true);
            EngineHost.Frames(5, 0.02f);
            Assert.Equal(2, _loadedScenes.Count);
            Assert.Same(other, TransitionManager.Instance.Encounter);
        }

        [Fact]
        public void EventsStartAndEndOnTheServerClock()
        {
            var evt = new SingleplayerEvent
            {
                EventActivationDateISO = "2015-06-01T11:00:00Z",
                EventEndDateISO = "2015-06-01T13:00:00Z"
            };

            TimeTracker.Instance.SetServerTimeISO("2015-06-01T12:00:00Z");
            Assert.True(evt.IsActive);
            Assert.False(evt.HasExpired);

            TimeTracker.Instance.SetServerTimeISO("2015-06-01T13:30:00Z");
            Assert.True(evt.HasExpired);

            // Server timestamps are milliseconds since the epoch and convert back unchanged.
            double millis = TimeTracker.Instance.ServerTimeMilliseconds;
            Assert.Equal(millis, (TimeTracker.ConvertServerDate(millis) - TimeUtil.EpochUTC).TotalMilliseconds, 0);
        }
    }
}
