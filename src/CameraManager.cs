/*
 * Drives the stage camera by reparenting the StageCameraComponent's transform under anchor
 * transforms supplied by CameraCutControllerComponent, resetting the field of view for each camera
 * type, and animating or tweening those anchors. RegisterStageCamera has to run before most other
 * calls because it finds the cut controller and the stage and tactical cameras by tag. Init has to
 * run before the dead-text methods because it fetches the UIInGameText. Intro, Magellan and shake
 * sequences run as Tasks. Several paths end in EStageEvents.FinishStageState to move the stage on.
 * AnimationActive reports either the Magellan animation flag or the dead-text flag, which the UI
 * completion event clears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

public class CameraManager
{
    //COMPONENTS
    private StageManager                    _stageManager;
    private StageCameraComponent            _stageCameraComponent;
    private TacticalCameraComponent         _tacticalCameraComponent;
    private CameraCutControllerComponent    _cameraCutControllerComponent;
    /// <summary>
    /// Filled once in the constructor; PlayGameStartIntro falls back to these when the environment
    /// supplies no intro clips.
    /// </summary>
    private List<AnimationClip>             _animationIntroClips;
    /// <summary>
    /// Indexed by team - 1 in SetMagellanCamera; LoadAnimationClips adds a single entry, so team 1
    /// maps to index 0.
    /// </summary>
    private List<AnimationClip>             _animationMagellanClips;
    /// <summary>
    /// Set when a Magellan animation starts and cleared by DelayedReset only after the outro and
    /// the tactical camera's remaining time have passed.
    /// </summary>
    private bool                            _animationActive;
    private bool                            _inDeadTextAnim;
    /// <summary>
    /// Defaults only; PlayCameraShake overwrites both before each shake.
    /// </summary>
    private float                           _shakeDuration = 1.25f;
    private float                           _shakeIntensity = 0.25f;
    private UIInGameText                    _uiInGameText;

    public CameraManager()
    {
        // Clips are loaded at construction, so the ContentProvider animation bundle has to be
        // available before this object is created.
        LoadAnimationClips();
    }

    public StageManager StageManager
    {
        // Write-only; PlayCameraIntro, PlayCameraOutro and the board-position tweens read
        // _stageManager, so it must be assigned before they run.
        set { _stageManager = value; }
    }

    public StageCameraComponent StageCamera
    {
        get { return _stageCameraComponent; }
    }

    public TacticalCameraComponent TacticalCamera
    {
        get { return _tacticalCameraComponent; }
    }

    public bool AnimationActive
    {
        get { return _animationActive || _inDeadTextAnim; }
    }

    public void Init()
    {
        _uiInGameText = RegisterComponent.GetComponent<UIInGameText>("InGameText");
        // Uninitialize removes this same listener, so the two calls are meant to be paired.
        _uiInGameText.DeadAnimsCompletedEvent.AddListener(OnDeadAnimsCompletedEvent);            
    }
    public void Uninitialize()
    {
        _uiInGameText.DeadAnimsCompletedEvent.RemoveListener(OnDeadAnimsCompletedEvent);
    }

    public void RegisterStageCamera()
    {
        CheckAndRetrievePrefab();
    }

    public void SetMagellanCamera(int team)
    {
        // ECameraType.ToString returns Name, so team 1 builds the anchor key
        // "Magellan_CameraTeam1".
        string cameraTypeString = ECameraType.Magellan + "Team" + team;
        Transform magellanCamera = _cameraCutControllerComponent.GetTransformForCameraType(cameraTypeString);
        _cameraCutControllerComponent.ResetOffset();
        StageCamera.ResetStageCameraSettings(ECameraType.Magellan);
        StageCamera.transform.ReParent(magellanCamera);
        // The Animation component is added to the stage camera itself; DelayedReset destroys it
        // once the clip length has elapsed.
        Animation newAnim = _stageCameraComponent.gameObject.AddComponent<Animation>();
        newAnim.AddClip(_animationMagellanClips[team - 1], "clip0");
        newAnim.Play("clip0");
        _animationActive = true;
        new Task(DelayedReset(_animationMagellanClips[team - 1].length), true);
    }

    public void SetTacticalCameraView(bool tactical)
    {
        ECameraType camType;
        if(tactical)
        {
            camType = ECameraType.Tactical;
        }
        else
        {
            camType = ECameraType.Standard;
        }
        ECameraEvents.IntroView(camType);
        Transform newParent = _cameraCutControllerComponent.GetTransformForCameraType(camType.Name);
        _cameraCutControllerComponent.ResetOffset();
        StageCamera.ResetStageCameraSettings(camType);
        StageCamera.transform.ReParent(newParent);
    }

    /// <summary>
    /// Runs as a Task after a Magellan clip starts. It waits the clip length, removes the temporary
    /// Animation, returns to the standard anchor through PlayCameraOutro, and keeps
    /// _animationActive true until the tactical camera's TimeLeft has also passed.
    /// </summary>
    IEnumerator DelayedReset(float delay)
    {
        yield return new WaitForSeconds(delay);
        Object.Destroy(_stageCameraComponent.gameObject.GetComponent<Animation>());
        PlayCameraOutro();
        yield return new WaitForSeconds(TacticalCamera.TimeLeft());
        _animationActive = false;
    }

    /// <summary>
    /// Plays the anchor's own Animation forward from wherever it currently stands.
    /// PlayCameraActionOutro plays the same clip backwards, so an interrupted intro or outro
    /// resumes from the shared time instead of jumping.
    /// </summary>
    public void PlayCameraActionIntro()
    {
        ECameraType currentcameraType = ECameraType.Action;
        ECameraEvents.IntroView(currentcameraType);
        Transform camTransform = _cameraCutControllerComponent.GetTransformForCameraType(currentcameraType.Name);
        _cameraCutControllerComponent.ResetOffset();
        StageCamera.ResetStageCameraSettings(ECameraType.Action);
        StageCamera.transform.ReParent(camTransform);
        Animation anim = camTransform.GetComponent<Animation>();
        // Continues only when the anchor has an Animation whose default clip is also registered
        // under its own name.
        if(anim != null && anim.clip != null && anim.animation[anim.clip.name] != null)
        {
            string clipName = anim.clip.name;
            float animTime = anim[clipName].time;
            // A finished intro (time equal to the length, for example 2 of 2 seconds) restarts
            // from 0 instead of playing zero seconds.
            if(animTime == anim[clipName].length)
            {
                animTime = 0;
            }
            anim[clipName].time = animTime;
            anim[clipName].speed = 1f;
            anim.Play(clipName);
        }
    }

    /// <summary>
    /// Unlike the intro, this neither resets the field of view nor reparents the camera; it only
    /// rewinds the Action anchor's clip.
    /// </summary>
    public void PlayCameraActionOutro()
    {
        ECameraType currentcameraType = ECameraType.Action;
        ECameraEvents.OutroView();
        Transform camTransform = _cameraCutControllerComponent.GetTransformForCameraType(currentcameraType.Name);
        _cameraCutControllerComponent.ResetOffset();
        Animation anim = camTransform.GetComponent<Animation>();
        if(anim != null && anim.clip != null && anim.animation[anim.clip.name] != null)
        {
            string clipName = anim.clip.name;
            float animTime = anim[clipName].time;
            // At time 0 the clip would have nothing to play backwards, so it starts from the end;
            // speed -1 then runs it back to 0.
            if(animTime == 0f)
            {
                animTime = anim[clipName].length;
            }
            anim[clipName].time = animTime;
            anim[clipName].speed = -1f;
            anim.Play(clipName);
        }
    }

    public void PlayGameStartIntro()
    {
        ECameraType cameraType = ECameraType.Intro;
        Transform camTransform = _cameraCutControllerComponent.GetTransformForCameraType(cameraType.Name);
        _cameraCutControllerComponent.ResetOffset();
        StageCamera.ResetStageCameraSettings(cameraType);
        StageCamera.transform.ReParent(camTransform);

        // Clips supplied by the stage's EnvironmentSettings replace the three default intro clips.
        // Either set is registered as "clip0", "clip1" and so on, the names
        // PlayGameStartIntroSequence looks up.
        EnvironmentSettingsComponent envSettings = RegisterComponent.GetComponent<EnvironmentSettingsComponent>("EnvironmentSettings");
        Animation newAnim = _stageCameraComponent.gameObject.AddComponent<Animation>();
        if(envSettings != null && envSettings.StageIntroClips != null && envSettings.StageIntroClips.Length > 0)
        {
            for(int i = 0; i < envSettings.StageIntroClips.Length; i++)
            {
                newAnim.AddClip(envSettings.StageIntroClips[i], "clip"+i);
            }
        }
        else
        {
            for(int i = 0; i < _animationIntroClips.Count; i++)
            {
                newAnim.AddClip(_animationIntroClips[i], "clip"+i);
            }
        }
        
        new Task(PlayGameStartIntroSequence(newAnim), true);
    }

    private void LoadAnimationClips()
    {
        _animationIntroClips = new List<AnimationClip>();
        AnimationClip animationIntroClip = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Animations, "Camera/Animations/Anim_CamIntroDefault_1.anim") as AnimationClip;
        AnimationClip animationIntroClip2 = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Animations, "Camera/Animations/Anim_CamIntroDefault_2.anim") as AnimationClip;
        AnimationClip animationIntroClip3 = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Animations, "Camera/Animations/Anim_CamIntroDefault_3.anim") as AnimationClip;
        _animationIntroClips.Add(animationIntroClip);
        _animationIntroClips.Add(animationIntroClip2);
        _animationIntroClips.Add(animationIntroClip3);

        _animationMagellanClips = new List<AnimationClip>();
        animationIntroClip = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Animations, "Camera/Animations/Anim_CamMagellan_01.anim") as AnimationClip;
        _animationMagellanClips.Add(animationIntroClip);
    }

    /// <summary>
    /// Plays "clip0", "clip1"... in order and waits each clip's length; a missing name costs one
    /// frame. It then eases to the standard camera, waits that ease time, finishes the stage state,
    /// and destroys the Animation added in PlayGameStartIntro.
    /// </summary>
    private IEnumerator PlayGameStartIntroSequence(Animation animations)
    {
        for(int i = 0; i < animations.GetClipCount(); i++)
        {
            string animationName = "clip"+i;

            if(animations != null && animations.animation[animationName] != null)
            {
                animations[animationName].time = 0f;
                animations[animationName].speed = 1f;
                animations.Play(animationName);
                yield return new WaitForSeconds(animations[animationName].length);
            }
            else
            {
                yield return null;
            }
            
        }
        
        PlayTransitionFromIntroToStandardCam();

        yield return new WaitForSeconds(StageCamera.StandardCamTransitionSettings.EaseTime);

        EStageEvents.FinishStageState();
        GameObject.Destroy(_stageCameraComponent.gameObject.GetComponent<Animation>());
    }

    /// <summary>
    /// The type is fixed to Standard, whose HasSingleTarget is false, so camOffset stays zero and
    /// the cut controller's offset is cleared to zero.
    /// </summary>
    public void PlayCameraIntro(CommandGroup commandGroup, int team)
    {
        ECameraType cameraType = ECameraType.Standard;
        Transform newParent;
        Vector3 camOffset = Vector3.zero;
        if (cameraType.HasSingleTarget)
        {
            camOffset = _stageManager.GameBoard.GetCameraOffsetByCell(commandGroup.CommandList[0].Character.Cell);
        }
        newParent = _cameraCutControllerComponent.GetTransformForCameraType(cameraType.Name);
        _cameraCutControllerComponent.ApplyOffset(camOffset);

        StageCamera.ResetStageCameraSettings(cameraType);
        StageCamera.transform.ReParent(newParent);
        ECameraEvents.IntroView(cameraType);

        // The stage state is advanced only while in CameraIntro, so calls made from other states
        // move the camera without changing the state.
        if (_stageManager.CurrentStageState == StageState.CameraIntro)
        {
            EStageEvents.FinishStageState();
        }
    }

    /// <summary>
    /// Also reached from DelayedReset after a Magellan clip; as with the intro, FinishStageState
    /// fires only during the CameraOutro state.
    /// </summary>
    public void PlayCameraOutro()
    {
        Transform standardCam = _cameraCutControllerComponent.StandardCamera;
        _cameraCutControllerComponent.ResetOffset();
        ECameraEvents.OutroView();
        StageCamera.ResetStageCameraSettings(ECameraType.Standard);

        StageCamera.transform.ReParent(standardCam);

        if (_stageManager.CurrentStageState == StageState.CameraOutro)
        {
            EStageEvents.FinishStageState();
        }
    }

    /// <summary>
    /// Coroutine that the caller runs. It tweens the standard anchor to frame all occupied cells
    /// along the anchor's current forward, waits the standard ease time, and then finishes the
    /// stage state.
    /// </summary>
    public IEnumerator PlayStandardCameraTranslation()
    {
        Transform cameraParent = _cameraCutControllerComponent.StandardCamera;
        UpdateStandardCameraPosition(cameraParent.forward);
        yield return new WaitForSeconds(StageCamera.StandardCamTransitionSettings.EaseTime);
        EStageEvents.FinishStageState();
    }

    public void PlayGameOverTranslation()
    {
        // Team 1 is the local player's side when the last result is a victory, and 2 otherwise;
        // this picks the anchor "GameOver_CameraTeam1" or "GameOver_CameraTeam2".
        int team = DataManager.Instance.LastGameResult.Victory == GameResult.Victory ? 1 : 2;
        StageCameraComponent.StageCameraTransitionSettings settings = StageCamera.GameOverCamTransitionSettings;
        string cameraTypeString = ECameraType.GameOver + "Team" + team;
        Transform cameraParent = _cameraCutControllerComponent.GetTransformForCameraType(cameraTypeString);
        // Forward is captured before PlayTransitionCameraRotationAndFov snaps the anchor onto the
        // camera's current rotation, so the position tween uses the anchor's intended final
        // direction.
        Vector3 forward = cameraParent.transform.forward;
        
        PlayTransitionCameraRotationAndFov(settings, cameraParent, StageCamera.GameOverCameraFov);
        UpdateGameOverCameraPosition(forward, cameraParent);
    }

    private void PlayTransitionFromIntroToStandardCam()
    {
        StageCameraComponent.StageCameraTransitionSettings settings = StageCamera.StandardCamTransitionSettings;
        Transform standardCameraParent = _cameraCutControllerComponent.StandardCamera;
        // The position is tweened here, while the rotation and field of view are tweened in the
        // helper, all with the same ease time and curve.
        LeanTween.move(standardCameraParent.gameObject, _cameraCutControllerComponent.GetInitialStandardPosition(), settings.EaseTime).setEase(settings.EaseType);
        PlayTransitionCameraRotationAndFov(settings, standardCameraParent, StageCamera.StandardCameraDefaultFov);
    }

    /// <summary>
    /// Moves the anchor onto the camera's current world position and rotation before reparenting,
    /// so the camera starts where it already is. It then tweens the anchor back to its original
    /// rotation and the field of view from its current value to finalFov through
    /// UpdateStageCameraFov.
    /// </summary>
    private void PlayTransitionCameraRotationAndFov(StageCameraComponent.StageCameraTransitionSettings settings, Transform cameraParent, float finalFov)
    {
        Vector3 initPosition = StageCamera.transform.position;
        Quaternion initRotation = StageCamera.transform.rotation;
        float initFov = StageCamera.CurrentStageFov;
        Quaternion nextRotation = cameraParent.transform.rotation;

        cameraParent.transform.position = initPosition;
        cameraParent.transform.rotation = initRotation;
        StageCamera.transform.ReParent(cameraParent);

        LeanTween.rotate(cameraParent.gameObject, nextRotation.eulerAngles, settings.EaseTime).setEase(settings.EaseType);
        LeanTween.value(StageCamera.gameObject, StageCamera.UpdateStageCameraFov, initFov, finalFov, settings.EaseTime).setEase(settings.EaseType);
    }

    public void UpdateStandardCameraPosition(Vector3 forward)
    {
        Transform cameraParent = _cameraCutControllerComponent.StandardCamera;
        StageCameraComponent.StageCameraTransitionSettings settings = StageCamera.StandardCamTransitionSettings;
        IEnumerable<BoardCell> occupiedCells = _stageManager.GameBoard.GetAllOccupiedcells();

        // At least two occupied cells are needed, and the horizontal extent uses the whole board's
        // x range so the framing width stays constant.
        CameraTweenToLookAtCenterOfBoardCells(forward, cameraParent, settings, occupiedCells, 2, true);

        // LeanTween has already taken the ease time, so restoring the default here leaves the
        // first transition at the first-transition ease time and later ones at the default.
        StageCamera.ResetCameraEaseTime();
    }

    public void UpdateGameOverCameraPosition(Vector3 forward, Transform cameraParent)
    {
        StageCameraComponent.StageCameraTransitionSettings settings = StageCamera.GameOverCamTransitionSettings;
        bool isLocalPlayerVictorious = DataManager.Instance.LastGameResult.Victory == GameResult.Victory;
        string playerString = isLocalPlayerVictorious ? DataManager.Instance.CurrentPlayer.Id : DataManager.Instance.AIPlayer.Id;
        IEnumerable<BoardCell> occupiedCells = _stageManager.GameBoard.GetCellsByPlayerName(playerString);

        // One cell of the winner is enough, and the x extent comes only from that player's cells.
        CameraTweenToLookAtCenterOfBoardCells(forward, cameraParent, settings, occupiedCells, 1, false);
    }

    /// <summary>
    /// Computes the x/z bounding box of cells and the whole board's x range, then tweens
    /// cameraParent back from the box centre. Example with default settings: cells spanning x 0..4
    /// and z 0..2 give focus (2,0,1) plus offset (0,0.7,0), diagonal d = sqrt(20) ≈ 4.47, and a
    /// pull-back of 1.5 + 4.47 × 1.7 ≈ 9.1 units opposite forward. Below minOccupiedCells, nothing
    /// moves.
    /// </summary>
    public void CameraTweenToLookAtCenterOfBoardCells(Vector3 forward, Transform cameraParent, StageCameraComponent.StageCameraTransitionSettings settings, IEnumerable<BoardCell> cells, int minOccupiedCells, bool useAllCellSforHorizontalDistance)
    {
        float minX = float.MaxValue;
        float maxX = float.MinValue;
        float minZ = float.MaxValue;
        float maxZ = float.MinValue;
        int occupied = 0;

        // Compute bounding box
        foreach (BoardCell cell in cells)
        {
            if(cell.transform.position.x < minX)
            {
                minX = cell.transform.position.x;
            }
            if(cell.transform.position.x > maxX)
            {
                maxX = cell.transform.position.x;
            }
            if(cell.transform.position.z < minZ)
            {
                minZ = cell.transform.position.z;
            }
            if(cell.transform.position.z > maxZ)
            {
                maxZ = cell.transform.position.z;
            }
            occupied++;            
        }

        // The full board's x range is always scanned, but it is used only when
        // useAllCellSforHorizontalDistance is true.
        float absMinX = float.MaxValue;
        float absMaxX = float.MinValue;
        BoardCell cell2;
        BoardCell[,] cells2 = _stageManager.GameBoard.cells;
        int rows2 = cells2.GetLength(0);
        int columns2 = cells2.GetLength(1);
        for(int i = 0; i < rows2; i++)
        {
            for(int k = 0; k < columns2; k++)
            {
                cell2 = cells2[i, k];
                if(cell2.transform.position.x < absMinX)
                {
                    absMinX = cell2.transform.position.x;
                }
                if(cell2.transform.position.x > absMaxX)
                {
                    absMaxX = cell2.transform.position.x;
                }
            }
        }

        // This guard also covers an empty sequence, where min and max still hold their float
        // sentinels.
        if (occupied >= minOccupiedCells)
        {
            if (useAllCellSforHorizontalDistance)
            {
                minX = absMinX;
                maxX = absMaxX;
            }

            float dx = maxX - minX;
            float dz = maxZ - minZ;

            // Compute focus position
            Vector3 focus = new Vector3(minX + dx / 2f, 0f, minZ + dz / 2f);

            // Compute vector from bounding box
            float d = Mathf.Sqrt(dx * dx + dz * dz);

            Vector3 nextPos = focus;
            nextPos += settings.TargetOffset;
            nextPos += forward * -settings.BaseDistance;
            nextPos += forward * -d * settings.DistanceRatio;

            LeanTween.move(cameraParent.gameObject, nextPos, settings.EaseTime).setEase(settings.EaseType);
        }
    }

    public void PlayCameraShake(float duration, float intensity)
    {
        // Stored in fields rather than passed in, so a second call changes the values any shake
        // still running reads on later frames.
        _shakeDuration = duration;
        _shakeIntensity = intensity;
        new Task(CameraShake(), true);
    }

    /// <summary>
    /// Jitters the camera's local position under its anchor and then zeroes it. With elapsed time
    /// e, the intensity is |0.5/max(0.01,e)·I − I|, and Min keeps it from ever rising. For I =
    /// 0.25, the first frame gives 49·0.25 = 12.25, e = 0.25 gives 0.25, and e = 0.5 gives 0, after
    /// which it stays at the smallest value reached.
    /// </summary>
    private IEnumerator CameraShake()
    {
        float currentTime = _shakeDuration;
        float currentIntensity = Mathf.Abs(0.5f / Mathf.Max(0.01f, _shakeDuration - currentTime) * _shakeIntensity - _shakeIntensity);
        while(currentTime > 0)
        {
            _stageCameraComponent.transform.localPosition = Random.insideUnitSphere * currentIntensity;
            currentTime -= Time.deltaTime;
            currentIntensity = Mathf.Min(currentIntensity, Mathf.Abs(0.5f / Mathf.Max(0.01f, _shakeDuration - currentTime) * _shakeIntensity - _shakeIntensity));
            yield return null;
        }
        _stageCameraComponent.transform.localPosition = Vector3.zero;
    }

    public void PlayIncreasingCameraShake(float duration, float intensity)
    {
        new Task(IncreasingCameraShake(duration, intensity), true);
    }

    /// <summary>
    /// Intensity grows linearly by intensity per second. For example, a duration of 2 and an
    /// intensity of 0.3 ends near 0.6 before the position resets to zero.
    /// </summary>
    private IEnumerator IncreasingCameraShake(float duration, float intensity)
    {
        float currentTime = duration;
        float currentIntensity = 0f;
        while(currentTime > 0)
        {
            currentIntensity += intensity * Time.deltaTime ;
            _stageCameraComponent.transform.localPosition = Random.insideUnitSphere * currentIntensity;
            currentTime -= Time.deltaTime;
            yield return null;
        }
        _stageCameraComponent.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// IsAssignableFrom means subclasses of these commands map the same way. Any other type gets
    /// Focus.
    /// </summary>
    public ECameraType GetCameraTypeForCommand(System.Type type)
    {
        if(typeof(ReinforcementJoinCommand).IsAssignableFrom(type))
        {
            return ECameraType.Reinforcement;
        }
        if(typeof(ReinforcementDismissCommand).IsAssignableFrom(type))
        {
            return ECameraType.Reinforcement;
        }
        if(typeof(SkipTurnCommand).IsAssignableFrom(type))
        {
            return ECameraType.Standard;
        }
        return ECameraType.Focus;
    }
    
    /// <summary>
    /// Looks up only fields that are still null, so repeated RegisterStageCamera calls keep the
    /// references found first. A missing anchor tag leaves the cut controller null, and the
    /// tactical camera is searched for under the Stage_Camera object.
    /// </summary>
    private void CheckAndRetrievePrefab()
    {
        if (_cameraCutControllerComponent == null)
        {
            GameObject camera = GameObject.FindWithTag("Stage_Camera_Anchor");
            if (camera != null)
            {
                _cameraCutControllerComponent = camera.GetComponent<CameraCutControllerComponent>();
            }
        }
        if (_stageCameraComponent == null)
        {
            _stageCameraComponent = GameObject.FindWithTag("Stage_Camera").GetComponent<StageCameraComponent>();
        }
        if (_tacticalCameraComponent == null)
        {
            _tacticalCameraComponent = GameObject.FindWithTag("Stage_Camera").GetComponentInChildren<TacticalCameraComponent>();
        }
    }

    /// <summary>
    /// A null focusCamera falls back to the standard anchor with no offset. Otherwise the focus
    /// anchor is repositioned, offset for single-target cameras (with x cleared for attacks), and
    /// optionally made to follow the character through a SmoothFollow Task.
    /// </summary>
    private void SetFocusCamera(FocusCameraType focusCamera, CharacterComponent charComp)
    {
        Transform newParent;
        if (focusCamera != null)
        {
            _cameraCutControllerComponent.RepositionFocusCameraTransform(focusCamera.LocalPosition, focusCamera.LocalRotation);
            Vector3 camOffset = Vector3.zero;
            if (focusCamera.HasSingleTarget)
            {
                camOffset = _stageManager.GameBoard.GetCameraOffsetByCell(charComp.Cell);
            }
            if (focusCamera.IsAttack)
            {
                camOffset.x = 0f;
            }
            newParent = _cameraCutControllerComponent.FocusCamera;
            _cameraCutControllerComponent.ApplyOffset(camOffset);
            StageCamera.ResetStageCameraSettings(ECameraType.Focus);
            if (focusCamera.FollowsCharacter)
            {
                new Task(CameraMovements.SmoothFollow(charComp.transform, StageCamera.transform, _cameraCutControllerComponent.FocusCamera), true);
            }
        }
        else
        {
            StageCamera.ResetStageCameraSettings(ECameraType.Standard);
            newParent = _cameraCutControllerComponent.StandardCamera;
            _cameraCutControllerComponent.ResetOffset();
        }

        StageCamera.transform.ReParent(newParent);
    }

    /// <summary>
    /// The result is Standard unless some command is a focus command and the group holds exactly
    /// one command; in that case the type is mapped by GetCameraTypeForCommand. For example, one
    /// focused ReinforcementJoinCommand gives Reinforcement, while two focused commands give
    /// Standard.
    /// </summary>
    private ECameraType GetCameraTypeForCommandGroup(CommandGroup commandGroup)
    {
        List<System.Type> typeList = new List<System.Type>();
        commandGroup.CommandList.ForEach(delegate(BaseCommand command) {
            typeList.Add(command.GetType() );
        });

        bool isFocus = false;
        commandGroup.CommandList.ForEach(delegate(BaseCommand command) {
            isFocus = isFocus || command.IsFocusCommand;
        });

        if (isFocus)
        {
            if (typeList.Count > 1)
            {
                return ECameraType.Standard;
            }
            else if (typeList.Count == 1)
            {
                return GetCameraTypeForCommand(typeList[0]);
            }
            return ECameraType.Standard;
        }
        return ECameraType.Standard;
    }

    public void PlayDeadCharacterUIAnim(Character deadCharacter)
    {
        _uiInGameText.ShowDeadAnim(deadCharacter);
        // Cleared only by OnDeadAnimsCompletedEvent, so AnimationActive stays true until the UI
        // reports that all death texts have finished.
        _inDeadTextAnim = true;
    }

    private void OnDeadAnimsCompletedEvent()
    {
        _inDeadTextAnim = false;
    }

    public void PlayComboUIAnim(string locKey, AbilityType abilityType, bool fullTeam, float comboModifier)
    {
        _uiInGameText.ShowComboAnim(locKey, abilityType, fullTeam, comboModifier);
    }
}
