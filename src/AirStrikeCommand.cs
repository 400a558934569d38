/*
 * Special-action command whose start step defers entirely to the base class behaviour.
 */
using PathologicalGames;
using UnityEngine;

public class AirStrikeCommand : BaseSpecialActionCommand
{
	public AirStrikeCommand( ConnectionInfo info, bool focusCommand )
		: base(info, focusCommand)
	{
	}

	protected override void OnCommandStart()
	{
		base.OnCommandStart();
	}

	protected void SpawnRemote()
	{
	}
}
