/// <summary>
/// Base for character states: it stores the owning state machine and fetches the GameplayManager's
/// SequenceManager in the constructor, so a GameplayManager must be found under "GameplayManager"
/// whenever a state is built.
/// </summary>
public abstract class CharacterStateBase
{
	protected CharacterStateMachine _stateMachine;
	protected SequenceManager _sequenceManager;

	protected CharacterStateBase(CharacterStateMachine stateMachine)
	{
		_stateMachine = stateMachine;
		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		_sequenceManager = gameplayManager.SequenceManager;
	}

	public abstract void OnEnter();

	public abstract void OnExit();
}
