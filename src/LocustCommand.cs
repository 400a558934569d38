/*
 * Finishes the locust special action when its sequence reaches the end-of-animation trigger,
 * returning the character to idle, ending the sequence in a background task, then running the base
 * completion.
 */
using UnityEngine;
using Lorrorio.Core;

public class LocustCommand : BaseSpecialActionCommand
{
	public LocustCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
	{
	}
	
	protected override void SequenceEndOfAnim(SequenceTriggerInfo triggerInfo, params object[] paramObject)
	{
		OnCommandCompleted();
	}

	protected override void OnCommandCompleted()
	{	
		_character.OnIdle();
		new Task(_sequenceManager.EndSequence(_sequenceID, true), true);
		base.OnCommandCompleted();
	}
}
