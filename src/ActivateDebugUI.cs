/*
 * In debug builds, creates one persistent _debugUI object carrying the debugger, console and
 * button components, and registers the base debug commands; the name lookup keeps a later run from
 * adding a second one.
 */
using System.Collections;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.DebugCommands;
using Lorrorio.Unity.BuildTools;
using Lorrorio.Unity.Debugger;
using UnityEngine;

public class ActivateDebugUI : BaseBootStep
{
	public override IEnumerator Run()
	{
		if (BuildInfo.AppBuildIsDebug && GameObject.Find("_debugUI") == null)
		{
			GameObject debugUI = new GameObject {name = "_debugUI"};
			debugUI.AddComponent<Debugger>();
			debugUI.AddComponent<GUIConsole>();
			debugUI.AddComponent<GUIButtons>();
			Object.DontDestroyOnLoad(debugUI);
			DebugCommands.RegisterBaseCommands();
		}

		yield return null;
	}
}
