/*
 * Completes the thorns special action at the sequence's end-of-animation trigger: the character
 * goes idle, the sequence is ended in a background task, and the base completion runs last.
 */
using UnityEngine;
using Lorrorio.Core;

public class ThornsCommand : BaseSpecialActionCommand
{
	public ThornsCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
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
