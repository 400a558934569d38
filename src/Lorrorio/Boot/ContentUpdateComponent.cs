/*
 * Drives a loading bar and its label from content download progress and bundle unpacking progress.
 * Callers set the three localization ids with SetLocalization and then feed it progress callbacks;
 * Start resets the bar and hides the root.
 */
using System;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Events;
using Lorrorio.Unity.Debugger;
using UnityEngine;

namespace Lorrorio.Boot
{
	public class ContentUpdateComponent : MonoBehaviour
	{
		[SerializeField] 
		private GameObject _root;
		
		[SerializeField] 
		private UIProgressBar _progressBar;

		[SerializeField] 
		private UILabel _textLabel;

		private UILocalize _textLoc;
		private string _checkForUpdatesLocId;
		private string _downloadMessageLocId;
		private string _loadingMessageLocId;

		private string _downloadMessage;
		private string _bundleLoadingText = string.Empty;

		private void Start()
		{
			_textLoc = _textLabel.GetComponent<UILocalize>();

			_progressBar.value = 0f;
			_progressBar.alpha = 1f;
			Hide();
		}

		public void SetLocalization(string checkForUpdateLocId, string downloadLocId, string loadingLocId)
		{
			_checkForUpdatesLocId = checkForUpdateLocId;
			_downloadMessageLocId = downloadLocId;
			_loadingMessageLocId = loadingLocId;
		}

		public void OnTrackDownloadProgress(ContentDownloadData data)
		{
			if (data.Progress > 0f)
			{
				// The localized download message is cached for the component's lifetime, so ids
				// set later do not replace it.
				if (string.IsNullOrEmpty(_downloadMessage))
				{
					_textLoc.key = _downloadMessageLocId;
					_textLoc.Localize();
					_downloadMessage = Localization.Localization.GetString(_downloadMessageLocId);
				}

				_textLabel.text = _downloadMessage;
				// Appends Now.Second % 4 dots, padded with spaces to four characters; at second 37
				// that gives one dot and three spaces.
				for (int i = 0; i < 4; ++i)
				{
					if (i < DateTime.Now.Second % 4)
					{
						_textLabel.text += ".";
					}
					else
					{
						_textLabel.text += " ";
					}
				}
				// A progress of 0.456 gives 45.6, shown rounded as [46%].
				_textLabel.text += string.Format(" [{0:0}%]", data.Progress * 100f);
				_progressBar.value = data.Progress;
			}
			else if (string.IsNullOrEmpty(_checkForUpdatesLocId))
			{
				// With no check-for-updates id, zero progress clears the label.
				_textLabel.text = string.Empty;
			}
			else if (_textLoc.key != _checkForUpdatesLocId)
			{
				_textLoc.key = _checkForUpdatesLocId;
				_textLoc.Localize();
			}
		}

		public void OnTrackLoadingProgress(ContentLoadingData data)
		{
			// The template is built once per key change from the freshly localized label, so
			// "Unpacking" becomes "Unpacking [3/10]" for bundle 3 of 10.
			if (_textLoc.key != _loadingMessageLocId)
			{
				_textLoc.key = _loadingMessageLocId;
				_textLoc.Localize();
				_bundleLoadingText = _textLabel.text + " [{0}/{1}]";
			}
			
			_textLabel.text = string.Format(_bundleLoadingText, data.CurrentBundle, data.BundleCount);
			_progressBar.value = data.Progress;
		}

		public void Show()
		{
			_root.SetActive(true);
		}

		public void Hide()
		{
			_root.SetActive(false);
		}
	}
}
