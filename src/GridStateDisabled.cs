/*
 * On entry for a human current player, it deactivates every face's tiles, ends each character's
 * combo particles and broadcasts a stopped combo FX event. For an AI player entry does nothing,
 * and exit never does anything.
 */
using UnityEngine;
using Color = UnityEngine.Color;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

public class GridStateDisabled : GridStateBase
{
	#region Constructor
	public GridStateDisabled( GridStateMachine gridStateMachine ) 
		: base( gridStateMachine )
	{
	}
	// End Constructor
	#endregion
	
	#region Overridable Methods
	public override void OnEnter()
	{
		if (!_stageManager.PlayerManager.IsCurrentPlayerAI)
		{
			foreach (var face in _component.Faces)
			{
				face.DeactivateTiles(true);

				face.CharacterComponent.EndComboPaticles();
			}

			Messenger.Default.Send( new ComboFXEvent( FXEventType.Stopped, null, default( Color ), AbilityType.None )); 
		}
	}

	public override void OnExit()
	{
	}
	// End Overridable Methods
	#endregion
}
