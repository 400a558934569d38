/*
 * Downloads and unpacks the required content bundles, then prepares the UI atlases and loads the
 * CaribbeanScenes bundle. Run starts InitializeBundles and polls _loaded, which
 * OnInitializeContentCompleted sets on success; a failure opens a retry popup whose button
 * restarts the update. The progress callbacks drive the loading bar and record whether any bytes
 * were downloaded. That flag decides the download analytics, the focus-change tracking and a
 * second localization check.
 */
using System;
using System.Collections;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using Lorrorio.ContentManager;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class LoadAssetBundles : BaseBootStep
{
	private const string _CheckForUpdatesMessage = "UI_Loading_CheckForUpdates_Msg";
	private const string _DownloadBundlesMessage = "UI_Loading_DownloadAssetBundles_Msg";
	private const string _LoadBundlesMessage = "UI_Loading_UnpackAssetBundles_Msg";
	
	private UIPopup _popup;
	private bool _loaded;
	private bool _didDownloadBundles;

	private ContentUpdateComponent _bundleLoadingUI;
	
	public override IEnumerator Run()
	{
		Messenger.Default.Register<SceneEvent>(this, OnApplicationEvent);
		_bundleLoadingUI = RegisterComponent.GetComponent<ContentUpdateComponent>("BundleLoadingBar");
		// The bar is shown only when content still needs updating; an already initialized provider
		// ends the step here.
		SetBundleUIVisible(ContentProvider.Instance.CurrentState != ContentProvider.State.Initialized);

		if (ContentProvider.Instance.CurrentState == ContentProvider.State.Initialized)
		{
		    yield break;
		}

		InitializeBundles();
		while (!_loaded)
		{
			yield return null;
		}

	    Task prepare = new Task(AtlasManager.Instance.PrepareUI());
        while (prepare.Running)
        {
            yield return null;
        }

        // Localization is checked again only when this run actually downloaded bundles.
        if (_didDownloadBundles)
        {
            Task task = new Task(LocalizationHelper.CheckAndUpdateFile());
            while (task.Running)
            {
                yield return null;
            }
        }

	    AssetBundleManager.Instance.LoadAssetBundle(BundleDependencies.CaribbeanScenes);

	    SetBundleUIVisible(false);
		Messenger.Default.Unregister<SceneEvent>(this);
	}

	private void SetBundleUIVisible(bool visible)
	{
		if (_bundleLoadingUI != null)
		{
			if (visible)
			{
				_bundleLoadingUI.Show();
			}
			else
			{
				_bundleLoadingUI.Hide();	
			}
		}
	}

	private void InitializeBundles()
	{
		// Reset so that a retry waits for its own completion callback.
		_loaded = false;

		ContentUpdateEvents eventData = new ContentUpdateEvents();
		eventData.OnComplete = OnInitializeContentCompleted;

		if (_bundleLoadingUI != null)
		{
			_bundleLoadingUI.SetLocalization(_CheckForUpdatesMessage, _DownloadBundlesMessage, _LoadBundlesMessage);
			_bundleLoadingUI.Show();
			// Without a loading bar these callbacks stay unset, so _didDownloadBundles remains
			// false and no download analytics are sent.
			eventData.OnTrackDownloadProgress = OnTrackDownloadProgress;
			eventData.OnTrackLoadingProgress = OnTrackLoadingProgress;
		}

		ContentProvider.Instance.UpdateRequiredContent(eventData);
	}

	private void OnInitializeContentCompleted(bool success)
	{
		if (success)
		{
			if (_didDownloadBundles)
			{
				DataTracker.Instance.TrackDownload(DownloadStatus.DownloadDone);
			}
			_loaded = true;
		}
		else
		{
			_popup = RegisterComponent.GetComponent<UIPopup>("Popup");
			if (_popup != null)
			{
				_popup.CenterButtonClicked += OnRetry;
				_popup.Open(PopupMessage.NetworkErrorTitle, PopupMessage.BundleErrorDesc, PopupMessage.ButtonRetry, true, false);
			}
		}
	}

	private void OnTrackDownloadProgress(ContentDownloadData data)
	{
		// The first callback with progress above zero marks the download and sends DownloadStart
		// once; later calls skip this.
		if (data.Progress > 0f && !_didDownloadBundles)
		{
			_didDownloadBundles = true;
			DataTracker.Instance.TrackDownload(DownloadStatus.DownloadStart);
		}
		if (_bundleLoadingUI != null)
		{
			_bundleLoadingUI.OnTrackDownloadProgress(data);
		}
	}
	
	private void OnTrackLoadingProgress(ContentLoadingData data)
	{
		if (_bundleLoadingUI != null)
		{
			_bundleLoadingUI.OnTrackLoadingProgress(data);
		}
	}

	/// <summary>
	/// The handler is detached after each retry so that a later failure, which subscribes again,
	/// does not run InitializeBundles twice per click.
	/// </summary>
	private void OnRetry()
	{
		InitializeBundles();
		_popup.CenterButtonClicked -= OnRetry;
		_popup = null;
	}

	private void OnApplicationEvent(SceneEvent sceneEvent)
	{
		// Focus changes are tracked as interrupted or resumed downloads only once a download has
		// begun.
		if (!_didDownloadBundles)
		{
			return;
		}
		if (sceneEvent.Type == SceneEventType.ApplicationUnfocused)
		{
			DataTracker.Instance.TrackDownload(DownloadStatus.DownloadInterrupted);
		}
		else if (sceneEvent.Type == SceneEventType.ApplicationFocused)
		{
			DataTracker.Instance.TrackDownload(DownloadStatus.DownloadResumed);
		}
	}
}
