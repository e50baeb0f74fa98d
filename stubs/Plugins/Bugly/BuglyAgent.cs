// Stand-in for the Bugly (Tencent) crash reporting agent: logs each call.
using UnityEngine;

public static class BuglyAgent
{
    public static void ConfigDebugMode(bool enable)
    {
        Debug.Log("[Bugly] ConfigDebugMode " + enable);
    }

    public static void InitWithAppId(string appId)
    {
        Debug.Log("[Bugly] InitWithAppId " + appId);
    }

    public static void EnableExceptionHandler()
    {
        Debug.Log("[Bugly] EnableExceptionHandler");
    }
}
