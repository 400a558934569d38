/*
 * Turns the puzzle grid's pivot (this object) in 90-degree steps with LeanTween. It also switches
 * the cameras for the tactical view and drives the enemy door animator when the game ends. Start
 * registers this component with the grid manager, and OnDestroy unregisters it. Every rotation
 * goes through DoTweenRotation, which cancels a running tween, scales the duration by the angle to
 * cover and plays the rotate sound.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;
using CSound = AudioSFXConstants;

public class PuzzleCameraComponent : MonoBehaviour {
    
    private const LeanTweenType kTweenType = LeanTweenType.easeOutBack;
    private const int kBaseDPI = 80;
    
    #region Exposed inspector values
    
    public GameObject cameraGO;
    public GameObject doorCameraGO;
    
    #endregion
    
    #region Private fields
    
    private bool _isRotationLocked;
    private float _speedRatio;
    
    private bool _isInRotationTweening;
    private GridManager _gridManager;
    
    private Vector3 _generalDragSensibility = new Vector3(0.3f, 0.3f, 0.3f);
    private bool _doorClosed;
    [SerializeField]
    private Animator _enemyDoorGO;
    #endregion
    
    #region Event management

    private void Awake()
    {       
        ECameraEvents.TacticalViewEvent += OnTacticalView;
        EStageEvents.GameOverEvent += OnGameOver;
        
        // Scales the drag sensitivity by 80 / dpi; at 320 dpi, 0.3 becomes 0.075. A dpi of 0 is
        // skipped, which avoids dividing by zero.
        if (Screen.dpi != 0)
        {
            var x = kBaseDPI * _generalDragSensibility.x / Screen.dpi;
            var y = kBaseDPI * _generalDragSensibility.y / Screen.dpi;
            var z = kBaseDPI * _generalDragSensibility.z / Screen.dpi;
            _generalDragSensibility = new Vector3(x, y, z);
        }
        
        SetCameraSize();
        
        // Applies SetCameraSize a second time after half a second; Invoke finds it by name, so the
        // string must match the method.
        Invoke("SetCameraSize", .5f);
    }
    
    protected void Start()
    {
        GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>(CRegistryKey.GameplayManager);
        _gridManager = gameplayManager.GridManager;
        
        _gridManager.SetCameraComponent(this);
    }
    
    protected void OnDestroy()
    {
        LeanTween.cancel(gameObject);
        ECameraEvents.TacticalViewEvent -= OnTacticalView;
        EStageEvents.GameOverEvent -= OnGameOver;
        
        _gridManager.ResetCameraComponent();
    }
    
    private void OnGameOver( EncounterCompletedResult result )
    {
        // The door closes on defeat or retreat and opens on any other result.
        CloseEnemyDoor(result.Victory == GameResult.Defeat || result.Victory == GameResult.Retreat);
    }
    
    #endregion
	
    public void ViewFace( GridFaceFrameComponent face )
    {
        if( face == null )
        {
            return;
        }
        
        DoTweenRotation(face.transform.localEulerAngles, 0f);
    }
    
    private void SetCameraSize()
    {
        // The field of view is 5 degrees per grid cell, so a grid size of 6 would give 30.
        cameraGO.camera.fieldOfView = 5 * GameplayConfig.GRID_SIZE;
        cameraGO.transform.localPosition = new Vector3(cameraGO.transform.localPosition.x, .23f, -17.05f);
    }
    
    private void RotatePivot(BoardDirection.EBoardDirection direction, float delay = 0f )
    {
        // Skipped when the grid cannot rotate or either lock is set; in that case neither the
        // tween nor the grid manager's rotation runs.
        if( _gridManager.GridCanRotate == false || _isRotationLocked || _gridManager.RotationLocked == true )
        {
            return;
        }
        
		// LEFT adds 90 degrees of Y and any other direction subtracts 90. The grid manager then
		// gets the same direction, so the view and the grid data turn together.
		Vector3 target = (direction == BoardDirection.EBoardDirection.LEFT) ?gameObject.transform.localEulerAngles + new Vector3(0f, 90f , 0f) : gameObject.transform.localEulerAngles - new Vector3(0f, 90f, 0f);
        DoTweenRotation(target, delay );
        
        _gridManager.Rotate( direction, false );
    }
    
    private void OnTacticalView(bool topDown)
    {
        cameraGO.camera.enabled = !topDown;

        var tooltip = cameraGO.GetComponent<TooltipGestureRecognizerComponent>();
        if( tooltip != null )
        {
            tooltip.enabled = !topDown;
        }
        doorCameraGO.camera.enabled = !topDown;
    }
    
    private void DoTweenRotation(Vector3 rotation, float delay = 0f )
    {
        CancelTween();
        
        _isInRotationTweening = true;
        
        // Duration factor is the Y change divided by 90: 90 degrees gives 1 and 180 gives 2. A
        // change of 0, or one above 180 such as a 270-degree wrap, falls back to 1.
        _speedRatio = Mathf.Abs(rotation.y - gameObject.transform.localEulerAngles.y)/90;
        _speedRatio = _speedRatio == 0 ? 1 : _speedRatio > 2 ? 1 : _speedRatio;
       
        // The sound plays only when there is a real difference from the current angles.
        if (gameObject.transform.localEulerAngles != rotation)
        {
            new SFXEvent(SFXEventType.SFXNormalSound, CSound.GRID_ROTATE)
                .SendSFXEvent();
        }

        LeanTween
            .rotateLocal( gameObject, rotation, _speedRatio * GameplayConfig.ROTATION_TIME_GRID )
            .setDelay(delay)
            .setEase( kTweenType )
            .setOnComplete( OnRotationDone );

    }    
    
    private void OnRotationDone()
    {
        _isInRotationTweening = false;
    }
    
    private void CancelTween()
    {
        // LeanTween.cancel stops every tween on this object, not just the rotation.
        if( _isInRotationTweening == true )
        {
            LeanTween.cancel( gameObject );
        }
    }
	
	public void CloseEnemyDoor(bool close)
	{
        // Repeat calls with the same state change nothing; since _doorClosed starts false, a first
        // call with false does nothing.
        if (_doorClosed == close)
        {
            return;
        }
        _doorClosed = close;

        if (close)
        {
            new SFXEvent(SFXEventType.SFXNormalSound, CSound.GRID_INTRO_START)
                .SendSFXEvent();
        }
        else
        {
            new SFXEvent(SFXEventType.SFXNormalSound, CSound.GRID_INTRO_END)
                .SendSFXEvent();
        }
        
        // The animator's "Open" flag is the inverse of close.
        _enemyDoorGO.SetBool("Open", !close);
    }
}
