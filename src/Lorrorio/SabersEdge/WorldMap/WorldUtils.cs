/*
 * Static world-map helpers: turning camera drag gestures on or off, centering the camera on a
 * quest's location node, and replacing pooled music objects under the audio parent.
 */
using System.Linq;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;
using PathologicalGames;
using UnityEngine;

namespace Lorrorio.SabersEdge.WorldMap
{
    public static class WorldUtils
    {
        /// <summary>
        /// Changes only when a main camera with a CameraDrag exists; otherwise a toggle leaves both
        /// the flag and the camera untouched.
        /// </summary>
        private static bool _mapEnabled = false;
        public static bool MapEnabled{get {return _mapEnabled;}}
        public static void ToggleSagaMapGestures(bool enabled)
        {
            if (Camera.main != null)
            {
                CameraDrag dragComponent = Camera.main.GetComponent<CameraDrag>();
                if (dragComponent != null)
                {
                    _mapEnabled = enabled;
                    dragComponent.enabled = _mapEnabled;
                }
            }
        }

        /// <summary>
        /// Does nothing when no location node matches the location name.
        /// </summary>
        public static void LookAtQuestNavigator(QuestNavigationInfo questNavigationInfo)
        {
            LocationNodeComponent locationNodeComponent = LocationNodeComponent.GetLocationNodeById(questNavigationInfo.Location.Name);
            if (locationNodeComponent != null)
            {
                CameraDrag dragComponent = Camera.main.GetComponent<CameraDrag>();
                if (dragComponent != null)
                {
                    dragComponent.LookAtPosition(locationNodeComponent.transform.position);
                }
            }
        }

        /// <summary>
        /// Despawns every object under AudioParent whose name contains the given text, then spawns
        /// a new one from the Music pool. Matching is by substring, so "Theme" also despawns an
        /// object named "ThemeBoss".
        /// </summary>
        public static void LoadMenuMusic(string name)
        {
            GameObject AudioParent = RegisterComponent.GetGameObject("AudioParent");

            foreach (Transform child in AudioParent.transform.GetComponentsInChildren<Transform>())
            {
                if (child.name.Contains(name))
                {
                    PoolManager.Pools[Pools.Music].Despawn(child.gameObject.transform);
                }
            }

            PoolManager.Pools[Pools.Music].Spawn(name, AudioParent.transform);
        }
    }
}
