/// <summary>
/// Stages of the content download that are reported to analytics.
/// </summary>
public enum DownloadStatus
{
    DownloadStart,
    DownloadInterrupted,
    DownloadResumed,
    DownloadDone
}
