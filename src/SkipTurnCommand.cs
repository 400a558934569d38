/// <summary>
/// Passes the turn when the player has no playable move: it has no animation and completes as soon
/// as it starts.
/// </summary>
public class SkipTurnCommand : BaseCommand
{
    public SkipTurnCommand(CharacterComponent character) : base(character)
    {
    }

    protected override void PopulateCustomTarget()
    {
    }

    protected override void OnCommandStart()
    {
        OnCommandCompleted();
    }
}
