using UnityEngine;
using System.Collections;
using System;
using GalaSoft.MvvmLight.Messaging;

namespace Lorrorio.Boot
{
	/// <summary>
	/// Root component for implementing a boot sequence
	/// Load the data (prepare loading screen and configuration)
	/// </summary>
	public class BootComponent : MonoBehaviour
	{
		public enum BootProcedures
		{
			Environment,

			WorldLoader,

			WorldOverview,

			MainGame,

			Start,

			Connection
		}

		/// <summary>
		/// Event that is triggered when the widget OpenUI is used
		/// The boot sequence will then open the UI at the end of the boot step 
		/// </summary>
		public static event Action<string> OnWidgetOpenUIEvent = _uiName => { };
		
		/// <summary>
		/// Event that is triggered when the widget CloseUI is used
		/// The boot sequence will then close the current world UI at the end of the boot step 
		/// </summary>
		public static event Action OnWidgetCloseUIEvent = () => { };

		/// <summary>
		/// Event that is triggered when the boot sequence starts
		/// </summary>
		public event Action SceneBootStarted = () => { };

		/// <summary>
		/// Number of steps that has to be run before the scene is fully loaded.
		/// </summary>
		public int StepCount
		{
			get { return _bootProcedure.Steps.Count; }
		}

		/// <summary>
		/// Specify which step are to be run
		/// </summary>
		public BootProcedures BootProcedureType;

		private BootProcedureBase _bootProcedure;

		private static int _instanceCount = 0;

		private bool _isCompleted;

		private string _uiToOpen = string.Empty;

		private void Awake()
		{
			// Every boot object is renamed to the same name, whatever scene placed it.
			gameObject.name = "_BootStep";

			_instanceCount++;
			// The counter is static and is decremented in OnDestroy, so a new boot object is
			// accepted once the previous one is gone.
			if(_instanceCount > 1)
			{
				// Avoids having multiple components running simultaneously.
				Destroy(gameObject);	
			}
		}

		/// <summary>
		/// Runs as a coroutine so the boot procedure can span many frames; the sleep timeout is
		/// restored after the procedure task finishes, or before the default case exits early.
		/// </summary>
		private IEnumerator Start()
		{
			// Subscribers are notified before the procedure is chosen, so they fire even for a
			// type that has no procedure.
			SceneBootStarted();

			// Keeps the screen activated during loading
			int oldTimeOut = Screen.sleepTimeout;
			Screen.sleepTimeout = SleepTimeout.NeverSleep;

			switch (BootProcedureType)
			{
					case BootProcedures.Environment:
						_bootProcedure = new EnvironmentSceneBootProcedure();
						break;

					case BootProcedures.MainGame:
						_bootProcedure = new MainGameSceneBootProcedure();
						break;

					case BootProcedures.WorldLoader:
						_bootProcedure = new WorldOverviewLoaderBootProcedure();
						break;

					case BootProcedures.WorldOverview:
						_bootProcedure = new WorldOverviewBootProcedure();
						break;

					case BootProcedures.Start:
						_bootProcedure = new DefaultBootProcedure();
						break;

					// Connection has no procedure of its own, so it completes at once; StepCount
					// would then read a null _bootProcedure.
					default:
						Screen.sleepTimeout = oldTimeOut;
						OnBootProcedureCompleted();
						yield break;
			}

			Core.Task task = new Core.Task(_bootProcedure.Execute());
			while (task.Running)
			{
				yield return null; // Run for next frame, waiting for the task to complete.
			}

			// Restore back project setting related to activating the screen
			Screen.sleepTimeout = oldTimeOut;

			OnBootProcedureCompleted();
		}

		private void OnDestroy()
		{
			_instanceCount--;
		}

		/// <summary>
		/// Before completion a request only stores "PAUSE" in _uiToOpen, and
		/// OnBootProcedureCompleted replays it; after completion it opens right away.
		/// </summary>
		public void ReceiveNextQuestFromAndroid(string questStr)
		{
			// Check if we're in a boot sequence
			switch (BootProcedureType)
			{
				// During Start or Connection the request is parked on TransitionManager so the
				// next scene's boot can pick it up when it completes.
				case BootProcedures.Start:
				case BootProcedures.Connection:
					TransitionManager.Instance.GoToNextQuest = true;
					break;
				case BootProcedures.Environment:
				case BootProcedures.MainGame:
					_uiToOpen = "PAUSE";
					if (_isCompleted)
					{
						OpenUI();
					}
					break;
				default:
					break;
			}
		}

		public void ReceiveOpenWorldUIFromAndroid(string uiToOpen)
		{
			// Check if we're in a boot sequence
			switch (BootProcedureType)
			{
				case BootProcedures.Start:
				case BootProcedures.Connection:
					TransitionManager.Instance.UIToOpen = uiToOpen;
					break;
				case BootProcedures.Environment:
				case BootProcedures.MainGame:
					// The requested UI name is ignored in game scenes; the pause UI is always
					// opened instead.
					_uiToOpen = "PAUSE";
					if (_isCompleted)
					{
						OpenUI();
					}
					break;
				// The world map opens the UI named (WorldMapController.OnWidgetOpen).
				case BootProcedures.WorldOverview:
					_uiToOpen = uiToOpen;
					if (_isCompleted)
					{
						OpenUI();
					}
					break;
				default:
					break;
			}
		}

		private void OpenUI()
		{
			// The current world UI is closed first so the opened UI does not stack on top of it.
			if (!string.IsNullOrEmpty(_uiToOpen))
			{
				OnWidgetCloseUIEvent();
				OnWidgetOpenUIEvent(_uiToOpen);
			}
		}

		/// <summary>
		/// Completes the scene boot procedure and remove for the list of loaders
		/// </summary>
		private void OnBootProcedureCompleted()
		{
			// This must be set before the pending requests are replayed so that they open the UI
			// at once instead of only storing it again.
			_isCompleted = true;

			// The pending UI request takes precedence; the next quest flag is left untouched in
			// that case and stays for a later boot.
			if (!string.IsNullOrEmpty(TransitionManager.Instance.UIToOpen))
			{
				string ui = TransitionManager.Instance.UIToOpen;
				TransitionManager.Instance.UIToOpen = string.Empty;
				ReceiveOpenWorldUIFromAndroid(ui);
			}
			else if (TransitionManager.Instance.GoToNextQuest)
			{
				TransitionManager.Instance.GoToNextQuest = false;
				ReceiveNextQuestFromAndroid(string.Empty);
			}
			Messenger.Default.Send(new SabersEdge.Events.BootEvent(SabersEdge.Events.BootEventType.BootCompleted));

			// Only the component is destroyed, not the GameObject, so _instanceCount stays raised
			// until the object itself is destroyed.
			Destroy(this); // Removes it from the list of activated script
		}
	}
}
