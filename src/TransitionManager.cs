using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// Moves the game between its scenes and carries the encounter being fought from the world map
/// into the fight. It lives for the whole session, so the encounter and the pending widget
/// requests (UIToOpen, GoToNextQuest) survive the scene loads.
/// </summary>
public class TransitionManager : IndestructibleSingletonBehaviour<TransitionManager>
{
    private string _uiToOpen = string.Empty;

    /// <summary>
    /// The encounter of the current (or last) fight.
    /// </summary>
    public Encounter Encounter { get; private set; }

    /// <summary>
    /// A world UI requested by the Android widget during a boot, opened when the world boots.
    /// </summary>
    public string UIToOpen
    {
        get { return _uiToOpen; }
        set { _uiToOpen = value ?? string.Empty; }
    }

    /// <summary>
    /// Set when the Android widget asked for the next quest during a boot.
    /// </summary>
    public bool GoToNextQuest { get; set; }

    /// <summary>
    /// Replaces the current scene with the given one.
    /// </summary>
    public void LoadScene(string sceneName)
    {
        StartCoroutine(SceneLoader.LoadAsync(sceneName));
    }

    /// <summary>
    /// Back to the title: the login scene boots again from a clean state.
    /// </summary>
    public void ReloadTitle()
    {
        Encounter = null;
        LoadScene(Scene.LoginScene);
    }

    /// <summary>
    /// Makes the encounter the one to fight and goes to the fight scene. Called from a scene that
    /// already hosts the fight (the fight scene, or an environment scene opened on its own), it
    /// only sets the encounter and that scene's boot goes on with it. showLoadingScreen covers
    /// the screen first, for callers that have not done so.
    /// </summary>
    public void LoadEncounter(Encounter encounter, bool showLoadingScreen = false)
    {
        Encounter = encounter;

        if (!ShouldLoadFightScene(Application.loadedLevelName))
            return;

        if (showLoadingScreen)
            LoadingScreenManager.Instance.ShowLoadingScreen();

        LoadScene(Scene.MainGameScene);
    }

    /// <summary>
    /// Adds the encounter's environment scene to the fight scene (see GetEnvironmentLocation).
    /// Does nothing without an encounter or a location that can be loaded.
    /// </summary>
    public IEnumerator LoadEncounterEnvironment()
    {
        Location location = GetEnvironmentLocation(Encounter);
        if (location == null || string.IsNullOrEmpty(location.Environment))
            yield break;

        // An environment scene opened on its own is already there.
        if (Application.loadedLevelName == location.Environment)
            yield break;

        IEnumerator load = SceneLoader.LoadAdditive(location.Environment);
        while (load.MoveNext())
            yield return load.Current;
    }

    /// <summary>
    /// The fight scene is loaded unless the current scene already hosts the fight: the fight
    /// scene itself or the environment scene of a location (none is known before the game data
    /// is loaded).
    /// </summary>
    private static bool ShouldLoadFightScene(string currentScene)
    {
        if (currentScene == Scene.MainGameScene)
            return false;

        LocationDatabase locationDatabase = DataManager.Instance.LocationDatabase;
        return locationDatabase == null || !locationDatabase.Locations.Any(l => l.Environment == currentScene);
    }

    /// <summary>
    /// Where the encounter is fought: multiplayer fights on one of the multiplayer locations, a
    /// quest encounter at the first location of its quest entity that can be loaded, and random
    /// encounters (or any encounter whose location cannot be loaded yet) at a location of the
    /// player's current region open to random encounters.
    /// </summary>
    private static Location GetEnvironmentLocation(Encounter encounter)
    {
        if (encounter == null)
            return null;

        LocationDatabase locationDatabase = DataManager.Instance.LocationDatabase;

        if (encounter.Type == QuestType.Multiplayer || encounter.Type == QuestType.MultiplayerDuel)
            return PickRandom(locationDatabase.MultiplayerLocations.ToList());

        if (encounter.Type != QuestType.Random)
        {
            QuestEntityData questEntity = DataManager.Instance.QuestDatabase.GetQuestEntityForEncounter(encounter);
            if (questEntity != null)
            {
                Location questLocation = questEntity.Locations.FirstOrDefault(l => l != null && SceneLoader.CanLoad(l));
                if (questLocation != null)
                    return questLocation;
            }
        }

        RegionType region = DataManager.Instance.CurrentPlayer.Progression.CurrentRegion;
        return PickRandom(locationDatabase.LocationsForRegion(region).Where(SceneLoader.CanLoad).ToList());
    }

    private static Location PickRandom(List<Location> locations)
    {
        return locations.Count == 0 ? null : locations[Random.Range(0, locations.Count)];
    }
}
