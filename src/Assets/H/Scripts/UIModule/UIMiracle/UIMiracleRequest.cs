/// <summary>
/// Static senders for miracle commands over GameSocket. Every sender except UpdateInfo first shows
/// the waiting overlay, which UIMiracleReception hides when a reply arrives. KillBoss sends the
/// player's fight-or-escape choice as isKill.
/// </summary>
public class UIMiracleRequest
{
    public static void GetMiracleInfo()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.MIRACLE, (int)MiracleCmd.GET_MIRACLE_INFO);
    }

    public static void UpdateInfo()
    {
        GameSocket.SendMessage(ENetModule.MIRACLE, (int)MiracleCmd.UPDATE_INFO);
    }

    public static void SerchBoss()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.MIRACLE, (int)MiracleCmd.SERCH_BOSS);
    }

    public static void KillBoss(bool isKill)
    {
        UIWaiting.Show();
        var vo = new UIMiracleNetVo.KillBossCVo();
        vo.isKill = isKill;
        GameSocket.SendMessage(ENetModule.MIRACLE, (int)MiracleCmd.KILL_BOSS,vo);
    }

    public static void RemoveCD()
    {
        UIWaiting.Show();
        GameSocket.SendMessage(ENetModule.MIRACLE, (int)MiracleCmd.REMOVE_CD);
    }
}
