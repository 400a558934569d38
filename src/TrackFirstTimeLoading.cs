/*
 * Reports the first download's start and completion to analytics at most once each per install,
 * using a saved counter that moves from 0 to 1 to 2.
 */
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Analytics;
using System.Collections;
using UnityEngine;

public class TrackFirstTimeLoading : BaseBootStep 
{
	// Index mimic player prefs value
	private const int _downloadNotTrackedIndex = 0;
	private const int _downloadStartedIndex = 1;
	private const int _downloadDoneIndex = 2;

	private DownloadStatus _downloadStatus;

	public TrackFirstTimeLoading(DownloadStatus status) 
	{
		_downloadStatus = status;
	}

	public override IEnumerator Run()
	{
		// For example, a fresh install stores 0: DownloadStart tracks and stores 1, DownloadDone
		// then tracks and stores 2, and after that neither status tracks again.
		if (_downloadStatus == DownloadStatus.DownloadStart)
		{
			// track download start only one time (PlayerPrefs == 0)
			if (PlayerPrefs.GetInt(PlayerPrefKeys.DownloadTracking, 0) == _downloadNotTrackedIndex)
			{
				DataTracker.Instance.TrackFirstDownload(_downloadStatus);
				PlayerPrefs.SetInt(PlayerPrefKeys.DownloadTracking, _downloadStartedIndex);
			}
		}
		else if (_downloadStatus == DownloadStatus.DownloadDone && PlayerPrefs.GetInt(PlayerPrefKeys.DownloadTracking, 0) == _downloadStartedIndex)
		{
			// track download done only if we already tracked download start = _downloadStartedIndex = 1
			DataTracker.Instance.TrackFirstDownload(_downloadStatus);
			PlayerPrefs.SetInt(PlayerPrefKeys.DownloadTracking, _downloadDoneIndex);
		}
		
		yield return null;
	}
}
