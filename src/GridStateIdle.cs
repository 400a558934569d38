/*
 * Handles input while the grid waits for a move. Drag events build a chain of connected slots in
 * the ConnectivityController. Releasing the drag either launches an automatic combo across a face
 * edge or consumes the chain. OnEnter prepares every face to have a playable move, schedules an
 * edge-group check after 0.2 seconds, and turns away from a face whose character has no health.
 * ConsumeConnectivity resolves the chain, raises combo events and effects, clears the controller,
 * and reports the result to the grid manager as consumed or cancelled.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using PathologicalGames;
using System;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;

public class GridStateIdle : GridStateBase
{
    private readonly ConnectivityController _connectivityController;

    public GridStateIdle(GridStateMachine gridStateMachine) : base(gridStateMachine)
    {
        _connectivityController = _component.ConnectivityController;
    }


    #region GridStateBase impl

    public override void OnEnter()
    {
        // On an AI turn the whole setup is skipped, including the idle-completed event.
        if(_stageManager.PlayerManager.IsCurrentPlayerAI)
        {
            return;
        }

        if( _component.ReinforcementsToIntroduce > 0 )
        {
            _component.AddReinforcementTiles();
        }

        foreach( var face in _component.Faces )
        {
            // Each pass clears the face and refills its slots, repeating until
            // HasPlayableMove(true) finds a move. Only after that are invalid slots disabled and
            // tiles activated.
            while( !face.HasPlayableMove(true) )
            {
                face.ClearTiles();
                face.CheckForEmptySlotToFill();
                face.GenerateMissingSlots(); 
            }
            
            face.DisableInvalidSlots();
            
            face.ActivateTiles();
        }
        
        new Task(CheckForEdgeGroupAfterDelay(),true);

        _component.UpdateGridFrameFaces(_component.CurrentCubeFace.Face);
        
        // A face whose character is defeated is turned away from, and the view follows the
        // rotation.
        if( _component.CurrentCubeFace.Face.CharacterComponent.Character.Health <= 0 )
        {
            _component.Rotate(BoardDirection.EBoardDirection.RIGHT, true);
            _stateMachine.GridManager.ViewCurrentFace();
        }
        new Task(SendIdleCompletedOnNextFrame(), true);
    }

    private IEnumerator SendIdleCompletedOnNextFrame()
    {
        // Deferred one frame so the event is sent after OnEnter, including any rotation, has
        // finished.
        yield return null;
        Messenger.Default.Send(new OnGridStateIdleEvent());
    }
    public override void OnExit()
    {

    }

    public override void OnConnectSlot(SlotComponent slot)
    {
        // This only extends a chain already started by OnDragSlotStarted; with no connected slots,
        // entering a slot does nothing.
        if(_connectivityController.ConnectedSlots.Count <= 0 || _stageManager.PlayerManager.IsCurrentPlayerAI)
            return;
   
        _connectivityController.RegisterConnectedSlot(slot);
    }

    public override void OnDragSlotStarted(SlotComponent slot)
    {
        if(_stageManager.PlayerManager.IsCurrentPlayerAI || slot.IsEmpty || slot.Tile.State == TileState.Disabled || !slot.Tile.CanConnect)
        {
            return;
        }

        var clear = true;

        // Starting a drag on a slot already in the current chain keeps the chain. Any other slot
        // starts a new one.
        if(_connectivityController.IsInConnectionProcess())
        {
            if(_connectivityController.IsSlotAlreadyConnected(slot))
            {
                clear = false;
            }
        }

        if(clear)
        {
            // Under ForceCombo, starting a drag elsewhere never discards a chain that is in
            // progress.
            if(_manager.ForceCombo && _connectivityController.IsInConnectionProcess())
            {
                return;
            }

            _connectivityController.Clear(false);
        }

        _connectivityController.RegisterConnectedSlot(slot);
    }

    public override void OnDragSlotStopped(SlotComponent slot)
    {
        if(_connectivityController.ConnectedSlots.Count <= 0 || _stageManager.PlayerManager.IsCurrentPlayerAI)
            return;
        
        RotateGridOrConsume(slot);
    }

    public override void OnDragStopped()
    {
        if(_connectivityController.ConnectedSlots.Count <= 0 || _stageManager.PlayerManager.IsCurrentPlayerAI)
            return;
        
        RotateGridOrConsume();
    }

    #endregion


    #region Private methods

    private void RotateGridOrConsume(SlotComponent slot = null)
    {
        var slots = _connectivityController.ConnectedSlots;
        if(slots.Count > 0)
        {
            // Without a specific slot, as with OnDragStopped, the last connected slot counts as
            // the chain's end.
            if(slot == null)
                slot = slots[slots.Count-1];
            
            bool autoCombo = false;
            bool autoRotation = false;
            if(_connectivityController.IsConnectivityValid())
            {
                autoCombo = true;
            }

            if(autoCombo || autoRotation)
            {
                // A valid chain ending on an edge-grouping tile continues onto the neighbouring
                // face instead of being consumed.
                if( slot != null && !slot.IsEmpty && slot.Tile.IsEdgeGrouping )
                {             
                    // Column 0 is the left edge, and any other column is treated as the right
                    // edge. The paired slot takes the opposite column on the adjacent face in the
                    // same row. For example, column 0 here pairs with column GRID_SIZE-1 on the
                    // left face.
                    BoardDirection.EBoardDirection direction = (slot.Index.X == 0) ? BoardDirection.EBoardDirection.LEFT : BoardDirection.EBoardDirection.RIGHT;
                    GridFaceComponent adjFace = _component.GetAdjacentFace(slot.Face, direction);
                    int slotIndex = (slot.Index.X == 0) ? GameplayConfig.GRID_SIZE-1 : 0;
                    var adjFaceSlot = adjFace.GetSlotAt(slotIndex, slot.Index.Y);
                    _connectivityController.RegisterConnectedSlot(adjFaceSlot);
                    
                    // Forced, as CanRotate refuses while a chain is connected: the turn refreshes the edge
                    // groups against the chain, so no edge tile leads the combo back onto its own tiles.
                    _stateMachine.GridManager.Rotate(direction, true);
                    _stateMachine.GridManager.ViewCurrentFace();
                    if( autoCombo )
                    {
                        _stateMachine.GridManager.ConnectionCombo();
                    }

                    // The combo plays out over time and ends by raising TileDragStopped, which
                    // returns through the drag-stop handlers.
                    new Task(AutoCombo(adjFaceSlot, slot.Face, direction),true);

                    Messenger.Default.Send(new AutoComboStartedEvent());
                    return;
                }
            }
        }
        
        // Under ForceCombo, a chain touching fewer than two faces is dropped. A valid chain is
        // consumed only once ForceComboEnd is set; otherwise the chain stays open.
        if(_stateMachine.GridManager.ForceCombo)
        {
            if(_connectivityController.ConnectedFacesCount < 2)
            {
                _connectivityController.Clear(false);
            }
            else if(_stateMachine.GridManager.ForceComboEnd && _connectivityController.IsConnectivityValid())
            {
                ConsumeConnectivity();
            }
        }
        else
        {
            // Without ForceCombo the chain is always consumed, and ConsumeConnectivity treats an
            // invalid chain as a cancel.
            ConsumeConnectivity();
        }     
    }
    
    private IEnumerator AutoCombo(SlotComponent slot, GridFaceComponent previousFace, BoardDirection.EBoardDirection initialDirection)
    {
        // Player targeting and grid input are switched off during the combo. InAutoCombo is reset
        // at the end of ConsumeConnectivity.
        _stageManager.PlayerCanSelectTarget = false;
        RegisterComponent.GetComponent<InGameInputs>("Grid").enabled = false;
        
        _connectivityController.InAutoCombo = true;

        var comboSlots = new List<Tuple<SlotComponent,SlotComponent>>();
        int nextComboIndex;
        // Collects the linked slots of the same tile type as (from, to) pairs, breadth first. It
        // also returns the index of a pair to continue from, or -1.
        slot.Face.AllLinkedSlotsBreadthFirst(slot, slot.Tile.TileType, previousFace, comboSlots, out nextComboIndex);

        var cameoHolderComp = RegisterComponent.GetComponent<CameoHolderComponent>("CameoHolder");
        cameoHolderComp.SetSideCharacter(slot.Face.CharacterComponent,initialDirection == BoardDirection.EBoardDirection.LEFT, true);
        yield return new WaitForSeconds(0.5f);
        // Pairs connect 0.05 seconds apart so the chain grows visibly.
        for(int i=0; i<comboSlots.Count; ++i)
        {
            var item = comboSlots[i];
            yield return new WaitForSeconds(0.05f);
            _connectivityController.Connect(item.Item1, item.Item2);
        }
        yield return new WaitForSeconds(0.4f);

        // Ends the drag on the pair at nextComboIndex, or on the last pair when the index is -1.
        EConnectivityEvents.TileDragStopped(nextComboIndex != -1 ? comboSlots[nextComboIndex].Item2 : comboSlots[comboSlots.Count-1].Item2);
    }

    private void ConsumeConnectivity()
    {
        var isConnectivityValid = _connectivityController.IsConnectivityValid();
        
        if(isConnectivityValid)
        {
            var comboInfo = _connectivityController.GetComboInfo();

            var connectedSlots = _connectivityController.ConnectedSlots;
            foreach(var slot in connectedSlots)
            {
                if(slot.Tile != null)
                {
                    slot.Tile.OnConnectivityConsume();  
                }
            }
            
            // More than one connection means the combo spans several characters' faces. That earns
            // a sparkle moving from the last slot to the stage anchor.
            if(comboInfo.Connections.Count > 1)
            {
                var lastSlot = connectedSlots[connectedSlots.Count-1];
                
                var go = PoolManager.Pools[Pools.VFXSpecial].Spawn(Props.Combo_Character_FX_Sparkle, _component.HUDSparkleAnchors.gameObject.transform);
                var sparkComp = go.GetComponent<ComboSparkleComponent>();
                sparkComp.gameObject.transform.position = _component.HUDSparkleAnchors.GetGridPos(lastSlot.Index.Y, lastSlot.Index.X);
				
                sparkComp.MoveSpark(_component.HUDSparkleAnchors.StageSparkleAnchor.transform.position);
                sparkComp.EndCombo = true;
                sparkComp.ComboFaces = comboInfo.Connections.Count;
                if(comboInfo.Connections.Count > 0)
                {
                    sparkComp.ComboBonus = comboInfo.ComboBonus;
                }
                _cameraManager.TacticalCamera.StartWait(0.5f);
            }
            
            
            EGridEvents.Combo(comboInfo, !_stageManager.PlayerManager.IsCurrentPlayerAI);
            DataTracker.Instance.OnConnectionLink(comboInfo);

            
            // Keyed by character, so a later connection for the same character replaces an earlier
            // one.
            var connectionDict = new Dictionary<CharacterComponent, ConnectionInfo>();
            foreach(var info in comboInfo.Connections)
            {
                connectionDict[info.CharacterComponent] = info;
            }
            
            foreach(var face in _component.Faces)
            {
                if(connectionDict.ContainsKey(face.CharacterComponent))
                {
                    face.UpdateFocusWeight(connectionDict[face.CharacterComponent]);
                }
            }
        }
        else
        {
            Messenger.Default.Send(new ComboFXEvent(FXEventType.Stopped,null,Color.clear,Lorrorio.SabersEdge.Data.AbilityType.None));
        }

        // Read before Clear empties the chain. For example, 7 slots gives 2 and the variant
        // "Tile_Consume_02"; 10 or more gives 3, and under 6 gives 1.
        var combo = _connectivityController.ConnectedSlots.Count;
        var randomValue = combo >= 10 ? 3 : combo >= 6 ? 2 : 1;
        _connectivityController.Clear();
        
        if(isConnectivityValid)
        {
            var sfxConsume = new SFXEvent(SFXEventType.SFXNormalSound, "Tile_Consume", null, 0.5f, null, 0, "Tile_Consume_0"+randomValue);
            sfxConsume.SendSFXEvent();

			StopEdgeGroups(Lorrorio.SabersEdge.Data.AbilityType.None);
			_stateMachine.GridManager.ConnectionConsumed();
        }
        else
        {
            // A cancelled chain leaves its tiles in place, so edge groups are re-evaluated rather
            // than only stopped.
            CheckForEdgeGroup();
            _stateMachine.GridManager.ConnectionCancelled();
        }

        _connectivityController.InAutoCombo = false;
    }

    private void StopEdgeGroups(Lorrorio.SabersEdge.Data.AbilityType type = Lorrorio.SabersEdge.Data.AbilityType.None)
    {
        foreach (var face in _component.Faces)
        {
            face.StopEdgeGroup(type);
        }
    }

    private IEnumerator CheckForEdgeGroupAfterDelay()
    {
        yield return new WaitForSeconds(0.2f);
        CheckForEdgeGroup();
    }

    private void CheckForEdgeGroup()
    {
        StopEdgeGroups();

        // Each face checks only its right neighbour, so each adjacent pair is checked once.
        foreach (var face in _component.Faces)
        {
            var adjFace = _component.GetAdjacentFace(face, BoardDirection.EBoardDirection.RIGHT);
            if( null != adjFace )
            {
                face.CheckEdgeGroup(adjFace);
            }
        }
    }
    
    
    #endregion
}
