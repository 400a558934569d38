/*
 * Completes a tile clearing command with no targets after a fixed one-second wait, run as a
 * coroutine-backed task, then returns the character to idle before the base completion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lorrorio.Core;

public class TileClearingCommand : BaseCommand
{
	public TileClearingCommand(ConnectionInfo info) : base(info, false)
	{
	}

    protected override void PopulateCustomTarget()
	{	
	}
	
	protected override void OnCommandStart()
	{
        new Task(TriggerCommendComplete(), true);
	}

	protected IEnumerator TriggerCommendComplete()
	{
		yield return new WaitForSeconds(1.0f);

		OnCommandCompleted();
	}
	
	protected override void OnCommandCompleted()
	{
		_character.OnIdle();

		base.OnCommandCompleted();
	}
}
