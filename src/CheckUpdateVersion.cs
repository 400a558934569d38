/*
 * Holds the boot sequence until the server configuration, the kill switch and the version check
 * all pass. Run raises _waitingForVersionResponse and starts the check as a separate Task, and
 * only a version result other than MandatoryUpdate or Error clears the flag. A failed
 * configuration refresh, an Error result or a Down kill switch shows a popup whose button calls
 * Retry, which waits one frame and restarts the whole check from the configuration refresh.
 */
using System;
using System.Collections;
using Lorrorio.Boot;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Services;
using Lorrorio.Social;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

public class CheckUpdateVersion : BaseBootStep
{
	private bool _waitingForVersionResponse;
	
	public override IEnumerator Run()
	{
		_waitingForVersionResponse = true;
		CheckForMaintenanceOrUpdate();

		// A mandatory update never clears the flag, so boot stays on this step until the popup
		// quits the app.
		while (_waitingForVersionResponse)
		{
			yield return null;
		}
	}

	private void CheckForMaintenanceOrUpdate()
	{
		new Task(DoCheckForMaintenanceOrUpdate());
	}

	private IEnumerator DoCheckForMaintenanceOrUpdate()
	{
		TaskEnumerator refreshConfiguration = BuildInfo.RefreshConfiguration().ToTaskEnumerator();
		while (refreshConfiguration.MoveNext())
		{
			yield return null;
		}

		if (!refreshConfiguration.HasSucceeded)
		{
			ConnectionPopupHandler.ShowConnectionFailedPopup(() => Retry());
			yield break;
		}
		
		ServiceLocator.Get<IKillSwitchService>().RequestKillSwitch(killResult =>
		{
			if (killResult == KillSwitchResult.Down)
			{
				ConnectionPopupHandler.ShowMaintenancePopup(() => Retry());
				return;
			}
			
			ServiceLocator.Get<IVersionService>().CheckVersion((versionResult) =>
			{
				switch (versionResult)
				{
					case VersionServiceResult.MandatoryUpdate:
						UpdateVersion();
						break;
					case VersionServiceResult.Error:
						ConnectionPopupHandler.ShowConnectionFailedPopup(() => Retry());
						break;
					default:
						_waitingForVersionResponse = false;
						break;
				}
			});
		});
	}
	
	/// <summary>
	/// The centre button shows the rating UI and then quits the application.
	/// </summary>
	private void UpdateVersion()
	{
		UIPopup popup = RegisterComponent.GetComponent<UIPopup>("Popup");
		Action popupAction = () =>
		{
			RateMyApp.ShowUI();
			Application.Quit();
		};
		popup.CenterButtonClicked += popupAction;
		popup.Open("UI_Login_ConnectNewVersionPrompt_Title", "UI_Login_ConnectNewVersionPrompt_Msg", "UI_Login_ConnectNewVersionPrompt_Btn", false, false);
	}

	private void Retry()
	{
		new Task(DelayedRetry());
	}

	private IEnumerator DelayedRetry()
	{
		yield return null;
		CheckForMaintenanceOrUpdate();
	}
}
