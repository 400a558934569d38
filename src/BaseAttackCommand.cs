/*
 * Holds the attack level and the move flag shared by attack commands. On completion it returns the
 * character to idle, ends its sequence in a background task and then runs the base completion.
 */
using UnityEngine;

public abstract class BaseAttackCommand : BaseCommand
{
	protected int kAttackLevel;

	protected bool _firstMoveCompleted;

	public BaseAttackCommand(ConnectionInfo info, int level, bool focusCommand) : base(info, focusCommand)
	{
		kAttackLevel = level;
	}

	protected override void OnCommandCompleted()
	{
		_character.OnIdle();
		new Lorrorio.Core.Task(_sequenceManager.EndSequence(_sequenceID, true), true);
		base.OnCommandCompleted();
	}
}
