/*
 * Marks the manager as generating, then polls every kAnalyzingGridDelay seconds until no face is
 * still destroying tiles, and finishes the state. Its exit enters Generation after a yield, so
 * Generating stays true across the handover.
 */
using UnityEngine;
using System.Collections;

public class GridStateDestruction : GridStateBase
{
	#region Constructor
	public GridStateDestruction( GridStateMachine gridStateMachine ) 
		: base( gridStateMachine )
	{
	}
	// End Constructor
	#endregion
	
	#region Overriden Methods
	public override void OnEnter()
	{
		_manager.Generating = true;

		new Lorrorio.Core.Task( AnalyzeGrid() );
	}

	public override void OnExit()
	{
		_stateMachine.ChangeState( GridState.Generation, true );
	}

	protected override IEnumerator AnalyzeGrid()
	{
		while ( true )
		{
			yield return new WaitForSeconds(kAnalyzingGridDelay);

			bool isStateCompleted = true;
			foreach (GridFaceComponent face in _component.Faces)
			{
				if (face.IsDestroying())
				{
					isStateCompleted = false;
					break;
				}
			}

			if (isStateCompleted)
			{
				_stateMachine.FinishState();

				break;
			}
		}
	}
	// End Overriden Methods
	#endregion
}
