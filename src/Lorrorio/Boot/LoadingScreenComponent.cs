/*
 * Drives the persistent loading screen: it shows boot progress, runs the first-launch splash and
 * story sequence, and hides itself when booting ends. Boot steps advance the progress bar through
 * the static StepCompleted event, and BootEvent messages decide what each BootCompleted means.
 * During the startup sequence, the first BootCompleted re-sends LoadingCompleted and the second
 * marks the screen as waiting for a tap, which OnClicked then accepts. Outside that sequence, a
 * BootCompleted hides the screen a frame later. SetCurrentBootPrecedure must run before the
 * sequence reaches Pause, because Pause writes straight to the stored procedure.
 */
using System;
using System.Collections;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.Boot;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.Boot
{
	public class LoadingScreenComponent : MonoBehaviour
	{
		#region Configuration

		[SerializeField] private UIProgressBar _progressBar;
		[SerializeField] private UIPanel _mainSplashPanel;
		[SerializeField] private UIPanel _progressBarPanel;
		[SerializeField] private UILabel _tapLabel;
		[SerializeField] private GameObject _defaultLoadingRoot;
		[SerializeField] private UITexture _defaultTexture;
		[SerializeField] private UILabel _tipLabel;
		[SerializeField] private LoadingStoryPresenter _storyPresenter;
		[SerializeField] private GameObject _blackOverlayGO;

		#endregion

		#region Public variables

		public GameObject LoadingRoot;

		#endregion

		#region Private variables

		/// <summary>
		/// Counts the StepCompleted events seen since the last reset; this count is divided by the
		/// bar's step count to give the bar's value.
		/// </summary>
		private int _currentStepIndex = 0;
		private int _stepsCount = 0;
		private bool _waitingForInput = false;

		/// <summary>
		/// True from the start of StartupSequence until OnClicked accepts the tap. While it is set,
		/// BootCompleted events are handled as startup phases instead of hiding the screen.
		/// </summary>
		private bool _inStartupSequence = false;
		/// <summary>
		/// Remembered so that a procedure handed in later through SetCurrentBootPrecedure starts
		/// with the same pause state.
		/// </summary>
		private bool _currentProcedurePaused = false;

		private BootProcedureBase _currentBootPrecedure = null;

		/// <summary>
		/// Set after the first BootCompleted of a startup sequence, so the next BootCompleted is
		/// treated as the end of booting.
		/// </summary>
		private bool _firstStartupBootSequenceCompleted = false;
		private bool _startingSequenceCompleted = false;

		private bool _isVisible = false;

		#endregion

		#region Public properties

		public bool StoryPresented
		{
			get
			{
				// Reports true when no presenter exists, which is also the case after
				// DeactivateAfterDelay destroys the presenter and clears the field.
				return _storyPresenter == null ? true : _storyPresenter.Done;
			}
		}

		#endregion

		#region Monobehaviour

		private void Awake()
		{
			_storyPresenter.gameObject.SetActive(false);
			_mainSplashPanel.gameObject.SetActive(false);
			_defaultLoadingRoot.gameObject.SetActive(false);

			// The screen outlives scene loads so it can cover them and keep receiving boot events.
			DontDestroyOnLoad(gameObject);

			// Listen to boot events
			Messenger.Default.Register<BootEvent>(this, OnBootComplete);
			BootProcedureBase.StepCompleted += OnStepComplete;
		}

		private void Start()
		{
			if (_progressBar != null)
			{
				_progressBar.value = 0;
				_currentStepIndex = 0;
			}
		}

		private void OnDestroy()
		{
			BootProcedureBase.StepCompleted -= OnStepComplete;
			Messenger.Default.Unregister(this);
		}

		#endregion

		#region Public methods
		public bool IsVisible()
		{
			return _isVisible;
		}

		public void SetCurrentBootPrecedure(BootProcedureBase bootProcedure)
		{
			_currentBootPrecedure = bootProcedure;
			_currentBootPrecedure.Paused = _currentProcedurePaused;

			//Init progressbar steps
			_stepsCount = _currentBootPrecedure.Steps.Count;
			_progressBar.numberOfSteps = _stepsCount;
		}

		public void ShowStartupSequence(bool showStory, bool instant)
		{
			if (_inStartupSequence == false)
			{
				// The flag check stops a second call from starting an overlapping sequence while
				// one is running.
				StartCoroutine(StartupSequence(showStory, instant));
			}
		}

		public IEnumerator StartupSequence(bool showStory, bool instant)
		{
			_inStartupSequence = true;
			_waitingForInput = false;
			_firstStartupBootSequenceCompleted = false;

			SingletonBehaviour<BackButtonHandlerComponent>.Instance.Enable(false);

			float fadeInTime = 0.1f;
			LeanTweenType fadeInTweenType = LeanTweenType.linear;

			_progressBarPanel.alpha = 0.0f;
			_tapLabel.alpha = 1.0f;
			_tapLabel.gameObject.SetActive(false);

			// show splashs story
			if (LoadingScreenManager.Instance.SplashSequenceShowed == false)
			{
				_blackOverlayGO.SetActive(true);
				_storyPresenter.gameObject.SetActive(true);
				_storyPresenter.Execute(showStory);

				// Waits first for the content provider to reach Initialized and then for the story
				// presenter to finish, checking once per frame.
				while (Lorrorio.AssetBundles.ContentProvider.Instance.CurrentState != Lorrorio.AssetBundles.ContentProvider.State.Initialized)
				{
					yield return null;
				}

				while (!_storyPresenter.Done)
				{
					yield return null;
				}
			}

			// The boot procedure is held while the splash panel is switched on and faded in, then
			// released.
			Pause(true);

			_mainSplashPanel.gameObject.SetActive(true);
			if (instant)
			{
				_progressBarPanel.alpha = 1.0f;
				_mainSplashPanel.alpha = 1f;
			}
			else
			{
				yield return null;
				
				_mainSplashPanel.alpha = 0.0f;

				LeanTween.value(gameObject, UpdateMainSplashAlpha, 0.0f, 1.0f, fadeInTime).setEase(fadeInTweenType);
			}

			Pause(false);
			
			// OnBootComplete sets this on the second BootCompleted of the sequence, and by then it
			// has already hidden the progress bar panel.
			while (!_waitingForInput)
			{
				yield return null;
			}

			_tapLabel.gameObject.SetActive(true);
			UILocalize loc = _tapLabel.GetComponent<UILocalize>();
			if (loc != null)
			{
				loc.Localize();
			}

			Pause(true);
           
			yield return null;

			_blackOverlayGO.SetActive(false);
			SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();
            
			yield return new WaitForSeconds(fadeInTime);
            
			Pause(false);

			// From here OnClicked accepts the tap, because _waitingForInput is still true.
			_startingSequenceCompleted = true;

			DataTracker.Instance.OnLoadingComplete(Time.realtimeSinceStartup);
		}

		public void Pause(bool pause)
		{
			_currentProcedurePaused = pause;
			_currentBootPrecedure.Paused = pause;
		}

		public void UpdateMainSplashAlpha(float alpha)
		{
			_progressBarPanel.alpha = alpha;
			_mainSplashPanel.alpha = alpha;
		}

		public void ResetProgression()
		{
			_progressBar.value = 0f;
			_currentStepIndex = 0;
		}

		public void Show()
		{
			if (MasterAudio.Instance != null && DataManager.Instance.CurrentPlayer != null)
			{
				// Each mute flag is the inverse of the player's music or sound setting, and the
				// flags are only set once both the audio component and a current player exist.
				MasterAudio.PlaylistsMuted = !DataManager.Instance.CurrentPlayer.Tracking.MusicActivated;
				MasterAudio.MixerMuted = !DataManager.Instance.CurrentPlayer.Tracking.SFXActivated;
			}
				
			LoadingRoot.SetActive(true);
			_isVisible = true;
		}


		public void SetDefaultTexture(Texture texture)
		{
			_defaultTexture.mainTexture = texture;
		}

		public void SetTip(string text)
		{
			if(_tipLabel != null)
			{
				_tipLabel.text = text;			
			}
		}

		public void OnClicked()
		{
			if (MasterAudio.Instance != null && DataManager.Instance.CurrentPlayer != null)
			{
				MasterAudio.PlaylistsMuted = !DataManager.Instance.CurrentPlayer.Tracking.MusicActivated;
				MasterAudio.MixerMuted = !DataManager.Instance.CurrentPlayer.Tracking.SFXActivated;
			}
			
				// A tap only counts once the startup sequence has finished and booting has
				// signalled completion; earlier taps just reapply the mute flags.
				if (_startingSequenceCompleted && _waitingForInput)
			{
				_waitingForInput = false;
				_inStartupSequence = false;

				// flag splashs as seen only when user see them completely (= click on the screen once the story is ok and boot is ok)
				PlayerPrefs.SetString(PlayerPrefKeys.StoryPresented, "true");
				DataTracker.Instance.OnLoadingTapToContinue();

				SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();
				// Deactivation runs as a coroutine task, so the screen hides a frame later and
				// then broadcasts LoadingCompleted.
				new Task(DeactivateAfterDelay (), true);
			}
		}

		#endregion

		#region Private Methods

		private void OnStepComplete()
		{
			if (_progressBar != null)
			{
				_currentStepIndex++;
				// Avoids dividing by zero before any procedure has set the step count. For
				// example, with 5 steps the third completion sets the value to 3 / 5 = 0.6.
				if(_progressBar.numberOfSteps > 0)
					_progressBar.value = (float)_currentStepIndex / (float)_progressBar.numberOfSteps;
			}
		}

		private void OnBootComplete(BootEvent bootEvent)
		{
			if (bootEvent.Type == BootEventType.BootCompleted)
			{
				if (_inStartupSequence && _firstStartupBootSequenceCompleted == false)
				{
					Messenger.Default.Send(new BootEvent(BootEventType.LoadingCompleted));
					_firstStartupBootSequenceCompleted = true;
				}
				else if (_inStartupSequence && _firstStartupBootSequenceCompleted == true)
				{
					_waitingForInput = true;

					// Hide progress bar
					_progressBarPanel.gameObject.SetActive(false);
				}
				else
				{
					new Task(DeactivateAfterDelay(), true);
				}
			}
		}

		private IEnumerator DeactivateAfterDelay()
		{
			yield return null;

			if (_storyPresenter != null)
			{
				Destroy(_storyPresenter.gameObject);
				_storyPresenter = null;
			}

			_mainSplashPanel.gameObject.SetActive(false);

			// Releases draw call so they can be reused later
			UIDrawCall.ReleaseInactive();
			Resources.UnloadUnusedAssets();

			LoadingRoot.SetActive(false);
			_isVisible = false;
			// Puts the child elements back to their default visibility so the next Show starts
			// from the default layout.
			Reset();

			Messenger.Default.Send(new BootEvent(BootEventType.LoadingCompleted));
		}

		private void Reset()
		{
			_tapLabel.gameObject.SetActive(false);
			_blackOverlayGO.SetActive(false);
			_defaultTexture.gameObject.SetActive(true);
			_tipLabel.gameObject.SetActive(true);
			_progressBarPanel.gameObject.SetActive(true);
			_defaultLoadingRoot.SetActive(true);
		}

		#endregion
	}
}
