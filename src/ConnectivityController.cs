/*
 * Tracks the chain of board slots a player links with a finger, keeping an ordered list of chained
 * slots and a per-face dictionary counting how many of them sit on each face. Touch input arrives
 * through OnFingerDown, Drag and OnFingerUp, which find slots by screen-space distance and forward
 * to the slot components. RegisterConnectedSlot extends the chain or trims it back to a revisited
 * slot. Connect and Disconnect keep the list, the per-face infos, the combo-face count, focus
 * state, targeting highlights, sound and combo effects in step, and report each change to the grid
 * manager. InitSlotPositions and SetCurrentFaceSlots must run before touch handling does anything;
 * GetComboInfo turns the finished chain into a ComboInfo and Clear tears it down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;

public class ConnectivityController
{
    /// <summary>
    /// Pairs a slot hit by one drag segment with its squared screen distance from the segment's
    /// start, so Drag can visit hits in the order the finger crossed them.
    /// </summary>
    private struct SelectedSlot
    {
        public SlotComponent slot;
        public float distSq;
    }

    /// <summary>
    /// Seconds between successive slots being marked focused in DoConnectionFocus.
    /// </summary>
    private const float kFocusDelay = 0.1f;
    /// <summary>
    /// Index 0 is the first slot touched and the last entry is the current end; trimming and Clear
    /// always remove entries from the end backwards.
    /// </summary>
    private readonly List<SlotComponent> _connectedSlots = new List<SlotComponent>();
    /// <summary>
    /// Force counts how many chained slots lie on each face; an entry is removed when its Force
    /// reaches zero, and ComputeTarget highlights targets for every face present here.
    /// </summary>
    private readonly Dictionary<GridFaceComponent, ConnectionInfo> _connectionInfos = new Dictionary<GridFaceComponent, ConnectionInfo>();

    private Task _sfxTask;
    /// <summary>
    /// True while a chained slot holds a focus tile; set in Connect, cleared in Disconnect once the
    /// last focus tile leaves or the chain empties, and reset by GetComboInfo after it is read.
    /// </summary>
    private bool _focusTileChained = false;
    /// <summary>
    /// Tile type of the first chained slot; later slots join only if their AbilityType matches it,
    /// and Clear resets it to null.
    /// </summary>
    private TileType _connectedBlockType;
    private Task _focusTask;

    private readonly GameObject _gridFXCamera;

    private readonly StageManager _stageManager;

    private readonly GridManager _gridManager;

    private readonly CameraManager _cameraManager;

    /// <summary>
    /// Screen positions of every slot as [outer][inner], captured once; the indexes must match
    /// _currenFaceSlotComponents.
    /// </summary>
    private UnityEngine.Vector2[][] _slotPositions;

    private SlotComponent[][] _currenFaceSlotComponents;
    /// <summary>
    /// Squared touch radius in pixels, derived in InitSlotPositions from the spacing of two slots.
    /// </summary>
    private float _maxFingerDistanceDragSq;

    /// <summary>
    /// Face changes along the chain, kept between 0 and 3; ConnectedFacesCount adds one, so a
    /// single-face chain reports 1.
    /// </summary>
    private int _comboFaces = 0;

    public List<SlotComponent> ConnectedSlots { get { return _connectedSlots; } }
    public int ConnectedFacesCount { get { return _comboFaces + 1; } }

    private bool _inAutoCombo = false;
    /// <summary>
    /// While set, scene events leave the chain intact.
    /// </summary>
    public bool InAutoCombo { set { _inAutoCombo = value; } }

    /// <summary>
    /// When set, OnFingerUp ignores releases at certain chain lengths.
    /// </summary>
    public bool isTutorialBattle1;

    /// <summary>
    /// Looks up the FX camera and the managers by registered name and subscribes to scene events;
    /// Uninitialize removes that subscription.
    /// </summary>
    public ConnectivityController()
    {
        _gridFXCamera = RegisterComponent.GetGameObject("GridFX_Camera");
        var gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
    
        _stageManager = gameplayManager.StageManager;
        _gridManager = gameplayManager.GridManager;
        _cameraManager = gameplayManager.CameraManager;

        Messenger.Default.Register<SceneEvent>(this, OnSceneEvent);
    }

    public void Uninitialize()
    {
        Messenger.Default.Unregister<SceneEvent>(this);

        Messenger.Default.Unregister<SceneEvent>(this, OnSceneEvent);
    }

    private void OnSceneEvent(SceneEvent sceneEvent)
    {
        if (!_inAutoCombo)
        {
            // Opening a scene or losing application focus abandons a half-drawn chain, except
            // during an auto combo.
            if (sceneEvent.Type == SceneEventType.SceneOpen || sceneEvent.Type == SceneEventType.ApplicationUnfocused)
            {
                Clear();
            }
        }
    }

    /// <summary>
    /// A consuming clear means the chain is being spent on a combo: the cancellation notice is
    /// skipped, and each Disconnect leaves focus highlights, combo stop events and idle animations
    /// alone.
    /// </summary>
    public void Clear(bool consumingClear = false)
    {
        if (_connectedSlots.Count > 0)
        {
            var col = _connectedSlots.Count;
            // Walks backwards so removing entry i inside Disconnect never shifts the entries still
            // to visit.
            for (var i = col - 1; i >= 0; i--)
                    Disconnect(_connectedSlots[i], consumingClear);
        }

        if (!consumingClear)
            _gridManager.ConnectionCancelled();    

        _connectedSlots.Clear();
        _connectionInfos.Clear();

        // With the type null, RegisterConnectedSlot rejects everything except a fresh first slot.
        _connectedBlockType = null;
    }

    /// <summary>
    /// Splits the chain into runs of consecutive slots on one face and requires every run to reach
    /// MIN_GROUP_SIZE. Example with a minimum of 3: faces A,A,A,B,B fail because the B run has 2; a
    /// face revisited later starts a new run.
    /// </summary>
    public bool IsConnectivityValid()
    {
        if (_connectedSlots == null || _connectedSlots.Count < GameplayConfig.MIN_GROUP_SIZE)
            return false;

        var ret = true;
        var slot = _connectedSlots[0];
        var count = 1;
        for (var i = 1; i < _connectedSlots.Count; i++)
        {
            // Compares with the first slot of the current run, not the previous slot.
            if (slot.Face == _connectedSlots[i].Face)
            {
                count++;
            }
            else
            {
                if (count < GameplayConfig.MIN_GROUP_SIZE)
                {
                    ret = false;
                    break;
                }
                else
                {
                    slot = _connectedSlots[i];
                    count = 1;
                }
            }
        }

        // The loop only checks a run when the next face begins, so the final run is checked here.
        if (count < GameplayConfig.MIN_GROUP_SIZE)
            ret = false;

        return ret;
    }

    public ComboInfo GetComboInfo()
    {
        // Null when the chain is shorter than MIN_GROUP_SIZE, which makes this method return null
        // too.
        var connectionInfos = GetConnectionInfoListWithSlotList(_connectedSlots);
        if (connectionInfos == null || connectionInfos.Count <= 0)
            return null;

        // Targeting is judged from the first chained slot only; a null first entry counts as
        // having a target.
        bool hasTarget = _connectedSlots[0] == null || _connectedSlots[0].HasTarget;
        // Full when the number of faces in the chain equals the party count reported for the
        // encounter.
        bool isFull = _stageManager.PlayerManager.GetFullPlayerPartyCountForEncounter() == connectionInfos.Count;
		
		var comboInfo = new ComboInfo (connectionInfos, _focusTileChained, hasTarget, GetComboFaceConnectCountFromSlotList(_connectedSlots), isFull);
		
		// Consumed here, so a second call reports no focus chain.
		_focusTileChained = false;
		
        return comboInfo;
    }

    public void RegisterConnectedSlot(SlotComponent slot)
    {
        // Slots without a tile or with a disabled tile never join.
        if (slot.Tile == null || slot.Tile.State == TileState.Disabled)
            return;

        if (_connectedSlots.Count <= 0)
        {
            // The first slot fixes the ability type that every later slot must match.
            _connectedBlockType = slot.Tile.TileType;
            Connect(null, slot);
        }
        else if (slot != _connectedSlots[_connectedSlots.Count - 1])
        {
            if (_connectedBlockType == null || slot.Tile.TileType.AbilityType != _connectedBlockType.AbilityType)
                return;

            // Either the last index, for a new slot adjacent to the end, or the index of an
            // already chained slot the finger went back to; -1 means not reachable.
            var findBestConnectedIndex = FindBestConnectedIndex(slot);
            if (findBestConnectedIndex != -1)
            {
                // Everything after that index is disconnected, newest first. Example: chain
                // a,b,c,d and the finger returns to b gives index 1, so d then c are removed and
                // Connect(b) returns at once because b is already chained.
                for (var i = _connectedSlots.Count - 1; i > findBestConnectedIndex; i--)
                    Disconnect(_connectedSlots[i]);

                Connect(null, slot);
            }
        }
    }

    public bool IsSlotAlreadyConnected(SlotComponent slot)
    {
        return _connectedSlots.Contains(slot);
    }

    public bool IsInConnectionProcess()
    {
        return _connectedSlots.Count > 0;
    }

    /// <summary>
    /// Gets information about the connections in the list of slots provided
    /// </summary>
    /// <param name="connectedSlots">GridFaceComponents's slots</param>
    /// <returns>ConnectionInfos for each faces else returns null</returns>
    static private List<ConnectionInfo> GetConnectionInfoListWithSlotList(List<SlotComponent> connectedSlots)
    {
        if (connectedSlots == null || connectedSlots.Count < GameplayConfig.MIN_GROUP_SIZE)
        {
            return null;
        }

        // Store information about the connection in a Dictionary indexed by GridFaceComponent
        var connectionInfoByGridFace = new Dictionary<GridFaceComponent, ConnectionInfo>();
        // Groups the chain by face; a face that appears in two separate runs still gets one entry.
        for (var j = 0; j < connectedSlots.Count; j++)
        {
            var slot = connectedSlots[j];
            var grid = slot.Face;
            if (!connectionInfoByGridFace.ContainsKey(grid))
            {
                // If this is the first time the grid appears, create a new ConnectionInfo
                var connectionInfo = new ConnectionInfo(grid.CharacterComponent, slot.Tile.TileType);
                connectionInfoByGridFace.Add(grid, connectionInfo);
            }

            // Increase the grid force
            connectionInfoByGridFace[grid].Force++;
            // Set if any chained slot on the face holds a focus tile.
            connectionInfoByGridFace[grid].ConsumedFocus |= slot.Tile.IsFocusTile;
        }

        var connectionInfos = new List<ConnectionInfo>();

        // We need to update the ConnectionInfo of each grid with the number of connections for each block type in it
        foreach (var info in connectionInfoByGridFace)
        {
            ConnectionInfo connectionInfo = info.Value;

            // Counts every tile on the whole face, not just the chained ones, by ability type;
            // Faction tiles go into the defense counter, other types are not counted, and tiles
            // without a type are skipped.
            for (int i = 0; i < info.Key.SlotComponents.Length; ++i)
            {
                for (int j = 0; j < info.Key.SlotComponents[i].Length; ++j)
                {
                    SlotComponent slotComp = info.Key.SlotComponents[i][j];
                    if (slotComp.Tile.TileType == null)
                        continue;

                    switch (slotComp.Tile.TileType.AbilityType)
                    {
                        case AbilityType.AttackMelee:
                            connectionInfo.GridMeleeTilesCount++;
                            break;
                        case AbilityType.AttackRanged:
                            connectionInfo.GridRangedTilesCount++;
                            break;
                        case AbilityType.Special:
                            connectionInfo.GridSpecialTilesCount++;
                            break;
						case AbilityType.Faction:
							connectionInfo.GridDefenseTilesCount++;
							break;
                    }
                }
            }

            // Stores each ConnectionInfo in a list, then we return that list
            connectionInfos.Add(connectionInfo);
        }

        return connectionInfos;
    }

    /// <summary>
    /// Returns Nb of faces in the list of slots
    /// </summary>
    /// <param name="connectedSlots">GridFaceComponent's slots</param>
    /// <returns>Number of faces combobed</returns>
    static private int GetComboFaceConnectCountFromSlotList(List<SlotComponent> connectedSlots)
    {
        // Counts face changes along the chain, so a revisited face counts again. Example: faces
        // A,A,B,A give 3, while the info list above would hold 2 entries.
        var facesCount = 0;
        GridFaceComponent lastFace = null;

        foreach (var slotComponent in connectedSlots)
        {
            if (slotComponent.Face != lastFace)
            {
                facesCount++;
                lastFace = slotComponent.Face;
            }
        }

        return facesCount;
    }

    /// <summary>
    /// Clears all stage targeting, then for every face in _connectionInfos asks the target
    /// controller for the cells its character reaches with that tile type's targeting type and
    /// marks them in the connection color.
    /// </summary>
    private void ComputeTarget(bool hasTarget)
    {
        CommandManager commandManager = _stageManager.CommandManager;

        commandManager.TargetController.CancelTargetingOnStage();

        foreach (KeyValuePair<GridFaceComponent, ConnectionInfo> connectionInfo in _connectionInfos)
        {
            ConnectionInfo ci = connectionInfo.Value;

            BoardCell cell = ci.CharacterComponent.Cell;
            List<BoardCell> targetList = commandManager.TargetController.GetTargetCellList(cell, ci.Type.TargetingType, null);

            foreach (BoardCell boardCell in targetList)
            {
                if (boardCell.Content is CharacterComponent)
                {
                    CharacterComponent targetedChar = boardCell.Content as CharacterComponent;
                    // Living characters are marked with a flag that is true when their Defence is
                    // above zero; empty cells and dead characters fall through to the dead-target
                    // marking.
                    if(targetedChar.Character.Health > 0)
                    {
                        commandManager.TargetController.TargetCellOnStage(boardCell, ci.Type.ConnectionColor, targetedChar.Character.Defence > 0);
                        continue;
                    }
                }

                commandManager.TargetController.TargetCellOnStage(boardCell, ci.Type.ConnectionColor, deadCharTarget: true);
            }
        }
    }

    private void Disconnect(SlotComponent slot, bool consumingDisconnect = false)
    {
        // Removing the last slot of a face drops its info and recomputes targets, so that face's
        // highlights disappear.
        if (_connectionInfos.ContainsKey(slot.Face))
        {
            var force = _connectionInfos[slot.Face].Force - 1;
            _connectionInfos[slot.Face].Force = force;
            if (force <= 0)
            {
                _connectionInfos.Remove(slot.Face);
                ComputeTarget(slot.HasTarget);
            }
        }

        // True when some other chained slot still holds a focus tile; the scan skips the slot
        // being removed.
        var isSlotInFocusTile = false;
        foreach (var connectedSlot in _connectedSlots)
        {
            if (connectedSlot != slot)
            {
                if (connectedSlot.Tile.IsFocusTile)
                {
                    isSlotInFocusTile = true;
                    break;
                }
            }
        }

        slot.UnlinkTile();
        slot.ChangeAnimationSpeed(0);

        // The focus chain ends only when the leaving slot was the sole focus tile, and targets are
        // recomputed only if it was active.
        if (slot.Tile.IsFocusTile && !isSlotInFocusTile)
        {
            var prevFocus = _focusTileChained;
            _focusTileChained = false;
            if (prevFocus)
                ComputeTarget(slot.HasTarget);
        }

        if (!consumingDisconnect)
        {
            slot.Tile.SetConnectedFocused(false);
        }

        // clear when focus tile is unlinked
        // don't consider other focus tile in the list
        if (slot.Tile.IsFocusTile && !consumingDisconnect && !isSlotInFocusTile) {
            ClearConnectionFocus();
        }

        // Removed before the sound and link refresh below, so they see the shortened chain.
        _connectedSlots.Remove(slot);

        // Any pending sound coroutine is stopped so rapid changes do not stack sounds.
        if (_sfxTask != null)
        {
            _sfxTask.Stop();
            _sfxTask = null; 
        }
        _sfxTask = new Task(PlaySFX(true, slot.HasTarget));

        // Every remaining slot is refreshed with the new chain length.
        for (int i = 0 ; i < _connectedSlots.Count; ++i)
        {
            _connectedSlots[i].UpdateLinkStrength(_connectedSlots.Count);
            _connectedSlots[i].ChangeAnimationSpeed(_connectedSlots.Count);
        }

        if (_connectedSlots.Count > 0)
        {
            var last = _connectedSlots[_connectedSlots.Count - 1];
            // A different face on the new end means the chain stepped back across a face boundary:
            // the combo count drops, floored at 0, and the removed face's combo particles end.
            if (last.Face != slot.Face)
            {
                _comboFaces--;
                _comboFaces = Math.Max(_comboFaces, 0);

                slot.Face.CharacterComponent.EndComboPaticles();
                if (!consumingDisconnect) 
                {
                    Messenger.Default.Send(new ComboFXEvent (FXEventType.Stopped));
                    slot.Face.CharacterComponent.OnIdle();
                }

                // With no face change left, the remaining face's combo particles end as well.
                if (_comboFaces == 0) 
                {
                    last.Face.CharacterComponent.EndComboPaticles();
                    if (!consumingDisconnect)
                    {
                        Messenger.Default.Send(new ComboFXEvent(FXEventType.Stopped));
                        last.Face.CharacterComponent.OnIdle();
                    }
                }
            }

            // Clears the new end's outgoing link, which pointed at the removed slot.
            last.UnlinkTile();
        }
        else
        {
            _focusTileChained = false;
        }

        // The grid manager is told after every removal, as Connect does after every addition.
        _gridManager.ConnectionUpdated(_connectedSlots);

        if (slot.Tile != null)
            slot.Tile.OnConnectivityDisconnect();
    }

    /// <summary>
    /// Waits one frame, then picks a connect clip from the chain length, cycling 01 to 11: 1 slot
    /// plays 01, 11 plays 11, 12 plays 01 again. A slot without a target plays clip 00 at pitch
    /// 0.75 and stops the loop.
    /// </summary>
    private IEnumerator PlaySFX(bool looping = false, bool valid = true)
    {
        const int maxSounds = 11;
        yield return null;
        var pitch = 1.0f;
        var connectSound = (_connectedSlots.Count - 1) % maxSounds + 1;
        // Keeps the clip between 1 and 11; with an empty chain (0 - 1) % 11 + 1 is 0, which
        // becomes 1.
        connectSound = connectSound < 1 ? 1 : connectSound > maxSounds ? maxSounds : connectSound;
        if (!valid)
        {
            connectSound = 0;
            pitch = 0.75f;
            AudioManager.Instance.StopConnectTilesLoop ();
        }
        else if (looping)
        {
            if (_connectedSlots.Count > 0)
            {
                // Loop tier grows every six slots and caps at 3: 1 to 6 slots give 1, 7 to 12 give
                // 2, 13 or more give 3; the loop restarts only when the tier changes.
                var loopSound = (_connectedSlots.Count - 1) / 6 + 1;
                loopSound = loopSound > 3 ? 3 : loopSound;
                if (prevLoopSound != loopSound)
                {
                    AudioManager.Instance.PlayConnectTilesLoop (loopSound);
                    prevLoopSound = loopSound;
                }
            }
            else
            {
                AudioManager.Instance.StopConnectTilesLoop ();
                prevLoopSound = -1;
            }
        }
        var connectString = "Tile_Connect_" + connectSound.ToString("00");
        // Nothing is played once the chain is empty.
        if (_connectedSlots.Count > 0)
        {
            var sfxEvent = new SFXEvent (SFXEventType.SFXNormalSound, "Tile_Connect", null, 0.75f, pitch, 0, connectString);
            sfxEvent.SendSFXEvent();
        }
    }

    /// <summary>
    /// Ignores slots already chained and tiles that cannot connect. Links the slot from from, or
    /// from the current end when from is null, and treats it as a new face only if no chained slot
    /// shares its face yet.
    /// </summary>
    public void Connect(SlotComponent from, SlotComponent slot)
    {
        if (_connectedSlots.Contains(slot)) return;
        if (!slot.Tile.CanConnect) return;

        bool isNewFace = false;
        if (_connectedSlots.Count > 0)
        {
            if (from == null)
                from = _connectedSlots[_connectedSlots.Count - 1];

            if (from != null && slot != null)
            {
                from.LinkToSlot(slot, _connectedSlots.Count);

                // second face connected
                isNewFace = slot.Face != from.Face && !ConnectedSlots.Any(c => c.Face == slot.Face);
                foreach (var connectedSlot in _connectedSlots)
                {
                    if (slot.Face == connectedSlot.Face)
                    {
                        isNewFace = false;
                    }
                }
            }
        }

        // Once a focus tile is chained, each further slot with a target is focused immediately.
        if (_focusTileChained && slot.HasTarget)
        {
            slot.Tile.SetConnectedFocused(true);
        }

        // The first focus tile recomputes targets; every focus tile that joins restarts the focus
        // ripple.
        if (slot.Tile.IsFocusTile)
        {
            var prevFocus = _focusTileChained;
            _focusTileChained = true;
            if (!prevFocus)
                ComputeTarget(slot.HasTarget);

            _focusTask = new Task(DoConnectionFocus());
        }

        if (isNewFace)
        {
            // The count is capped at 3 and selects the combo prefab, 01 to 03.
            _comboFaces++;
            _comboFaces = Math.Min(_comboFaces, 3);
            
            var comboFx = PathologicalGames.PoolManager.Pools[Pools.VFXGrid].Spawn("Prefab_FX_Grid_Combo_0" + _comboFaces, _gridFXCamera.transform);
            var tileComboFx = comboFx.GetComponent<TileComboFXComponent>();
            
            _cameraManager.TacticalCamera.FXColor = slot.Tile.TileType.ConnectionColor;

            slot.Face.CharacterComponent.StartComboParticles(slot.Tile.TileType.ConnectionColor);
            if (_comboFaces == 1)
            {
                // The slot is not added yet, so the last entry is still the previous end, whose
                // face also starts particles on the first face change.
                _connectedSlots[_connectedSlots.Count-1].Face.CharacterComponent.StartComboParticles(slot.Tile.TileType.ConnectionColor);
            }

            // A slot in column 0 marks the combo as leftward for the effect's placement.
            tileComboFx.ComboLeft = (slot.Index.X == 0);
            tileComboFx.TileType = slot.Tile.TileType;
            tileComboFx.ComboFaces = _comboFaces;
            tileComboFx.RowHeight = slot.transform.localPosition.y;
        }

        // Added only after the effect setup so the lookup above still saw the previous end.
        _connectedSlots.Add(slot);

        if (_sfxTask != null)
        {
            _sfxTask.Stop();
            _sfxTask = null; 
        }
        _sfxTask = new Task(PlaySFX(true, slot.HasTarget));

        for (int i = 0 ; i < _connectedSlots.Count; ++i)
        {
            _connectedSlots[i].UpdateLinkStrength(_connectedSlots.Count);
            _connectedSlots[i].ChangeAnimationSpeed(_connectedSlots.Count);
        }

        // A face's first slot creates its info with Force 1 and recomputes targets; later slots
        // only raise Force.
        if (!_connectionInfos.ContainsKey(slot.Face))
        {
            var connectionInfo = new ConnectionInfo(slot.Face.CharacterComponent, slot.Tile.TileType, 1);
            _connectionInfos.Add(slot.Face, connectionInfo);
            ComputeTarget(slot.HasTarget);
        }
        else
        {
            _connectionInfos[slot.Face].Force = _connectionInfos[slot.Face].Force + 1;
        }

        _gridManager.ConnectionUpdated(_connectedSlots);

        if (slot.Tile != null)
            slot.Tile.OnConnectivityConnect();
    }

    /// <summary>
    /// Walks a snapshot of the chain from newest to oldest, focusing slots that have a target with
    /// a pause between each, so the highlight ripples back along the chain; the snapshot keeps
    /// enumeration valid if the chain changes during the pauses.
    /// </summary>
    private IEnumerator DoConnectionFocus()
    {
        foreach (var slot in _connectedSlots.ToArray().Reverse())
        {
            if (slot.HasTarget)
            {
                if (slot.Tile != null)
                {
                    slot.Tile.SetConnectedFocused(true);
                }
            }
            yield return new WaitForSeconds(kFocusDelay);
        }
    }
    
    /// <summary>
    /// Stops the ripple and removes the focus highlight from every chained slot.
    /// </summary>
    private void ClearConnectionFocus()
    {
        if (_focusTask != null) {
            _focusTask.Stop();
        }
        
        foreach (var slot in _connectedSlots)
        {
            slot.Tile.SetConnectedFocused(false);
        }
    }

    /// <summary>
    /// Last loop tier started by PlaySFX; -1 means no loop is playing.
    /// </summary>
    private int prevLoopSound = -1;
    /// <summary>
    /// Find the best index for a connected slot.
    /// </summary>
    /// <param name="slot">Slot.</param>
    /// <returns>the best index in _connectedSlots, else returns -1.</returns>
    private int FindBestConnectedIndex(SlotComponent slot)
    {
        var nextToGrid = -1;
        if (!_connectedSlots.Contains(slot))
        {
            // A new slot must touch the current end; reaching it leaves nothing to trim.
            if (AreSlotsConnected(_connectedSlots[_connectedSlots.Count - 1], slot))
                nextToGrid = _connectedSlots.Count - 1;
        }
        else
        {
            // Returning to a chained slot yields its index, so the caller trims everything after
            // it.
            nextToGrid = _connectedSlots.IndexOf(slot);
        }
        return nextToGrid;
    }

    /// <summary>
    /// On one face, slots connect when each index component differs by at most 1, diagonals
    /// included. Across faces, they connect only in the same row with X on opposite edges: with a
    /// GRID_SIZE of 4, X 3 and X 0 differ by 3.
    /// </summary>
    private bool AreSlotsConnected(SlotComponent lastSlot, SlotComponent nextSlot)
    {
        var dif = lastSlot.Index - nextSlot.Index;
        if (lastSlot.Face == nextSlot.Face)
        {
            if (Mathf.Abs(dif.X) <= 1 && Mathf.Abs(dif.Y) <= 1)
                return true;
        }
        else
        {
            if (Mathf.Abs(dif.X) == GameplayConfig.GRID_SIZE - 1 && dif.Y == 0)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Runs once; later calls keep the first positions. Projects each slot through the main camera
    /// into screen space and needs at least two outer entries for the radius.
    /// </summary>
    public void InitSlotPositions(SlotComponent[][] slotComponents)
    {
        if (_slotPositions != null)
            return;

        var numFace = slotComponents.Length;
        _slotPositions = new UnityEngine.Vector2[numFace][];
        for (var i = 0; i < numFace; ++i)
        {
            var numTiles = slotComponents[i].Length;
            _slotPositions[i] = new UnityEngine.Vector2[numTiles];

            for (var j = 0; j < numTiles; ++j)
            {
                var slotPosition = UnityEngine.Camera.main.WorldToScreenPoint(slotComponents[i][j].transform.position);
                _slotPositions[i][j] = new UnityEngine.Vector2(slotPosition.x, slotPosition.y);
            }
        }

        // Half the horizontal gap between slots [0][0] and [1][0], squared. Example: x of 400 and
        // 300 give a gap of 100, radius 50, stored value 2500; the sign of the gap does not matter
        // once squared.
        float distToIgnore = (_slotPositions[0][0].x - _slotPositions[1][0].x);
        _maxFingerDistanceDragSq = distToIgnore * 0.5f * (distToIgnore * 0.5f);
    }

    /// <summary>
    /// Must have the same shape as the positions from InitSlotPositions.
    /// </summary>
    public void SetCurrentFaceSlots(SlotComponent[][] slotComponents)
    {
        _currenFaceSlotComponents = slotComponents;
    }

    public void Drag(int fingerIndex, UnityEngine.Vector2 lastPosition, UnityEngine.Vector2 position)
    {
        // Dragging only extends a chain that a finger-down already started.
        if (_connectedSlots.Count == 0)
            return;

        if (_slotPositions == null)
            return;

        List<SelectedSlot> selectedSlots = new List<SelectedSlot>();
        for (int i = 0; i < _slotPositions.Length; i++)
        {
            for (int j = 0; j < _slotPositions[i].Length; j++)
            {
                if (!_currenFaceSlotComponents[i][j].IsEnabled)
                    continue;

                // Distance to the whole segment from the previous to the current touch, so a fast
                // swipe still hits slots it passed between frames.
                float distSq2 = ClosestDistanceSq(lastPosition, position, _slotPositions[i][j]);
                if (distSq2 < _maxFingerDistanceDragSq)
                {
                    SelectedSlot selectedSlot;
                    selectedSlot.slot = _currenFaceSlotComponents[i][j];
                    selectedSlot.distSq = (lastPosition - _slotPositions[i][j]).sqrMagnitude;

                    int insertIndex = -1;

                    // Keeps the list sorted by distance from the segment's start; a new entry goes
                    // before any existing entry with an equal distance.
                    for (int k = 0; k < selectedSlots.Count; k++)
                    {
                        if (selectedSlots[k].distSq >= selectedSlot.distSq)
                        {
                            insertIndex = k;
                            break;
                        }
                    }
                    if (insertIndex < 0)
                    {
                        selectedSlots.Add(selectedSlot);
                    }
                    else
                    {
                        selectedSlots.Insert(insertIndex, selectedSlot);
                    }
                }
            }
        }

        foreach (SelectedSlot selectedSlot in selectedSlots)
        {
            selectedSlot.slot.Drag(fingerIndex);
        }
    }

    /// <summary>
    /// Squared distance from p to the segment start-end, using the projection parameter t clamped
    /// to the segment. Example: start (0,0), end (10,0), p (5,3) gives t 0.5, projection (5,0),
    /// result 9; p (-2,0) gives t below 0, result 4.
    /// </summary>
    static float ClosestDistanceSq(Vector2 start, Vector2 end, Vector2 p)
    {
        float l2 = (start - end).sqrMagnitude;
        // A zero-length segment, when the touch has not moved, falls back to point distance.
        if(l2 == 0.0)
        {
            return (p - start).sqrMagnitude;
        }
        float t = Vector2.Dot(p - start, end - start) / l2;
        if(t < 0.0)
        {
            return (p - start).sqrMagnitude;
        }
        else if(t > 1.0)
        {
            return (p - end).sqrMagnitude;
        }
        else
        {
            Vector2 projection = start + t * (end - start);
            return  (p - projection).sqrMagnitude;
        }
    }

    /// <summary>
    /// Hands the touch to the first enabled slot within the radius in scan order, not necessarily
    /// the nearest, and stops there.
    /// </summary>
    public void OnFingerDown(Vector3 position, int fingerIndex)
    {
        if (_slotPositions == null)
            return;

        var touchPosition = new UnityEngine.Vector2(position.x, position.y);

        for (var i = 0; i < _slotPositions.Length; i++)
        {
            for (var j = 0; j < _slotPositions[i].Length; j++)
            {
                if (!_currenFaceSlotComponents[i][j].IsEnabled)
                    continue;

                var distSq = (touchPosition - _slotPositions[i][j]).sqrMagnitude;
                if (distSq < _maxFingerDistanceDragSq)
                {
                    _currenFaceSlotComponents[i][j].FingerDown(fingerIndex);
                    return;
                }
            }   
        }
    }

    public void OnFingerUp(int fingerIndex)
    {
        // In the first tutorial battle, releases at 4 or 10 chained slots are ignored.
        if (isTutorialBattle1)
        {
            if (_connectedSlots.Count == 4 || _connectedSlots.Count == 10)
            {
                return;
            }
        }
        if (_connectedSlots.Count > 0)
        {
            // The release is forwarded to the current end of the chain.
            _connectedSlots.Last().FingerUp(fingerIndex);
        }
    }
}
