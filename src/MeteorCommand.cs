/*
 * Ends the meteor special action at the sequence's end-of-animation trigger by idling the
 * character, ending the sequence through a background task and then running the base completion.
 */
using UnityEngine;
using Lorrorio.Core;

public class MeteorCommand : BaseSpecialActionCommand
{
	public MeteorCommand(ConnectionInfo info, bool focusCommand) : base(info, focusCommand)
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
