/// <summary>
/// Starting state entered at construction; its OnEnter and OnExit both do nothing.
/// </summary>
public class StageStateSceneOpen : StageStateBase
{
	public StageStateSceneOpen(StageStateMachine stateMachine) : base(stateMachine)
	{
	}
	
	public override void OnEnter()
	{
	}
	
	public override void OnExit()
	{
	}
}
