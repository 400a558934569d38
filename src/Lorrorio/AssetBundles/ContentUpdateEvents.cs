using System;

namespace Lorrorio.AssetBundles
{
    /// <summary>
    /// The callbacks of a content update; the progress ones may be left null.
    /// </summary>
    public class ContentUpdateEvents
    {
        /// <summary>
        /// Called once at the end with whether every bundle is in place.
        /// </summary>
        public Action<bool> OnComplete;

        public Action<ContentDownloadData> OnTrackDownloadProgress;

        public Action<ContentLoadingData> OnTrackLoadingProgress;
    }
}
