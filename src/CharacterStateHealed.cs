/// <summary>
/// State with empty enter and exit; selecting it only updates the recorded state.
/// </summary>
public class CharacterStateHealed : CharacterStateBase
{
	public CharacterStateHealed(CharacterStateMachine stateMachine) : base(stateMachine)
	{
	}

	public override void OnEnter()
	{
		
	}

	public override void OnExit()
	{
	}
}
