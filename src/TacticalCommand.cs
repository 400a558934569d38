/*
 * A command built from a character alone that targets nothing and does nothing on start or
 * completion.
 */
using UnityEngine;

public class TacticalCommand : BaseCommand
{
    public TacticalCommand( CharacterComponent character ) : base( character )
    {
    }

    protected override void PopulateCustomTarget()
    {
        // Nothing
    }

    protected override void OnCommandStart()
    {
        // Nothing
    }

    protected override void OnCommandCompleted()
    {
        // Nothing
    }
}
