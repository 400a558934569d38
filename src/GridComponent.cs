/*
 * Builds and runs a puzzle grid with one face per player character, shown on four frames set out
 * as the sides of a cube. Initialize creates the connectivity controller and a seeded face per
 * character. It then creates the four frames and links them into a ring, adds visual copies when
 * there are exactly two faces, builds the HUD, and subscribes to drag events that are forwarded to
 * the grid manager's state machine. The current frame is the shared state: Rotate,
 * UpdateCurrentGridFace and UpdateGridFrameFaces move it, reassign faces to its neighbour frames,
 * and hand the current face's slots to the connectivity controller. Initialize must run before the
 * other members, and OnDestroy removes its event subscriptions.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Lorrorio.AssetBundles;
using System.Collections.Generic;
using System.Linq;
using System;

public class GridComponent : MonoBehaviour
{
/// <summary>
/// Number of frames around the cube. It also sizes the tween capacity in Initialize, and
/// UpdateGridFrameFaces skips reassigning faces when the face count equals it, since each frame
/// then keeps the face CreateFrame gave it.
/// </summary>
private const int kNbFaceFramesCube = 4;
private GridManager _gridManager;
private StageManager _stageManager;
private ConnectivityController _connectivityController;
private GameObject _puzzleBGPrefab;
private GameObject _hudParent;
private HUDAnchorsComponent _hudAnchors;

/// <summary>
/// Created in Initialize, one per character in the player's list; the array order defines left and
/// right adjacency in GetAdjacentFace.
/// </summary>
private GridFaceComponent[] _gridFaces;
/// <summary>
/// Always four frames, linked by SetFaceNeighbors; with fewer faces, several frames share a face
/// (CreateFrame uses index modulo face count).
/// </summary>
private GridFaceFrameComponent[] _gridFaceFrames;
/// <summary>
/// The frame whose face is being played; its face's slots are the ones given to the connectivity
/// controller.
/// </summary>
private GridFaceFrameComponent _currentFaceFrame;
/// <summary>
/// Set in Initialize to reinforcement characters minus reinforcement tiles already present in
/// forced start grids; only lowered through DecNumReinforcementTiles.
/// </summary>
private int _reinforcementTilesToIntroduce;

private ReinforcementPanelComponent _reinforcementPanelComponent;

//If two faces only, we need player to see his two underneath faces. Hence we create copies of those faces on this component.
private GridFaceComponent _rightFaceCopy;
/// <summary>
/// Both copies are created only for exactly two faces; UpdateGridFrameFaces touches them only when
/// the left and right neighbours are the same non-null face, which happens only in that case.
/// </summary>
private GridFaceComponent _oppositeFaceCopy;

/// <summary>
/// Assigned in the inspector; Initialize instantiates it under this object into
/// _skillTileIconsInfo.
/// </summary>
[SerializeField]
private SkillTileIconsInfo _skillTileIconsInfoPrefab;
private SkillTileIconsInfo _skillTileIconsInfo;

public GridFaceFrameComponent CurrentCubeFace
{
  get { return _currentFaceFrame; }
  set { _currentFaceFrame = value; }
}

public GridFaceFrameComponent[] GridFaceFrames
{
  get { return _gridFaceFrames; }
}

public GridFaceComponent[] Faces
{
  get { return _gridFaces; }
}

/// <summary>
/// Linear search for the current frame's face in _gridFaces; returns its index, or -1 when the face
/// is not in the array.
/// </summary>
public int GetSelectedFaceId()
{
  for (int i = 0; i < _gridFaces.Length; ++i)
  {
    if (_gridFaces[i] == _currentFaceFrame.Face)
    {
      return i;
    }
  }
  return -1;
}

public HUDAnchorsComponent HUDSparkleAnchors
{
  get { return _hudAnchors; }
}

/// <summary>
/// Counts characters that are not defeated; rotation needs at least two of them and no slots
/// currently connected by a drag.
/// </summary>
public bool CanRotate
{
    get
    {
        var nbFaces = _gridFaces.Count(face => !face.CharacterComponent.IsDefeated());
        return nbFaces>1 && _connectivityController.ConnectedSlots.Count == 0;
    }
}

public int ReinforcementsToIntroduce
{
  get { return _reinforcementTilesToIntroduce; }
  set { _reinforcementTilesToIntroduce = value; }
}

public ConnectivityController ConnectivityController { get { return _connectivityController; } }

/// <summary>
/// Removes the four handlers added at the end of Initialize so the static events no longer
/// reference this destroyed component, then releases the controller and stops the connect-tiles
/// loop if the audio manager still exists.
/// </summary>
void OnDestroy()
{
    EConnectivityEvents.TileDragStartedEvent -= OnDragSlotStarted;
    EConnectivityEvents.TileDragUpdatedEvent -= OnDragSlotUpdated;
    EConnectivityEvents.TileDragStoppedEvent -= OnDragSlotStopped;
    EConnectivityEvents.DragStoppedEvent -= OnDragStopped;

    _connectivityController.Uninitialize();
    _connectivityController = null;
    _gridFaces = null;

    if (AudioManager.Exists)
    {
        AudioManager.Instance.StopConnectTilesLoop();
    }
}

/// <summary>
/// Forces the grid state machine back to Idle, passing true as the second argument.
/// </summary>
public void DebugRefreshGridStateIdle()
{
  _gridManager.StateMachine.ChangeState(GridState.Idle, true);
}

/// <summary>
/// Treats _gridFaces as a ring: LEFT steps to the previous index and RIGHT to the next, wrapping at
/// the ends. With three faces, left of face 0 is face 2 and right of face 2 is face 0. Returns null
/// with fewer than two faces or when gridFace is not in the array.
/// </summary>
public GridFaceComponent GetAdjacentFace(GridFaceComponent gridFace, BoardDirection.EBoardDirection direction)
{
  if (_gridFaces.Length < 2)
  {
    return null;
  }
  for (int i = 0; i < _gridFaces.Length; i++)
  {
    if (_gridFaces[i] == gridFace)
    {
      int nextFaceIndex = (direction == BoardDirection.EBoardDirection.LEFT) ? i - 1 : i + 1;
      if (nextFaceIndex < 0 && direction == BoardDirection.EBoardDirection.LEFT)
      {
        nextFaceIndex = _gridFaces.Length - 1;
      }
      else if (nextFaceIndex > _gridFaces.Length - 1 && direction == BoardDirection.EBoardDirection.RIGHT)
      {
        nextFaceIndex = 0;
      }
      return _gridFaces[nextFaceIndex];
    }
  }
  return null;
}

/// <summary>
/// force skips both the CanRotate check and the grid manager's rotation lock.
/// </summary>
public void Rotate(BoardDirection.EBoardDirection direction, bool force = false)
{
  if ((!CanRotate || _gridManager.RotationLocked) && !force)
  {
    return;
  }

  var hasUndefeatedFaces = _gridFaceFrames.Any(current => !current.Face.CharacterComponent.IsDefeated() && !(current.Face ==_currentFaceFrame));
  // Nothing moves unless the check above succeeds, so the current frame and view stay as they are.
  if (hasUndefeatedFaces)
  {
    _currentFaceFrame = direction == BoardDirection.EBoardDirection.LEFT
          ? _currentFaceFrame.LeftFaceFrame : _currentFaceFrame.RightFaceFrame;
    GridFaceComponent currentFace = _currentFaceFrame.Face;
    UpdateGridFrameFaces(currentFace);
    
    // Keeps stepping in the same direction past faces whose characters are defeated, so the view
    // stops on an undefeated one; each step reassigns the neighbour frames.
    while (currentFace.CharacterComponent.IsDefeated())
    {
        _currentFaceFrame = direction == BoardDirection.EBoardDirection.LEFT
                              ? _currentFaceFrame.LeftFaceFrame : _currentFaceFrame.RightFaceFrame;
        currentFace = _currentFaceFrame.Face;
        UpdateGridFrameFaces(currentFace);            
    }
      
    // Only after the final frame is chosen does the view update and the current face's edges get
    // refreshed against its new left and right faces.
    _gridManager.ViewCurrentFace();
    RefreshEdgeOnFaceVisibleUpdate();
  }
}

/// <summary>
/// Jumps straight to the frame showing chr, compared by reference. Unlike the directional overload,
/// it ignores CanRotate and the rotation lock and does not refresh edge groups.
/// </summary>
public void Rotate(Character chr)
{
    // First() throws if no frame holds this character. UpdateGridFrameFaces then refreshes the
    // neighbour frames and selected slots for the new current frame.
    _currentFaceFrame = _gridFaceFrames.Where(current => (object)current.Face.CharacterComponent.Character == (object)chr).First();
    UpdateGridFrameFaces(_currentFaceFrame.Face);
    _gridManager.ViewCurrentFace();
}

/// <summary>
/// Visits each face exactly once in random order by drawing an index into a shrinking copy of the
/// list. With three faces, a draw of 0.5 picks index 1 of 3, and the next draw picks from the two
/// left. A face gets a tile only while the counter is positive, its check reports no reinforcement
/// tile, and its character has health above zero. The counter is not lowered here.
/// </summary>
public void AddReinforcementTiles()
{
  List<GridFaceComponent> faceList = new List<GridFaceComponent>(_gridFaces);
  int face = (int)(UnityEngine.Random.value*faceList.Count);
  int i = 0;
  while (i < _gridFaces.Length)
  {
    var chosenFace = faceList[face];
    if (_reinforcementTilesToIntroduce > 0 && !chosenFace.CheckForReinforcementTiles(true) && chosenFace.CharacterComponent.Character.Health > 0)
    {
      chosenFace.IntroduceReinforcementTile();
    }
    faceList.Remove(chosenFace);
    i++;
    face = (int)(UnityEngine.Random.value * faceList.Count);
  }
}

/// <summary>
/// Pairs with the counter tested in AddReinforcementTiles.
/// </summary>
public void DecNumReinforcementTiles()
{
  _reinforcementTilesToIntroduce--;
}

/// <summary>
/// While rotation is locked, this reports success without changing anything. Otherwise it returns
/// false only when no frame holds currentFace.
/// </summary>
public bool UpdateCurrentGridFace(GridFaceComponent currentFace)
{
  if (_gridManager.RotationLocked)
  {
    return true;
  }
  
    // Same face as now: only the slot selection is refreshed, and the frames keep their faces.
    if (_currentFaceFrame.Face == currentFace)
    {
        UpdateCurrentFaceSelection();
        return true;
    }
  if (_currentFaceFrame.LeftFaceFrame.Face == currentFace)
  {
    _currentFaceFrame = _currentFaceFrame.LeftFaceFrame;
    UpdateGridFrameFaces(_currentFaceFrame.Face);
    return true;
  }
  else
  {
    //Starting at current frame, loop through the frames and update the current frame
    int index = Array.IndexOf(_gridFaceFrames, _currentFaceFrame);
    // The search starts at the current frame and wraps. From frame 3 of 4 it checks 3, 0, 1, 2, so
    // when several frames share a face the first one after the current frame in ring order wins.
    for (int i = 0; i < _gridFaceFrames.Length; i++)
    {
      GridFaceFrameComponent frame = _gridFaceFrames[index];
      if (frame.Face == currentFace)
      {
        _currentFaceFrame = frame;
        UpdateGridFrameFaces(_currentFaceFrame.Face);
        return true;
      }
      index++;
      index %= _gridFaceFrames.Length;
    }
  }
  return false;
}

/// <summary>
/// With exactly four faces, frames keep the faces set in CreateFrame and only the selection is
/// refreshed. Otherwise the current frame takes currentFace and its left and right frames take the
/// ring neighbours. With three faces the opposite frame is left unchanged; with one face both
/// neighbours are null and only the current frame is set.
/// </summary>
public void UpdateGridFrameFaces(GridFaceComponent currentFace)
{
  if (_gridFaces.Length != kNbFaceFramesCube)
  {
    GridFaceComponent left = GetAdjacentFace(currentFace, BoardDirection.EBoardDirection.LEFT);
    GridFaceComponent right = GetAdjacentFace(currentFace, BoardDirection.EBoardDirection.RIGHT);

    _currentFaceFrame.SetFace(currentFace, null);

    // Two faces: the other face is both neighbours, so the right frame shows a copy of it and the
    // opposite frame a copy of the current face, filling all four sides.
    if (left == right)
    {
      if (left != null)
      {
        // A copy is refreshed only for a character with health above zero; otherwise it keeps what
        // it last showed.
        if(right.CharacterComponent.Character.Health>0)
        { _rightFaceCopy.InitVisualCopyWithFace(right); }

        if (currentFace.CharacterComponent.Character.Health > 0)
        { _oppositeFaceCopy.InitVisualCopyWithFace(currentFace); }

        _currentFaceFrame.LeftFaceFrame.SetFace(left, null);
        _currentFaceFrame.RightFaceFrame.SetFace(right, _rightFaceCopy.gameObject);
        _currentFaceFrame.OppositeFaceFrame.SetFace(currentFace, _oppositeFaceCopy.gameObject);
      }
    }
    else
    {
      _currentFaceFrame.LeftFaceFrame.SetFace(left, null);
      _currentFaceFrame.RightFaceFrame.SetFace(right, null);
    }
  }
  UpdateCurrentFaceSelection();
}

/// <summary>
/// Makes drags act on the slots of the face on the current frame; every path that changes the
/// current frame ends here.
/// </summary>
public void UpdateCurrentFaceSelection()
{
  _connectivityController.SetCurrentFaceSlots(_currentFaceFrame.Face.SlotComponents);
}
//Depending on player's reinforcement characters
public void UpdateReinforcementsPanel()
{
  // Shows the number of reinforcement characters on the panel and hides the panel when that number
  // is zero.
  EncounterPlayerManager encounterPlayerManager = _stageManager.PlayerManager;
  var reinforcementNb =  encounterPlayerManager.ReinforcementCharacters.Count;
  _reinforcementPanelComponent.UpdateLabel(reinforcementNb.ToString());

  if(reinforcementNb > 0)
  { _reinforcementPanelComponent.gameObject.SetActive(true);  }
  else
  {  _reinforcementPanelComponent.gameObject.SetActive(false); }
}

public void Initialize(GridConfiguration gridConfiguration)
{
  _connectivityController = new ConnectivityController();

  // Reserves tween capacity of GRID_SIZE² × 3 × four frames; if GRID_SIZE were 6, that is 36 × 3 ×
  // 4 = 432.
  int frameCount = GameplayConfig.GRID_SIZE * GameplayConfig.GRID_SIZE * 3 * kNbFaceFramesCube;
  LeanTween.init(frameCount);

  // Stage and grid managers come from the gameplay manager registered under this name; later
  // members rely on both.
  GameplayManager gameplayMgr = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
  _stageManager = gameplayMgr.StageManager;
  _gridManager = gameplayMgr.GridManager;

  _puzzleBGPrefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Gameplay/Prefabs/Prefab_Puzzle_BG") as GameObject;

  GameObject gridParentPrefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Gameplay/Prefabs/Prefab_GridParent") as GameObject;

  _skillTileIconsInfo = Instantiate(_skillTileIconsInfoPrefab) as SkillTileIconsInfo;
  _skillTileIconsInfo.transform.ReParent(transform);
  GameObject gridRootParentObj = Instantiate(gridParentPrefab, Vector3.zero, Quaternion.identity) as GameObject;
  gridRootParentObj.name = "GridParent";
  gridRootParentObj.transform.parent = transform;
  gridRootParentObj.transform.localPosition = Vector3.zero;

  CreateGridBackground(gridRootParentObj.transform);
  List<CharacterComponent> playerGauntlet = _stageManager.PlayerManager.GetCurrentPlayerCharacterList();

  // One generator seeded from the configuration hands each face its own seed in order, so the same
  // seed and character count give the same face seeds.
  System.Random rd = new System.Random(gridConfiguration.Seed);

  _gridFaces = new GridFaceComponent[playerGauntlet.Count];
  int numReinforcements = 0;
  for (int i = 0; i < _gridFaces.Length; i++)
  {
    List<int> customStartGrid = null;
    // Faces beyond the configured face list get no forced start grid.
    if (i < gridConfiguration.FaceConfigurations.Count)
    {
      customStartGrid = gridConfiguration.FaceConfigurations[i].ForcedTypes;
      
    }
    CreateFace(i, rd.Next(), playerGauntlet[i], customStartGrid);

    // Counts reinforcement tiles already placed by forced grids so they are subtracted from the
    // total still to introduce.
    if (customStartGrid != null)
    {
      for (int m = 0; m < _gridFaces[i].SlotComponents.Length; m++)
      {
        for (int n = 0; n < _gridFaces[i].SlotComponents[m].Length; n++)
        {
          SlotComponent slot = _gridFaces[i].SlotComponents[m][n];
          if (slot.Tile.TileType.TypeId == ETileTypeId.VARIATION_REINFORCEMENT)
          {
            numReinforcements++;
          }
        }
      }
    }
    

  }
  //Fill Grid Frames
  _gridFaceFrames = new GridFaceFrameComponent[kNbFaceFramesCube];
  // All frames must exist before SetFaceNeighbors links them, since each frame refers to three
  // others.
  for (int i = 0; i < _gridFaceFrames.Length; i++)
  {
    CreateFrame(i, gridRootParentObj.transform, 3.5f);
  }

  for (int i = 0; i < _gridFaceFrames.Length; i++)
  {
    SetFaceNeighbors(i);
  }

  // Runs after the frames exist because the copies clone the faces on frames 0 and 3.
  if (_gridFaces.Length == 2)
  {
    CreateFaceCopies();
  }

  CreateHudParent();
  InitializeHUDAnchors();
  _reinforcementPanelComponent = RegisterComponent.GetComponent<ReinforcementPanelComponent>("ReinforcementPanel");

  // UpdateGridFrameFaces needs _currentFaceFrame set, and for two faces the copies created above.
  _currentFaceFrame = _gridFaceFrames[0];
  UpdateGridFrameFaces(_gridFaces[0]);
  _reinforcementTilesToIntroduce = _stageManager.PlayerManager.ReinforcementCharacters.Count-numReinforcements;

  // Subscribed last; OnDestroy removes these same four handlers.
  EConnectivityEvents.TileDragStartedEvent += OnDragSlotStarted;
  EConnectivityEvents.TileDragUpdatedEvent += OnDragSlotUpdated;
  EConnectivityEvents.TileDragStoppedEvent += OnDragSlotStopped;
  EConnectivityEvents.DragStoppedEvent += OnDragStopped;
}

/// <summary>
/// Assigning the parent keeps the world scale, so the prefab's own local scale is reapplied
/// afterwards.
/// </summary>
private void CreateGridBackground(Transform anchor)
{
  GameObject puzzleBG = Instantiate(_puzzleBGPrefab, Vector3.zero, Quaternion.identity) as GameObject;
  var lScale = puzzleBG.transform.localScale;
  puzzleBG.transform.parent = anchor;
  puzzleBG.transform.localPosition = Vector3.zero;
  puzzleBG.transform.localScale = lScale;
  puzzleBG.transform.localEulerAngles = Vector3.zero;
}

/// <summary>
/// Faces sit 50 units apart in local x, starting at -75: index 0 is at -75, index 1 at -25, index 2
/// at 25, all at y -30.
/// </summary>
private void CreateFace(int index, int seed, CharacterComponent character, List<int> customStartGrid = null)
{
  Vector3 position = new Vector3((index * 50) - 75, -30, 0);

  GameObject gridFaceObject = new GameObject();
  
  _gridFaces[index] = gridFaceObject.AddComponent<GridFaceComponent>();
  _gridFaces[index].name = "GridFaceHolder";
  _gridFaces[index].transform.parent = transform;
  _gridFaces[index].transform.localPosition = position;

  int c = seed;
  _gridFaces[index].Initialize(_connectivityController, character, c, customStartGrid);
}

/// <summary>
/// Index 0 goes to (0,0,-f), 1 to (f,0,0), 2 to (0,0,f) and 3 to (-f,0,0). Each is rotated -90° ×
/// index about y, so the four frames form a cube's sides. With three faces, frame 3 shows face 0.
/// </summary>
private void CreateFrame(int index, Transform anchor, float factor)
{
  Vector3 position = new Vector3(
      index % 2 == 1 ? (index == 1 ? factor : -factor) : 0,
      0,
      index % 2 == 0 ? (index == 0 ? -factor : factor) : 0);

  GameObject gridFaceFrameObject = new GameObject();
  _gridFaceFrames[index] = gridFaceFrameObject.AddComponent<GridFaceFrameComponent>();
  _gridFaceFrames[index].name = "GridFaceFrame" + index;
  _gridFaceFrames[index].transform.parent = anchor;
  _gridFaceFrames[index].transform.localPosition = position;
  _gridFaceFrames[index].transform.localEulerAngles = new Vector3(0, -90 * index, 0);
  _gridFaceFrames[index].SetFace(_gridFaces[index % _gridFaces.Length], null);

  // Each frame gets an intro cube animation and an inactive explosion effect, both 0.6 in front of
  // it along local z.
  GameObject cubeAnim = Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Gameplay/Prefabs/GridAnimatedElements/Prefab_Intro3DCube")) as GameObject;
  cubeAnim.transform.parent = _gridFaceFrames[index].transform;
  cubeAnim.name = "Prefab_Intro3DCube" + (index + 1);
  cubeAnim.transform.localRotation = Quaternion.identity;
  cubeAnim.transform.localPosition = new Vector3(0, 0, -0.6f);
  _gridFaceFrames[index].CubePanelAnimator = cubeAnim.GetComponentInChildren<Animator>();

  GameObject explosionFx = Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.VFX, "Characters/VFX/Prefab_FX_IntroExplosion_01")) as GameObject;
  explosionFx.transform.parent = _gridFaceFrames[index].transform;
  explosionFx.name = "Prefab_FX_IntroExplosion_0" + (index + 1);
  explosionFx.transform.localRotation = Quaternion.identity;
  explosionFx.transform.localPosition = new Vector3(0, 0, -0.6f);
  explosionFx.SetActive(false);
  _gridFaceFrames[index].ExplosionFX = explosionFx;

}

//Set LEFT, RIGHT and OPPOSITE faceFrames of the corresponding faceframe
private void SetFaceNeighbors(int index)
{
  // For index 0 of 4: left 3, right 1, opposite 2. Adding the length before the modulo keeps the
  // left index non-negative.
  int left = (((index - 1) + _gridFaceFrames.Length) % _gridFaceFrames.Length);
  int right = (index + 1) % _gridFaceFrames.Length;
  int opposite = (index + 2) % _gridFaceFrames.Length;

  _gridFaceFrames[index].LeftFaceFrame = _gridFaceFrames[left];
  _gridFaceFrames[index].RightFaceFrame = _gridFaceFrames[right];
  _gridFaceFrames[index].OppositeFaceFrame = _gridFaceFrames[opposite];
}

/// <summary>
/// HUD root on the 2DUI layer, placed under the registered UI object; InitializeHUDAnchors needs it
/// to exist first.
/// </summary>
private void CreateHudParent()
{
  _hudParent = new GameObject("HUD");
  _hudParent.layer = LayerMask.NameToLayer("2DUI");
  _hudParent.AddComponent<InGameHudComponent>();

  var ui = RegisterComponent.GetGameObject("UI");
  _hudParent.ReParent(ui);
}

/// <summary>
/// Clones the faces on frames 0 and 3, which with two faces are faces 0 and 1, and places both
/// copies at local (0,-50,0). UpdateGridFrameFaces then reinitializes them from the live faces.
/// </summary>
private void CreateFaceCopies()
{
  _oppositeFaceCopy = (GridFaceComponent)Instantiate(_gridFaceFrames[0].Face);
  _rightFaceCopy = (GridFaceComponent)Instantiate(_gridFaceFrames[_gridFaceFrames.Length-1].Face);

  Vector3 pos = new Vector3(0, -50, 0);
  _oppositeFaceCopy.transform.parent = transform;
  _oppositeFaceCopy.transform.localPosition = pos;

  _rightFaceCopy.transform.parent = transform;
  _rightFaceCopy.transform.localPosition = pos;

}

/// <summary>
/// The anchors component read here is what HUDSparkleAnchors returns.
/// </summary>
private void InitializeHUDAnchors()
{
  GameObject hudAnchors = Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "GUI/Prefabs/Prefab_HUD_Anchors")) as GameObject;
  hudAnchors.name = "HUDAnchors";
  hudAnchors.transform.parent = _hudParent.transform;
  hudAnchors.transform.localScale = Vector3.one;
  hudAnchors.transform.localPosition = Vector3.zero;
  hudAnchors.transform.localEulerAngles = Vector3.zero;
  _hudAnchors = hudAnchors.GetComponent<HUDAnchorsComponent>();
}

/// <summary>
/// Each drag handler forwards its event straight to the grid state machine.
/// </summary>
private void OnDragSlotStarted(SlotComponent slot)
{
  _gridManager.StateMachine.OnDragSlotStarted(slot);
}

private void OnDragSlotUpdated(SlotComponent slot)
{
  _gridManager.StateMachine.OnConnectSlot(slot);
}

private void OnDragSlotStopped(SlotComponent slot)
{
  _gridManager.StateMachine.OnDragSlotStopped(slot);
}

private void OnDragStopped()
{
  _gridManager.StateMachine.OnDragStopped();
}

/// <summary>
/// Refreshes the current face's edge groups against the faces on its left and right frames.
/// </summary>
private void RefreshEdgeOnFaceVisibleUpdate()
{
    GridFaceComponent currentFace = _currentFaceFrame.Face;
    GridFaceComponent currentFaceLeft = _currentFaceFrame.LeftFaceFrame.Face;
    GridFaceComponent currentFaceRight = _currentFaceFrame.RightFaceFrame.Face;
    currentFace.RefreshEdgeGroup(currentFaceLeft, BoardDirection.EBoardDirection.LEFT);
    currentFace.RefreshEdgeGroup(currentFaceRight, BoardDirection.EBoardDirection.RIGHT);    
}

/// <summary>
/// The instance created in Initialize; null before Initialize runs.
/// </summary>
public SkillTileIconsInfo GetSkillTileIconsInfo()
{
  return _skillTileIconsInfo;
}

}
