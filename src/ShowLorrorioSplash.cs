/*
 * Gives the loading screen the boot procedure so progress and pausing apply to it. It then starts
 * the splash sequence and ends one frame later without waiting for the splash to finish.
 */
using Lorrorio.Boot;
using System.Collections;
using UnityEngine;

public class ShowLorrorioSplash : BaseBootStep 
{
	private BootProcedureBase _bootProcedure;

	public ShowLorrorioSplash(BootProcedureBase bootProcedure) 
	{
		_bootProcedure = bootProcedure;
	}

	public override IEnumerator Run()
	{
		LoadingScreenComponent loadingScreen = LoadingScreenManager.Instance.GetLoadingScreenComponent();
		loadingScreen.SetCurrentBootPrecedure(_bootProcedure);
		LoadingScreenManager.Instance.StartSplashSequence(false);

		yield return null;

	}
}
