/*
 * Holds the stage, tactical and game UI cameras together with field-of-view values and transition
 * settings. CameraManager calls ResetStageCameraSettings and UpdateStageCameraFov to keep the
 * stage and UI cameras' FOV together, and reads the transition settings to drive its LeanTween
 * moves. From Start until OnDestroy it listens to ECameraEvents.TacticalViewEvent to resize the
 * viewports. Start substitutes a separate ease time for the first standard transition, and
 * ResetCameraEaseTime later restores it.
 */
using UnityEngine;

public class StageCameraComponent : MonoBehaviour
{
    /// <summary>
    /// Read by CameraTweenToLookAtCenterOfBoardCells: TargetOffset is added to the focus point,
    /// BaseDistance is a fixed pull-back, and DistanceRatio scales the bounding-box diagonal.
    /// </summary>
    [System.Serializable]
    public class StageCameraTransitionSettings
    {
        public float DistanceRatio = 1.7f;
        public float BaseDistance = 1.5f;
        public Vector3 TargetOffset = new Vector3(0f, 0.7f, 0f);
        public LeanTweenType EaseType = LeanTweenType.easeInOutQuad;
        public float EaseTime = 1f;
    }

    private float _cameraTransitionDefaultEaseTime;
    [SerializeField] private StageCameraTransitionSettings _standardCamTransitionSettings;
    [SerializeField] private StageCameraTransitionSettings _gameOverCamTransitionSettings;
    [SerializeField] private Camera _stageCamera;
    [SerializeField] private Camera _tacticalCamera;
    [SerializeField] private Camera _gameUICamera;
    [SerializeField] private float _standardCamFOV = 30f;
    [SerializeField] private float _gameOverCamFOV = 30f;
    [SerializeField] private float _tacticalCamFOV = 77f;
    [SerializeField] private float _otherCamFOV = 45f;
    [SerializeField] private float _firstCameraTransitionEaseTime = 1f;

    private void Start()
    {
        // The inspector value is saved before it is overwritten, so ResetCameraEaseTime can
        // restore it later.
        _cameraTransitionDefaultEaseTime = _standardCamTransitionSettings.EaseTime;
        _standardCamTransitionSettings.EaseTime = _firstCameraTransitionEaseTime;
        // The stage camera renders only the "Stage" and "board" layers.
        _stageCamera.cullingMask = 1 << LayerMask.NameToLayer("Stage") | 1 << LayerMask.NameToLayer("board");
        ECameraEvents.TacticalViewEvent += OnTacticalView;
    }

    private void OnDestroy()
    {
        ECameraEvents.TacticalViewEvent -= OnTacticalView;
    }

    /// <summary>
    /// A top-down view gives all three cameras the full screen and the tactical FOV (77 by
    /// default). Otherwise they share the top 37.5% of the screen (y from 0.625) at the other FOV,
    /// and the tactical camera uses 45.
    /// </summary>
    private void OnTacticalView(bool topDown)
    {
        CancelInvoke();
        float viewRectY = topDown ? 0f : 0.625f;
        float viewRectH = topDown ? 1f : 0.375f;
        float desiredFov = topDown ? _tacticalCamFOV : _otherCamFOV;
        _stageCamera.rect = new Rect(0f, viewRectY, 1f, viewRectH);
        _tacticalCamera.rect = new Rect(0f, viewRectY, 1f, viewRectH);
        _gameUICamera.rect = new Rect(0f, viewRectY, 1f, viewRectH);

        _stageCamera.fieldOfView = desiredFov;
        _gameUICamera.fieldOfView = desiredFov;

        if (topDown)
        {
            _gameUICamera.transform.localPosition = new Vector3(0f, -0.6f, 0f);
            _gameUICamera.orthographic = true;
            _gameUICamera.orthographicSize = 8f;
            _tacticalCamera.fieldOfView = desiredFov;
        }
        else
        {
            _gameUICamera.transform.localPosition = new Vector3(0f, 0f, 0f);
            _gameUICamera.orthographic = false;
            _tacticalCamera.fieldOfView = 45f;
        }
    }

    /// <summary>
    /// Compares by reference, so every type other than Standard and Tactical, such as Intro, Focus
    /// or Magellan, gets _otherCamFOV. The tactical camera is not changed here.
    /// </summary>
    public void ResetStageCameraSettings(ECameraType cameraType)
    {
        float desiredFov;

        if (cameraType == ECameraType.Standard)
        {
            desiredFov = _standardCamFOV;
        }
        else if (cameraType == ECameraType.Tactical)
        {
            desiredFov = _tacticalCamFOV;
        }
        else
        {
            desiredFov = _otherCamFOV;
        }

        _stageCamera.fieldOfView = desiredFov;
        _gameUICamera.fieldOfView = desiredFov;
    }

    public StageCameraTransitionSettings StandardCamTransitionSettings
    {
        get { return _standardCamTransitionSettings; }
    }

    public StageCameraTransitionSettings GameOverCamTransitionSettings
    {
        get { return _gameOverCamTransitionSettings; }
    }

    public float CurrentStageFov
    {
        get { return _stageCamera.fieldOfView; }
    }

    public float StandardCameraDefaultFov
    {
        get { return _standardCamFOV; }
    }

    public float GameOverCameraFov
    {
        get { return _gameOverCamFOV; }
    }

    public void UpdateStageCameraFov(float newFov)
    {
        _stageCamera.fieldOfView = newFov;
        _gameUICamera.fieldOfView = newFov;
    }

    public void ResetCameraEaseTime()
    {
        _standardCamTransitionSettings.EaseTime = _cameraTransitionDefaultEaseTime;
    }

    public Camera StageCamera
    {
        get
        {
            return _stageCamera;
        }
    }
}
