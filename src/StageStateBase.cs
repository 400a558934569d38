/// <summary>
/// Base of the stage states: each state keeps its machine, which gives it the StageManager and
/// moves the stage on (ChangeState, FinishState).
/// </summary>
public abstract class StageStateBase
{
    protected StageStateMachine _stateMachine;

    protected StageStateBase(StageStateMachine stateMachine)
    {
        _stateMachine = stateMachine;
    }

    public abstract void OnEnter();

    public abstract void OnExit();
}
