/*
 * Hands the owning boot procedure to the loading screen component and shows the loading screen;
 * BootProcedureBase.BaseSteps constructs it with the procedure passing itself.
 */
using UnityEngine;
using System.Collections;
using Lorrorio.Boot;

public class InitLoadingScreenBootStep : BaseBootStep
{
	private BootProcedureBase _bootProcedure;

	public InitLoadingScreenBootStep(BootProcedureBase bootProcedure)
	{
		_bootProcedure = bootProcedure;
	}

	public override IEnumerator Run()
	{
		LoadingScreenComponent loadingScreen = LoadingScreenManager.Instance.GetLoadingScreenComponent();
		loadingScreen.SetCurrentBootPrecedure(_bootProcedure);
		LoadingScreenManager.Instance.ShowLoadingScreen();

		yield return null;
	}
}
