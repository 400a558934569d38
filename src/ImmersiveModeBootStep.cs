/*
 * A boot step that only yields one frame and does nothing else.
 */
using UnityEngine;
using System.Collections;
using Lorrorio.Boot;

public class ImmersiveModeBootStep : BaseBootStep
{
	public override IEnumerator Run()
	{
		yield return null;
	}
}
