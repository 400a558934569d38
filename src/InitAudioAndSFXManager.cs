/*
 * A boot step that makes sure the shared audio objects exist. It loads the audio scene additively
 * only when no registered MasterAudio object is found. It then creates the audio manager and SFX
 * controller from bundled prefabs, but only when the registry has none of each, and keeps them
 * across scene loads.
 */
using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using Lorrorio.Core;
using UnityEngine;

public class InitAudioAndSFXManager : BaseBootStep
{
    public override IEnumerator Run()
    {
        GameObject masterAudio = RegisterComponent.GetGameObject("MasterAudio");
        if (masterAudio == null)
        {
            Task loading = new Task(SceneLoader.LoadAdditive(Scene.AudioScene));

            // Yields null each frame so the boot coroutine waits, without blocking, until the
            // scene-load task stops running.
            while (loading.Running)
            {
                yield return null;
            }
        }

        GameObject audioManager = RegisterComponent.GetGameObject("AudioManager");
        if (!audioManager)
        {
            audioManager = Object.Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Tech/Prefabs/Audio/Prefab_AudioManager")) as GameObject;
            audioManager.name = "_AudioManager";
            Object.DontDestroyOnLoad(audioManager);
        }
        GameObject sfxController = RegisterComponent.GetGameObject("SFXController");
        if (!sfxController)
        {
            sfxController = Object.Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Tech/Prefabs/Audio/Prefab_SFXController")) as GameObject;
            sfxController.name = "_SFXController";
            Object.DontDestroyOnLoad(sfxController);
        }

        yield return null;
    }
}
