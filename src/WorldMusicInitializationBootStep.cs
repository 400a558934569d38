/*
 * Boot step that makes sure the MasterAudio object exists, instantiating it from the world bundle
 * when none is registered. It applies the player's music and SFX mute settings, despawns pooled
 * world music under the audio parent, and then starts the current world's music.
 */
using System.Collections;
using System.Linq;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using PathologicalGames;
using UnityEngine;

public class WorldMusicInitializationBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        GameObject audioManager = RegisterComponent.GetGameObject(CRegistryKey.MasterAudio);
        if (audioManager == null)
        {
            audioManager =
                Object.Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets,
                                                                             "Tech/Prefabs/Audio/MasterAudio")) as GameObject;
            audioManager.name = CRegistryKey.MasterAudio;
        }

        if (MasterAudio.Instance != null && DataManager.Instance.CurrentPlayer != null)
        {
            // The flags hold the inverse of the settings: with music activated, playlists are
            // unmuted.
            MasterAudio.PlaylistsMuted = !DataManager.Instance.CurrentPlayer.Tracking.MusicActivated;
            MasterAudio.MixerMuted = !DataManager.Instance.CurrentPlayer.Tracking.SFXActivated;    
        }

        GameObject audioParent = RegisterComponent.GetGameObject(CRegistryKey.AudioParent);

        // Without a Music pool, the step ends here and no world music is started.
        if (!PoolManager.Pools.ContainsKey(Pools.Music))
        {
            yield break;
        }

        // GetComponentsInChildren also returns the audio parent's own transform; only names
        // containing the world-music prefix go back to the pool.
        foreach (var spawnedMusic in audioParent.transform.GetComponentsInChildren<Transform>())
        {
            if (spawnedMusic.name.Contains("Prefab_Music_World_"))
            {
                PoolManager.Pools[Pools.Music].Despawn(spawnedMusic.gameObject.transform);
            }
        }
        SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();
        yield return null;
    }
}
