// Stand-in for the TalkingData game analytics SDK and the game's wrapper around it: nothing is recorded.
using System.Collections.Generic;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) { }
    public static void OnEnd() { }
    public static void OnEvent(string actionId, Dictionary<string, object> parameters) { }
}

public class TDGAAccount
{
    /// <summary>
    /// Each call gives a new, empty object; its setters drop what they get, where the real SDK
    /// reports them for the account.
    /// </summary>
    public static TDGAAccount SetAccount(string accountId)
    {
        return new TDGAAccount();
    }

    public void SetLevel(int level) { }
    public void SetAccountName(string accountName) { }
    public void SetGameServer(string gameServer) { }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { }
    public static void OnCompleted(string missionId) { }
    public static void OnFailed(string missionId, string cause) { }
}

public static class TDGAVirtualCurrency
{
    public static void OnReward(double amount, string reason) { }
}

public static class TDGAUtil
{
    public static Dictionary<string, object> GetDic()
    {
        return new Dictionary<string, object>();
    }

    public static string GetPlatformName()
    {
        return SDK.platformName;
    }

    public static void OnPurchase(string item, int number, double price) { }
    public static void OnRecordTalkingData(object data) { }
    public static void OnMiracleTalkingData() { }
}
