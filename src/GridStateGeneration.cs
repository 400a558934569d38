/*
 * Fills empty slots and creates missing ones on every face, calls DeactivateTiles(false), then
 * polls until no face is generating. Its exit clears the manager's Generating flag, which releases
 * any DropoffWhenFinishedGenerating wait. It returns to Dropoff only while an evaluation is in
 * progress.
 */
using UnityEngine;
using System.Collections;
using Lorrorio.Core;

public class GridStateGeneration : GridStateBase
{
	#region Constructor
	public GridStateGeneration( GridStateMachine gridStateMachine ) 
		: base( gridStateMachine )
	{
	}
	// End Constructor
	#endregion
	
	#region Overriden Methods
	public override void OnEnter()
	{
		foreach ( GridFaceComponent face in _component.Faces )
		{
		    face.CheckForEmptySlotToFill();
            face.GenerateMissingSlots();
		}

		new Task( AnalyzeGrid() );

		foreach ( GridFaceComponent face in _component.Faces )
			face.DeactivateTiles( false );
	}

	public override void OnExit()
	{
		_manager.Generating = false;

		if (_manager.Evaluating)
			_stateMachine.ChangeState(GridState.Dropoff, true);
	}
	
	protected override IEnumerator AnalyzeGrid()
	{
		while ( true )
		{
			yield return new WaitForSeconds(kAnalyzingGridDelay);

			bool isStateCompleted = true;
			foreach (GridFaceComponent face in _component.Faces)
			{
				if (face.IsGenerating())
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
