/*
 * Resolves reinforcements while the grid is evaluating. OnEnter searches the faces, starting at
 * the current one, for a reinforcement tile that is ready and makes that face current. Failing
 * that, it forces a tile onto the current face if reinforcement characters remain beyond the
 * queued dismiss-join commands. In that case it finishes about 30 frames later. With nothing left,
 * it ends evaluation, disables the grid, queues any evaluation commands to run in sequence, and
 * finishes the stage state.
 */
using System.Collections;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using PathologicalGames;
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;

public class GridStateReinforcement : GridStateBase
{
    public GridStateReinforcement(GridStateMachine gridStateMachine) : base(gridStateMachine) {}


    #region GridStateBase impl

    public override void OnEnter()
    {
        _manager.Evaluating = true;

        bool reinforcementTileReady = false;      
        var searchIndex = System.Array.IndexOf(_component.GridFaceFrames,_component.CurrentCubeFace);
       
        // The index wraps by modulo, so with four faces and the current one at 2 the search visits
        // 2, 3, 0, 1.
        for(int i=0; i<_component.GridFaceFrames.Length; ++i)
        {
            var faceFrame = _component.GridFaceFrames[searchIndex];

            if(faceFrame.Face != null)
            {
                //Don't introduce a dismissed character reinforcement if one is queued            
                reinforcementTileReady = faceFrame.Face.CheckForReinforcementTiles(false); 
                if(reinforcementTileReady)
                {
                    SFXEvent sFXEvent = new SFXEvent( SFXEventType.SFXNormalSound, "Tile_Reinforcement", null, 1, null, 0, "Reinforcement_Join" );
                    sFXEvent.SendSFXEvent();

                    _component.CurrentCubeFace = faceFrame;
                    _component.UpdateGridFrameFaces(_component.CurrentCubeFace.Face);
                    break;
                }
            }
            
            searchIndex++;
            searchIndex %= _component.Faces.Length;
        }

        if( reinforcementTileReady )
        {
            _stateMachine.FinishState();
            return;
        }

        // For example, three reinforcement characters with one queued dismiss-join leaves 2, so a
        // tile is forced.
        if(_stageManager.PlayerManager.ReinforcementCharacters.Count-_manager.GetQueuedDismissJoinCommand() > 0)
        {
            var forcedIntroducedTile = _component.CurrentCubeFace.Face.IntroduceReinforcementTile();
            new Task( DelayForceReinforcement(forcedIntroducedTile), true );
        }
        else
        {
            _manager.Evaluating = false;
            _manager.AICharactersDefeated = 0;
            _stateMachine.ChangeState(GridState.Disabled, true);
            if (_manager.EvaluationCommandGroup.CommandList.Count > 0)
            {
                _manager.EvaluationCommandGroup.IsSequential = true;
                _stageManager.AddCommands(_stateMachine.GridManager.EvaluationCommandGroup);
            }
            EStageEvents.FinishStageState();
        }
    }

	private IEnumerator DelayForceReinforcement(BaseTileComponent introducedTile)
	{
		//Wait a few frames for reinforcement tile animation
		for(var i=0; i< 30; ++i)
		{
			// Counted in frames, not seconds, so the wait follows the frame rate.
			yield return null;
		}

		var sfxEvent = new SFXEvent( SFXEventType.SFXNormalSound, "Tile_Reinforcement", null, 1, null, 0, "Reinforcement_Join" );
		sfxEvent.SendSFXEvent();

		introducedTile.OnConnectivityConsume();

		_component.UpdateGridFrameFaces(_component.CurrentCubeFace.Face);
		_stateMachine.FinishState();
	}

    public override void OnExit()
    {

        _manager.ViewCurrentFace();
        // Exit decrements AICharactersDefeated and hands over to the Destruction state.
        _manager.AICharactersDefeated--;
        _stateMachine.ChangeState(GridState.Destruction, true);
    }
    #endregion
}
