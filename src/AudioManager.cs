using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Plays the background music and the tile connection loop. Music tracks are prefabs of the
/// Music pool, spawned under the registered audio parent; only one track plays at a time. It lives
/// for the whole session, so the music goes on across scene loads.
/// </summary>
public class AudioManager : IndestructibleSingletonBehaviour<AudioManager>
{
    const string RegistryId = "AudioManager";

    /// <summary>
    /// World music prefabs are named after the region, e.g. Prefab_Music_World_Caribbean.
    /// </summary>
    public const string WorldMusicPrefix = "Prefab_Music_World_";
    public const string MenuMusic = "Prefab_Music_Menu";

    /// <summary>
    /// The connection loop cues are Tile_Connect_Loop_01 to _03 and all play on this bus.
    /// </summary>
    public const string ConnectTilesLoopPrefix = "Tile_Connect_Loop_";
    public const string BusConnectTilesLoop = "CONNECT_LOOP";

    Transform _currentMusic;

    /// <summary>
    /// Whether an audio manager is there, without creating one as Instance would (e.g. while a
    /// scene is torn down).
    /// </summary>
    public static bool Exists
    {
        get { return FindObjectOfType<AudioManager>() != null; }
    }

    protected override void OnSingletonAwake()
    {
        base.OnSingletonAwake();

        // The audio boot step looks for this id; an instance created on first use registers
        // itself so that no second manager is made.
        if (GetComponent<RegisterComponent>() == null)
            gameObject.AddComponent<RegisterComponent>().Id = RegistryId;
    }

    /// <summary>
    /// Replaces the current track with the music of the player's current region.
    /// </summary>
    public void PlayCurrentWorldMusic()
    {
        if (DataManager.Instance.CurrentPlayer == null)
            return;

        PlayMusic(WorldMusicPrefix + DataManager.Instance.CurrentPlayer.Progression.CurrentRegion);
    }

    /// <summary>
    /// Replaces the current track with the menu music.
    /// </summary>
    public void PlayMenuMusic()
    {
        PlayMusic(MenuMusic);
    }

    /// <summary>
    /// Starts the loop of the given level (1 to 3), stopping the one that was playing.
    /// </summary>
    public void PlayConnectTilesLoop(int level)
    {
        StopConnectTilesLoop();
        MasterAudio.PlaySoundAndForget(ConnectTilesLoopPrefix + level.ToString("00"));
    }

    public void StopConnectTilesLoop()
    {
        MasterAudio.StopBus(BusConnectTilesLoop);
    }

    void PlayMusic(string musicPrefab)
    {
        // Without the music pool (the audio scene is not loaded) there is nothing to play.
        if (!PoolManager.Pools.ContainsKey(Pools.Music))
            return;

        StopMusic();

        GameObject audioParent = RegisterComponent.GetGameObject(CRegistryKey.AudioParent);
        _currentMusic = audioParent != null
            ? PoolManager.Pools[Pools.Music].Spawn(musicPrefab, audioParent.transform)
            : PoolManager.Pools[Pools.Music].Spawn(musicPrefab);
    }

    void StopMusic()
    {
        // The track may have been despawned by someone else already (see the world music step).
        if (_currentMusic != null && _currentMusic.gameObject.activeSelf)
            PoolManager.Pools[Pools.Music].Despawn(_currentMusic);

        _currentMusic = null;
    }
}
