/// <summary>
/// State with empty enter and exit; selecting it only updates the recorded state.
/// </summary>
public class CharacterStateAttacked : CharacterStateBase
{
	public CharacterStateAttacked(CharacterStateMachine stateMachine) : base(stateMachine)
	{
	}

	public override void OnEnter()
	{

	}

	public override void OnExit()
	{
	}
}
