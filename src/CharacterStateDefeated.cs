/// <summary>
/// Empty state; the state machine refuses to leave it for anything but Idle.
/// </summary>
public class CharacterStateDefeated : CharacterStateBase
{
	public CharacterStateDefeated(CharacterStateMachine stateMachine) : base(stateMachine)
	{
	}

	public override void OnEnter()
	{
	}

	public override void OnExit()
	{
	}
}
