namespace Lorrorio.AssetBundles
{
    /// <summary>
    /// Download progress of a content update.
    /// </summary>
    public class ContentDownloadData
    {
        /// <summary>
        /// 0 while checking for updates, then up to 1 as bundles download.
        /// </summary>
        public float Progress;
    }
}
