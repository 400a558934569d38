/*
 * Boot step that checks the kill switch. When it is down, a maintenance popup is shown that
 * reloads the title screen; otherwise the player is saved.
 */
using System.Collections;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

public class SaveGameBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        ServiceLocator.Get<IKillSwitchService>().RequestKillSwitch(killSwitchResult =>
        {
            if (killSwitchResult == KillSwitchResult.Down)
            {
                ShowMaintenancePopup();
                return;
            }

            ServiceLocator.Get<ISaveGameService>().SavePlayer(false);
        });

        // Run ends after one frame and does not wait for the kill-switch callback.
        yield return null;
    }

    private void ShowMaintenancePopup()
    {
        ConnectionPopupHandler.ShowMaintenancePopup(() =>
        {
            TransitionManager.Instance.ReloadTitle();
        });
    }
}
