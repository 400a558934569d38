using Lorrorio.SabersEdge.Data;

namespace Lorrorio.AssetBundles
{
    /// <summary>
    /// The ids of the game's asset bundles (lower case, as bundle names are).
    /// </summary>
    public static class BundleDependencies
    {
        public const string Data = "data";
        public const string Localization = "localization";
        public const string WorldAssets = "worldassets";
        public const string Textures = "textures";
        public const string UI = "ui";
        public const string VFX = "vfx";
        public const string Weapons = "weapons";
        public const string Characters = "characters";
        public const string Animations = "animations";
        public const string WorldScenes = "worldscenes";
        public const string MultiplayerScenes = "multiplayerscenes";
        public const string CaribbeanScenes = "caribbeanscenes";
        public const string CaribbeanScenes2 = "caribbeanscenes2";
        public const string DesertScenes = "desertscenes";
        public const string EmpireScenes = "empirescenes";

        /// <summary>
        /// The bundles holding a region's scenes, the first one being the region's own; the
        /// Caribbean is split in two. A region without scene bundles gives none.
        /// </summary>
        public static string[] SceneBundlesForRegion(RegionType region)
        {
            switch (region)
            {
                case RegionType.Caribbean:
                    return new[] { CaribbeanScenes, CaribbeanScenes2 };
                case RegionType.Desert:
                    return new[] { DesertScenes };
                case RegionType.Empire:
                    return new[] { EmpireScenes };
                default:
                    return new string[0];
            }
        }

        /// <summary>
        /// The region's own scene bundle; empty for a region without one.
        /// </summary>
        public static string SceneBundleForRegion(RegionType region)
        {
            string[] bundles = SceneBundlesForRegion(region);
            return bundles.Length > 0 ? bundles[0] : string.Empty;
        }

        /// <summary>
        /// The scene bundles: loaded with their region or when one of their scenes is, not as
        /// required content.
        /// </summary>
        public static readonly string[] SceneBundles =
        {
            WorldScenes, MultiplayerScenes, CaribbeanScenes, CaribbeanScenes2, DesertScenes, EmpireScenes
        };
    }
}
