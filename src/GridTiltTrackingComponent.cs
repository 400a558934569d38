/*
 * Slides this camera sideways to peek around the grid when the device is tilted. Each fixed step
 * reads accelerometer X, or the clamped GridRotationLockPosX when the rotation is locked or
 * peeking is blocked. Event handlers set the blocking flags: the stage is not idle for a human
 * player, the grid has connected slots, or the tactical view is on. While peeking, and while the
 * player setting allows it, the camera lerps to a side position and the cameo holder shows the
 * character of the left or right cube face. Otherwise the camera lerps back and the side cameos
 * are hidden.
 */
using UnityEngine;

using System.Collections.Generic;

public class GridTiltTrackingComponent : MonoBehaviour
{
    #region Fields

	private readonly float kSpeed = 3f;
	private readonly float kDist = 15.25f;
	
    // Max is 1 (no angle) - 0 (low idle angle)
    [SerializeField]
    private float _thresholdX = 0.1f;
	private float _minX = -0.15f;
	private float _maxX = 0.15f;
    [SerializeField]
    private float _angleSensibility = 0.25f;
    private bool _isPeeking;
	private bool _stageIdle = true;
	private bool _gridIdle = true;
    private bool _gridRotationLocked;
    [HideInInspector]
    public float GridRotationLockPosX;

    private Vector3 _initialPosition;
    private bool _initialized;
	private GameplayManager _gameplayManager;
	private bool _isTacticalView;
	private bool _showingLeftSideCharacter;
	private bool _showingRightSideCharacter;
    #endregion

    #region Properties

    public bool GridRotationLocked
    {
        get
        {
            return _gridRotationLocked;
        }
        set
        {
            _gridRotationLocked = value;
            // Any assignment, true or false, also zeroes the lock position, so a fresh lock starts
            // centered until GridRotationLockPosX is written.
            GridRotationLockPosX = 0;
        }
    }

    #endregion

    #region Event management

    private void Start()
    {
        _initialPosition = transform.localPosition;

		EStageEvents.StageStateChangedEvent += OnStageStateChanged;
        ECameraEvents.TacticalViewEvent += OnTacticalView;

		_gameplayManager = RegisterComponent.GetComponent<GameplayManager>(CRegistryKey.GameplayManager);
		_gameplayManager.GridManager.ConnectionUpdatedEvent += OnConnectionUpdated;

        _initialized = true;
    }
	
	private void OnDestroy()
	{
        // Unsubscribes only when Start ran and subscribed.
        if (_initialized)
		{
			EStageEvents.StageStateChangedEvent -= OnStageStateChanged;
			ECameraEvents.TacticalViewEvent -= OnTacticalView;

			if (_gameplayManager != null)
			{
				_gameplayManager.GridManager.ConnectionUpdatedEvent -= OnConnectionUpdated;
			}
		}
	}

	private void OnStageStateChanged(StageState state)
	{
		if (state == StageState.Idle)
		{
			// Idle counts only on a human player's turn, so AI turns block peeking.
			if (!_gameplayManager.StageManager.PlayerManager.IsCurrentPlayerAI)
			{
				_stageIdle = true;
			}
			else
			{
				_stageIdle = false;
			}
		}
		else
		{
			_stageIdle = false;
		}
	}

	private void OnConnectionUpdated(List<SlotComponent> connectedSlots)
	{
		if (connectedSlots.Count == 0)
		{
			_gridIdle = true;
		}
		else
		{
			_gridIdle = false;
		}
	}

    private void OnTacticalView(bool isEnabled)
    {
        _isTacticalView = isEnabled;
    }
    #endregion

    private void FixedUpdate()
    {
		// While blocked, the accelerometer is ignored and the lock position is used instead,
		// clamped to -0.15..0.15. That is enough to cross the default 0.1 threshold.
		bool lockPeek = (!_gridIdle || !_stageIdle || _isTacticalView);
		float xAngle = 0;
		if (GridRotationLocked || lockPeek)
		{
            xAngle = Mathf.Clamp(GridRotationLockPosX, _minX, _maxX);
		}
		else
		{
			xAngle = Input.acceleration.x * _angleSensibility;
		}
		
		float absoluteX = Mathf.Abs (xAngle);
		// Hysteresis: peeking starts above the threshold but stops only below 75% of it. With the
		// default 0.1, values between 0.075 and 0.1 keep the current state. Example: an
		// acceleration of 0.5 times the sensitivity 0.25 gives 0.125, which starts a peek.
		if (absoluteX > _thresholdX)
		{
			_isPeeking = true;
		}
		else if (_isPeeking && absoluteX < 0.75f * _thresholdX)
		{
			_isPeeking = false;
		}

        if (_isPeeking && DataManager.Instance.CurrentPlayer.Tracking.PeekActivated)
        {
			// Zero or positive X counts as left, and the target X is -15.25. The camera also pulls
			// back to Z -15.25.
			bool isLeftAngle = xAngle >= 0;
			Vector3 sideTargetLocalPosition = new Vector3(isLeftAngle ? -kDist : kDist, _initialPosition.y, -kDist);
			transform.localPosition = Vector3.Lerp(transform.localPosition, sideTargetLocalPosition, Time.fixedDeltaTime*kSpeed);
			// The cameo is swapped only when the peek side changes, not on every fixed step.
			if ((isLeftAngle && !_showingLeftSideCharacter) || (!isLeftAngle && !_showingRightSideCharacter)) {
				CharacterComponent characterOnFaceTilted = isLeftAngle ? _gameplayManager.GridManager.GridComponent.CurrentCubeFace.LeftFaceFrame.Face.CharacterComponent : _gameplayManager.GridManager.GridComponent.CurrentCubeFace.RightFaceFrame.Face.CharacterComponent;
                RegisterComponent.GetComponent<CameoHolderComponent>(CRegistryKey.CameoHolder).HideAllSideCameos();
                RegisterComponent.GetComponent<CameoHolderComponent>(CRegistryKey.CameoHolder).SetSideCharacter(characterOnFaceTilted, isLeftAngle, false);
				_showingLeftSideCharacter = isLeftAngle;
				_showingRightSideCharacter = !isLeftAngle;
			}
        }
        else
        {
			transform.localPosition = Vector3.Lerp(transform.localPosition, _initialPosition, Time.fixedDeltaTime*kSpeed);
			if (_showingLeftSideCharacter || _showingRightSideCharacter) {
				RegisterComponent.GetComponent<CameoHolderComponent>(CRegistryKey.CameoHolder).HideAllSideCameos();
				_showingLeftSideCharacter = false;
				_showingRightSideCharacter = false;
			}
        }
		// Aims at the point above the parent's pivot at this camera's local height, so while
		// peeking the camera turns back toward the grid's center.
		transform.LookAt(transform.parent.position + new Vector3(0, transform.localPosition.y, 0));
    }
}
