using System;
using Lorrorio.SabersEdge.Services;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

/// <summary>
/// Customer support entry point.
/// </summary>
public static class CustomerSupportUtil
{
    /// <summary>
    /// Opens the support page of the build settings, telling it who asks: the account id, the
    /// application version and the platform.
    /// </summary>
    public static void ContactCustomerSupport()
    {
        IAuthenticationService authenticationService = ServiceLocator.Get<IAuthenticationService>();
        string accountId = authenticationService != null ? authenticationService.AccountID.ToString() : string.Empty;

        string url = BuildInfo.ServiceFaqUrl;
        if (string.IsNullOrEmpty(url))
            return;

        url += (url.Contains("?") ? "&" : "?")
            + "account_id=" + Uri.EscapeDataString(accountId)
            + "&version=" + Uri.EscapeDataString(BuildInfo.AppVersionId ?? string.Empty)
            + "&platform=" + Uri.EscapeDataString(BuildInfo.AppBuildTargetPlatform.ToString());

        Application.OpenURL(url);
    }
}
