using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorrorio.Core;
using UnityEngine;

namespace Lorrorio.AssetBundles
{
    /// <summary>
    /// Loads and keeps the asset bundles the game ships. A bundle is a folder of files named after
    /// its id under StreamingAssets/AssetBundles; the manifest there (bundles.txt, one
    /// "id: dependency, dependency" a line, '#' starts a comment) lists the bundles of this build.
    /// </summary>
    public class AssetBundleManager : IndestructibleSingletonBehaviour<AssetBundleManager>
    {
        private const string ManifestFileName = "bundles.txt";

        private readonly Dictionary<string, AssetBundle> _bundles = new Dictionary<string, AssetBundle>();
        private Dictionary<string, string[]> _manifest;

        private static string BundleRoot
        {
            get { return Path.Combine(Application.streamingAssetsPath, "AssetBundles"); }
        }

        /// <summary>
        /// The ids of the bundles this build has; empty until the manifest is read.
        /// </summary>
        public IEnumerable<string> BundleIds
        {
            get { return _manifest == null ? new string[0] : _manifest.Keys.ToArray(); }
        }

        public bool HasManifest
        {
            get { return _manifest != null; }
        }

        /// <summary>
        /// Reads the manifest; false, with an error logged, when it can't be read.
        /// </summary>
        public bool LoadManifest()
        {
            string path = Path.Combine(BundleRoot, ManifestFileName);
            try
            {
                var manifest = new Dictionary<string, string[]>();
                foreach (string rawLine in File.ReadAllLines(path))
                {
                    string line = rawLine.Trim();
                    int separator = line.IndexOf(':');
                    if (line.Length == 0 || line.StartsWith("#") || separator < 0)
                    {
                        continue;
                    }
                    manifest[line.Substring(0, separator).Trim()] = line.Substring(separator + 1)
                        .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(d => d.Trim())
                        .ToArray();
                }
                _manifest = manifest;
                return true;
            }
            catch (Exception e)
            {
                Debug.LogError("The asset bundle manifest " + path + " can't be read: " + e.Message);
                return false;
            }
        }

        public bool IsBundleLoaded(string id)
        {
            return _bundles.ContainsKey(id);
        }

        /// <summary>
        /// Loads the bundle at once; the enumerator returned is for callers that wait on the load.
        /// A bundle that can't be loaded stays unloaded, with an error logged.
        /// </summary>
        public IEnumerator LoadAssetBundle(string id)
        {
            if (!IsBundleLoaded(id))
            {
                AssetBundle bundle = AssetBundle.LoadFromFile(Path.Combine(BundleRoot, id));
                if (bundle != null)
                {
                    _bundles[id] = bundle;
                }
                else
                {
                    Debug.LogError("Asset bundle " + id + " can't be loaded");
                }
            }
            return WaitForLoad();
        }

        private IEnumerator WaitForLoad()
        {
            yield break;
        }

        /// <summary>
        /// unloadAllLoadedObjects also destroys the assets loaded from the bundle.
        /// </summary>
        public void UnloadAssetBundle(string id, bool unloadAllLoadedObjects)
        {
            AssetBundle bundle;
            if (_bundles.TryGetValue(id, out bundle))
            {
                bundle.Unload(unloadAllLoadedObjects);
                _bundles.Remove(id);
            }
        }

        public void UnloadAll(bool unloadAllLoadedObjects)
        {
            foreach (string id in _bundles.Keys.ToList())
            {
                UnloadAssetBundle(id, unloadAllLoadedObjects);
            }
        }

        /// <summary>
        /// The loaded bundle, or null.
        /// </summary>
        public AssetBundle GetAssetBundle(string id)
        {
            AssetBundle bundle;
            return _bundles.TryGetValue(id, out bundle) ? bundle : null;
        }

        /// <summary>
        /// Every bundle the bundle depends on, directly or not, dependencies first.
        /// </summary>
        public string[] FindDependentAssetBundleIdList(string id)
        {
            var found = new List<string>();
            AddDependencies(id, found);
            return found.ToArray();
        }

        private void AddDependencies(string id, List<string> found)
        {
            string[] dependencies;
            if (_manifest == null || !_manifest.TryGetValue(id, out dependencies))
            {
                return;
            }
            foreach (string dependency in dependencies)
            {
                if (!found.Contains(dependency))
                {
                    AddDependencies(dependency, found);
                    found.Add(dependency);
                }
            }
        }
    }
}
