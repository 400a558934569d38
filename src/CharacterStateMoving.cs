/// <summary>
/// Placeholder state with empty enter and exit hooks.
/// </summary>
public class CharacterStateMoving : CharacterStateBase
{
	public CharacterStateMoving(CharacterStateMachine stateMachine) : base(stateMachine)
	{
	}

	public override void OnEnter()
	{
		
	}

	public override void OnExit()
	{
	}
}
