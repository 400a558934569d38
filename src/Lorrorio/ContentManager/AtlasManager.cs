using System.Collections;
using System.Linq;
using Lorrorio.AssetBundles;

namespace Lorrorio.ContentManager
{
    /// <summary>
    /// Puts the UI atlases in place: they live in the UI bundle, which is loaded when the build has
    /// it.
    /// </summary>
    public class AtlasManager
    {
        private static AtlasManager _instance;

        public static AtlasManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AtlasManager();
                }
                return _instance;
            }
        }

        public IEnumerator PrepareUI()
        {
            AssetBundleManager manager = AssetBundleManager.Instance;
            if (manager.BundleIds.Contains(BundleDependencies.UI) && !manager.IsBundleLoaded(BundleDependencies.UI))
            {
                yield return manager.LoadAssetBundle(BundleDependencies.UI);
            }
        }
    }
}
