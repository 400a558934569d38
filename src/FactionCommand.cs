using Lorrorio.SabersEdge.Data;

/// <summary>
/// Faction chain: applies the faction skill with the chain's force. The faction chains of one group
/// run together, so only the first one puts the character in its defending stance; every one
/// completes after the stance's duration.
/// </summary>
public class FactionCommand : BaseCommand
{
    private const float kAnimationDelay = 1.5f;

    private readonly bool _isFirstWithForce;

    public FactionCommand(ConnectionInfo info, bool focusCommand, bool isFirstWithForce) : base(info, focusCommand)
    {
        _isFirstWithForce = isFirstWithForce;
    }

    protected override void PopulateCustomTarget()
    {
    }

    protected override void OnCommandStart()
    {
        if (_isFirstWithForce)
        {
            if (_character.IsAIPlayer || _character.State != CharacterState.ActionPreparation)
            {
                _character.OnActionPreparation(AbilityType.Faction);
            }
            _character.OnDefend(true, false);
        }
        ExecuteSkill();
    }

    protected override void OnCommandCompleted()
    {
        if (_isFirstWithForce)
        {
            _character.OnIdle();
        }
        base.OnCommandCompleted();
    }

    public override void Update()
    {
        base.Update();

        if (_elapsedTime > kAnimationDelay)
        {
            OnCommandCompleted();
        }
    }
}
