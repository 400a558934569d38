using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.AssetBundles
{
    /// <summary>
    /// The game's content: which bundles the build has, bringing them in place and loading assets
    /// from them. Everything ships with the game, so an update downloads nothing and only loads.
    /// Init reads the bundle manifest; UpdateRequiredContent loads every bundle that is not a scene
    /// bundle and then makes the provider Initialized.
    /// </summary>
    public class ContentProvider
    {
        public enum State
        {
            Uninitialized,
            ManifestLoaded,
            Initialized
        }

        private static ContentProvider _instance;

        private State _state = State.Uninitialized;

        public static ContentProvider Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ContentProvider();
                }
                return _instance;
            }
        }

        public State CurrentState
        {
            get { return _state; }
        }

        /// <summary>
        /// Reads the manifest. On failure the provider stays Uninitialized and the next update
        /// tries again.
        /// </summary>
        public IEnumerator Init()
        {
            if (AssetBundleManager.Instance.LoadManifest())
            {
                _state = State.ManifestLoaded;
            }
            yield break;
        }

        /// <summary>
        /// Back to Uninitialized, with the bundles unloaded (assets already loaded stay).
        /// </summary>
        public void Uninitialize()
        {
            AssetBundleManager.Instance.UnloadAll(false);
            _state = State.Uninitialized;
        }

        /// <summary>
        /// Brings the required content in place; events report progress and the outcome.
        /// </summary>
        public void UpdateRequiredContent(ContentUpdateEvents events)
        {
            new Task(UpdateContent(null, events));
        }

        /// <summary>
        /// Brings the region's content in place, reporting through events like
        /// UpdateRequiredContent.
        /// </summary>
        public void UpdateRegionContent(RegionType region, ContentUpdateEvents events)
        {
            new Task(UpdateContent(region, events));
        }

        /// <summary>
        /// Loads the region's scene bundles this build has, with their dependencies.
        /// </summary>
        public IEnumerator LoadRegion(RegionType region)
        {
            foreach (string bundle in RegionBundles(region))
            {
                AssetBundleManager.Instance.LoadAssetBundle(bundle);
                yield return null;
            }
        }

        /// <summary>
        /// Loads an asset from a bundle, loading the bundle first if needed; null, with an error
        /// logged, when the bundle can't be loaded.
        /// </summary>
        public UnityEngine.Object LoadBundledAsset(string bundle, string path, Type type = null)
        {
            AssetBundleManager manager = AssetBundleManager.Instance;
            manager.LoadAssetBundle(bundle);
            AssetBundle assetBundle = manager.GetAssetBundle(bundle);
            if (assetBundle == null)
            {
                Debug.LogError(string.Format("Asset {0} of bundle {1}: the bundle isn't loaded", path, bundle));
                return null;
            }
            return type == null ? assetBundle.LoadAsset(path) : assetBundle.LoadAsset(path, type);
        }

        private IEnumerable<string> RegionBundles(RegionType region)
        {
            AssetBundleManager manager = AssetBundleManager.Instance;
            var bundles = new List<string>();
            foreach (string bundle in BundleDependencies.SceneBundlesForRegion(region).Where(b => manager.BundleIds.Contains(b)))
            {
                bundles.AddRange(manager.FindDependentAssetBundleIdList(bundle).Where(d => !bundles.Contains(d)));
                bundles.Add(bundle);
            }
            return bundles;
        }

        /// <summary>
        /// Loads the required content (region null) or the region's, one bundle a frame, reporting
        /// progress, and ends with OnComplete. A bundle that can't be loaded ends it with false.
        /// </summary>
        private IEnumerator UpdateContent(RegionType? region, ContentUpdateEvents events)
        {
            AssetBundleManager manager = AssetBundleManager.Instance;
            if (!manager.HasManifest && !manager.LoadManifest())
            {
                Complete(events, false);
                yield break;
            }
            if (_state == State.Uninitialized)
            {
                _state = State.ManifestLoaded;
            }

            // Nothing is downloaded: the check for updates finds everything in place.
            if (events.OnTrackDownloadProgress != null)
            {
                events.OnTrackDownloadProgress(new ContentDownloadData { Progress = 0f });
            }

            List<string> bundles = region.HasValue
                ? RegionBundles(region.Value).ToList()
                : manager.BundleIds.Where(b => !BundleDependencies.SceneBundles.Contains(b)).ToList();
            for (int i = 0; i < bundles.Count; i++)
            {
                manager.LoadAssetBundle(bundles[i]);
                if (!manager.IsBundleLoaded(bundles[i]))
                {
                    Complete(events, false);
                    yield break;
                }
                if (events.OnTrackLoadingProgress != null)
                {
                    events.OnTrackLoadingProgress(new ContentLoadingData
                    {
                        CurrentBundle = i + 1,
                        BundleCount = bundles.Count,
                        Progress = (i + 1) / (float)bundles.Count
                    });
                }
                yield return null;
            }

            if (!region.HasValue)
            {
                _state = State.Initialized;
            }
            Complete(events, true);
        }

        private static void Complete(ContentUpdateEvents events, bool success)
        {
            if (events.OnComplete != null)
            {
                events.OnComplete(success);
            }
        }
    }
}
