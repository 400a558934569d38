/*
 * Updates the content bundles for the player's current region before boot continues. Run looks up
 * the region matching the player's progression, and with no match the step ends after one frame.
 * UpdateRegion fetches the loading bar, wires the progress callbacks to it and asks
 * ContentProvider for the region. The completion callback hides the bar and either sets _loaded or
 * opens a retry popup that calls UpdateRegion again.
 */
using System;
using System.Collections;
using System.Linq;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class LoadRegionBundles : BaseBootStep
{
	private const string _DownloadBundlesMessage = "UI_Loading_DownloadingWorld_Msg";
	private const string _LoadBundlesMessage = "UI_Loading_GeneratingWorld_Msg";
	
	private UIPopup _popup;
	private bool _loaded;
	private Region _currentRegion;

	private ContentUpdateComponent _bundleLoadingUI;
	
	public override IEnumerator Run()
	{
		_currentRegion = DataManager.Instance.RegionDatabase.Regions.FirstOrDefault(reg => reg.Type == DataManager.Instance.CurrentPlayer.Progression.CurrentRegion);
		if (_currentRegion != null)
		{
			UpdateRegion();
			while (!_loaded)
			{
				yield return null;
			}
		}
		
		yield return null;
	}

	private void UpdateRegion()
	{
		_bundleLoadingUI = RegisterComponent.GetComponent<ContentUpdateComponent>("BundleLoadingBar");
		ContentUpdateEvents eventData = new ContentUpdateEvents();
		eventData.OnComplete = OnInitializeContentCompleted;

		if (_bundleLoadingUI != null)
		{
			// An empty check-for-updates id makes the bar clear its label while progress is still
			// zero.
			_bundleLoadingUI.SetLocalization(string.Empty, _DownloadBundlesMessage, _LoadBundlesMessage);
			_bundleLoadingUI.Show();
			eventData.OnTrackDownloadProgress = OnTrackDownloadProgress;
			eventData.OnTrackLoadingProgress = OnTrackLoadingProgress;
		}

		ContentProvider.Instance.UpdateRegionContent(_currentRegion.Type, eventData);
	}

	private void OnInitializeContentCompleted(bool success)
	{
		// The bar is hidden on failure too, and the retry shows it again through UpdateRegion.
		if (_bundleLoadingUI != null)
		{
			_bundleLoadingUI.Hide();
		}
		if (success)
		{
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

	private void OnRetry()
	{
		UpdateRegion();
		// Detached so that the next failure's subscription is the only one.
		_popup.CenterButtonClicked -= OnRetry;
		_popup = null;
	}
}
