using System.Diagnostics;
using System.Threading;
using Lorrorio.Boot;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Unity's part around the game: gives the loaded scenes and prefabs, loads the first scene, runs the
    /// frames and taps the screen when the loading screen asks for it.
    /// </summary>
    public static class GameHost
    {
        /// <summary>The shortest frame: frames run in real time, as on a device, so the network has time to answer.</summary>
        public const float FrameTime = 1f / 30f;

        private static readonly Stopwatch _clock = new Stopwatch();

        /// <summary>Starts the game from the first scene; the next frame loads it.</summary>
        public static void Start()
        {
            EngineHost.Reset();
            Prefabs.Clear();
            EngineHost.SceneLoader = Scenes.Load;
            EngineHost.ResourceLoader = Prefabs.Load;
            EngineHost.SetScreen(1080, 1920, 420);
            Application.LoadLevel(Scenes.First);
            Tapped = false;
            _clock.Restart();
        }

        /// <summary>True once the player has tapped the loading screen away.</summary>
        public static bool Tapped { get; private set; }

        /// <summary>One frame, then a tap if the loading screen shows "tap to continue".</summary>
        public static void Frame()
        {
            int wait = (int)((FrameTime - _clock.Elapsed.TotalSeconds) * 1000);
            if (wait > 0)
            {
                Thread.Sleep(wait);
            }
            float dt = (float)_clock.Elapsed.TotalSeconds;
            _clock.Restart();
            EngineHost.Frame(dt);
            LoadingScreenComponent screen = LoadingScreenManager.Instance.LoadingScreenComponentProperty;
            Transform tapLabel = screen != null ? screen.transform.Find("_tapLabel") : null;
            if (tapLabel != null && tapLabel.gameObject.activeInHierarchy && screen.LoadingRoot.activeInHierarchy)
            {
                UIButton button = screen.LoadingRoot.GetComponent<UIButton>();
                EventDelegate.Add(button.onClick, screen.OnClicked);
                screen.LoadingRoot.SendMessage("OnClick");
                Tapped = true;
            }
        }
    }
}
