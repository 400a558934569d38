/*
 * Asks Unity to unload unreferenced assets, then yields a single frame.
 */
using UnityEngine;
using System.Collections;
using Lorrorio.Boot;

public class CleanAssets : BaseBootStep
{
	public override IEnumerator Run()
	{
		Resources.UnloadUnusedAssets(); // Clean assets

		yield return null;
	}
}
