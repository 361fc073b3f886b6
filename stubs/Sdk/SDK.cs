// Stand-in for the platform SDK (sign-in and payment): one fixed platform, the device as the user, payments never made.
using UnityEngine;

public static class SDK
{
    public static readonly int platformId = 1;
    public static readonly string platformName = "Android";
    /// <summary>The game's own accounts are used: there is no platform sign-in.</summary>
    public static readonly bool isMyAccount = true;

    public static PlatformCfg platformCfg
    {
        get { return BaseCfgHelper<PlatformCfgHelper, PlatformCfg>.instance.GetCfg(platformId); }
    }

    public static string GetUserUnicodeID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>There is no payment service: nothing is charged and no receipt comes back.</summary>
    public static void Pay(int orderId)
    {
        Debug.Log("[SDK] order " + orderId + " not paid: no payment service");
    }
}
