/*
 * Holds gameplay constants and runs the gameplay scene's per-frame loop. GameplayManager builds
 * the stage, grid, sequence, camera and fight-rules managers, wires their mutual references and
 * exposes them read-only. Each frame it updates the sequence and fight-rules managers, turns short
 * taps or clicks into character selection, and periodically requests server time. On destroy it
 * tears the managers down and clears the links it set.
 */
using System;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

/// <summary>
/// The two flags, MAX_EXOTIC_TILES and GRID_SIZE lack readonly and can be reassigned at run time;
/// the rest are fixed once initialized.
/// </summary>
public class GameplayConfig {

	public static bool LOG_AI_DECISIONS = false;
	public static bool SCALE_DISPLAY = false;

	public static int MAX_EXOTIC_TILES = 3;
	public static int GRID_SIZE = 6;
	public static readonly int EFFECT_STACK_CAP = 3;
	public static readonly int MIN_GROUP_SIZE = 3;
	public static readonly int TOTAL_PLAYERS = 2;
	public static readonly int TILE_DECK_SIZE = 50;
	public static readonly float TILE_SIZE = 1.1f;
	public static readonly float BLOCK_SPACING = 0.02f;
	public static readonly float COMMAND_TIME = 1f;
	public static readonly float RESET_TIME = 0.75f;
	public static readonly float FIXED_HEALTH_PTS = 25;
	public static readonly float DEFENSE_LOSS_PER_TURN = 0.25f;
	public static readonly float ROTATION_TIME_GRID = 0.66f;
	public static readonly float MAX_SCREEN_SIZE = 10000f / 1000000f;
}

public class GameplayManager : MonoBehaviour {

	#region Standard config storage
	private StageManager _stageManager;
	private GridManager _gridManager;
	private SequenceManager _sequenceManager;
	private CameraManager _cameraManager;
	private AdvancedFightRulesManager _advancedFightRulesManager;
	private float _tapStartTime;
	#endregion
	#region Utility methods and properties

	/// <summary>
	/// Screen diagonal in inches: the pixel diagonal divided by dpi, with 109 used when dpi reads
	/// 0. For 1920x1080 at that fallback, about 2203 px gives about 20.2.
	/// </summary>
	public float ScreenSize
	{
		get
		{
			float width = Screen.width * Screen.width;
			float height = Screen.height * Screen.height;
			float size = Mathf.Sqrt(width + height);
			float dpi = Screen.dpi;
			dpi = (dpi == 0f) ? 109f : dpi;
			return size / dpi;
		}
	}
	
	#endregion

	#region Accessors
	public StageManager StageManager
	{
		get { return _stageManager; }
	}
	public GridManager GridManager
	{
		get { return _gridManager; }
	}
	public SequenceManager SequenceManager
	{
		get { return _sequenceManager; }
	}
	public CameraManager CameraManager
	{
		get { return _cameraManager; }
	}
	public AdvancedFightRulesManager AdvancedFightRulesManager
	{
		get { return _advancedFightRulesManager; }
	}
	#endregion

	/// <summary>
	/// The camera registers its stage camera only after it has received the stage manager.
	/// </summary>
	void Awake()
	{
		_cameraManager = new CameraManager();
		_stageManager = new StageManager();
		_gridManager = new GridManager();
		_sequenceManager = new SequenceManager();
		_advancedFightRulesManager = new AdvancedFightRulesManager();

		RegisterComponent register = gameObject.AddComponent<RegisterComponent>();
		register.Id = "GameplayManager";

		//Set bindings
		_stageManager.CameraManager = _cameraManager;
		_stageManager.GridManager = _gridManager;
		_stageManager.AdvancedFightRulesManager = _advancedFightRulesManager;
		_gridManager.StageManager = _stageManager;
		_cameraManager.StageManager = _stageManager;
		_cameraManager.RegisterStageCamera();

		//Register internal and external events
		Messenger.Default.Register<Lorrorio.SabersEdge.Events.BootEvent>(this, OnLoadingCompleted);

		_nextServerTimeCheck = _serverTimeRetreiveDelay;
	}

	void Start()
	{
		_cameraManager.Init();
	}
	float _serverTimeRetreiveDelay = 600f;
	float _nextServerTimeCheck = 0f;
	void Update()
	{
		if(_sequenceManager != null) {
			_sequenceManager.OnGameplayUpdate();
		}
		// Parsed as (touch began) or (mouse down), so either input restarts the tap timer.
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0))
		{
			_tapStartTime = Time.time;
		}
		
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase ==  TouchPhase.Ended && IsInTapTime())
			{
				CheckForCharacterClicked(Input.GetTouch(0).position);
			}
		}
		if (Input.GetMouseButtonUp(0) && IsInTapTime())
		{
			CheckForCharacterClicked(Input.mousePosition);
		}
		// The countdown is re-armed before the request, so at most one request goes out per
		// 600-second interval, even when no authentication service is registered.
		_nextServerTimeCheck -= Time.deltaTime;
		if(_nextServerTimeCheck <= 0f)
		{			
			_nextServerTimeCheck = _serverTimeRetreiveDelay;
			IAuthenticationService authenticationService = Lorrorio.SabersEdge.Services.ServiceLocator.Get<IAuthenticationService>();
			if(authenticationService != null)
			{
				authenticationService.GetServerTime( (AuthenticationServiceResult result, string serverTimeISO) => 
				{
				});
			}
		}
		_advancedFightRulesManager.Update( Time.deltaTime );
	}

	/// <summary>
	/// Dividing by timeScale turns scaled elapsed time into real seconds: at timeScale 0.5, 0.2 s
	/// of Time.time counts as 0.4 s against the press delay.
	/// </summary>
	private bool IsInTapTime()
	{
		return (Time.time - _tapStartTime) / Time.timeScale
			< DataManager.Instance.GameConfiguration.UIConfiguration.TooltipPressDelay;
	}

	/// <summary>
	/// Acts only while target selection is allowed and the stage-camera raycast hits a
	/// CharacterHealthComponent. Picking an AI character other than the current player target is
	/// logged through DataTracker first.
	/// </summary>
	private void CheckForCharacterClicked(Vector2 position)
	{
		if (_stageManager.PlayerCanSelectTarget)
		{
			Ray ray = _cameraManager.StageCamera.StageCamera.ScreenPointToRay(position);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				CharacterHealthComponent component = hit.transform.gameObject.GetComponent<CharacterHealthComponent>();
				if (component != null)
				{
					if(component.Character.IsAIPlayer 
						&& _stageManager.CommandManager.TargetController.PlayerTarget.Character.Id != component.Character.Character.Id)
					{
						DataTracker.Instance.ChangedTarget();
					}
					_stageManager.OnCharacterClicked(component.Character);
				}
			}
		}
	}

	/// <summary>
	/// Resetting timeScale to 1 keeps a slowed or paused game from carrying over.
	/// </summary>
	void OnDestroy()
	{
		_stageManager.Uninitialize();
		_gridManager.Uninitialize();
		_cameraManager.Uninitialize();
		_stageManager.CameraManager = null;
		_stageManager.GridManager = null;
		_stageManager.AdvancedFightRulesManager = null;
		_gridManager.StageManager = null;
		_cameraManager.StageManager = null;
		_cameraManager = null;
		_stageManager = null;
		_gridManager = null;
		_sequenceManager = null;
		_advancedFightRulesManager = null;
		Time.timeScale = 1f;
		Messenger.Default.Unregister(this);
	}

	/// <summary>
	/// Other boot events are ignored; LoadingCompleted unregisters first, so the grid is notified
	/// once.
	/// </summary>
	private void OnLoadingCompleted(Lorrorio.SabersEdge.Events.BootEvent bootEvent)
	{
		if(bootEvent.Type == Lorrorio.SabersEdge.Events.BootEventType.LoadingCompleted)
		{
			Messenger.Default.Unregister<Lorrorio.SabersEdge.Events.BootEvent>(this);
			_gridManager.OnLoadingCompleted();
		}
	}
}
