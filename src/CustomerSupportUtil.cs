using Lorrorio.Unity.BuildTools;
using UnityEngine;

/// <summary>
/// Customer support entry point.
/// </summary>
public static class CustomerSupportUtil
{
    /// <summary>
    /// Opens the support page of the build settings.
    /// </summary>
    public static void ContactCustomerSupport()
    {
        Application.OpenURL(BuildInfo.ServiceFaqUrl);
    }
}
