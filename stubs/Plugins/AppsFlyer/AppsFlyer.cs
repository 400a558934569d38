// Stand-in for the AppsFlyer SDK: attribution tracking. Nothing is sent off this machine; every call does nothing.
using System.Collections.Generic;

public class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
    }

    public static void setCustomerUserID(string id)
    {
    }

    public static void createValidateInAppListener(string aObject, string callbackMethod, string callbackFailedMethod)
    {
    }

    public static void loadConversionData(string callbackObject, string callbackMethod, string callbackFailedMethod)
    {
    }

    public static void setIsSandbox(bool isSandbox)
    {
    }

    public static void setIsDebug(bool shouldEnable)
    {
    }

    public static void trackAppLaunch()
    {
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
    }
}
