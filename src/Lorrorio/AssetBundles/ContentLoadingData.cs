namespace Lorrorio.AssetBundles
{
    /// <summary>
    /// Loading progress of a content update.
    /// </summary>
    public class ContentLoadingData
    {
        /// <summary>
        /// 1-based number of the bundle just loaded.
        /// </summary>
        public int CurrentBundle;

        public int BundleCount;

        /// <summary>
        /// CurrentBundle / BundleCount.
        /// </summary>
        public float Progress;
    }
}
