/*
 * Dispatches replies from the activity dungeon module by command. Info replies go to SetInfo and,
 * during startup loading, also to GameInitRequest.Reception. A successful battle reply starts a
 * CopyActivity battle with the picked card ids. Buy and pass replies update the counts. A failed
 * battle or buy reply shows a result tip and stops.
 */
using UnityEngine;


public class UICopyActivityReception : NetBaseReception<UICopyActivityReception>, INetReception
{

    public void ProcessNetMessage(int mCmd, string json, string clientJson)
    {
        CopyActivityCmd cmd = (CopyActivityCmd)mCmd;
        // The waiting overlay is hidden only outside the two startup phases and only for commands
        // below the login range.
        if (!GameInitRequest.isInitRequest && !GameInitRequest.isGettingData && mCmd < (int)BaseCmd.ECmdLoginRegStart)
        {
            UIWaiting.Hide();
        }
        switch (cmd)
        {
            case CopyActivityCmd.ACTIVITY_FUBEN_INFO:
                var result = Util.ToObject<CopyActivityNetVo.ActivityFubenInfoSVo>(json);
                PureSingleton<UICopyActivityDataMgr>.instance.SetInfo(result);
                // SetInfo has already run, so the panel open request is made on the startup path
                // as well.
                if (GameInitRequest.isInitRequest)
                {
                    GameInitRequest.Reception();
                }
                break;
            case CopyActivityCmd.BATTLE_FUBEN:
                var data1 = Util.ToObject<CommonResult>(json);
                if (data1.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(data1.result);
                    return;
                }
                // Uses the card ids held at the time of the reply, not at the time of the request.
                HBattleRequest.EnterBattleScene(battle.EBattleType.CopyActivity, PureSingleton<UICopyActivityDataMgr>.instance.CardIdList);
                break;
            case CopyActivityCmd.BUY_FUBEN_COUNTS:
                var data2 = Util.ToObject<CopyActivityNetVo.BuyActivityFubenSVo>(json);
                if (data2.result != EResultCode.scucess)
                {
                    NetResultCode.TipResult(data2.result);
                    return;
                }
                PureSingleton<UICopyActivityDataMgr>.instance.OnBuyFuben(data2);
                break;
            // Pass pushes carry no result code and are applied directly.
            case CopyActivityCmd.PUSH_PASS_FUBEN:
                var data3 = Util.ToObject<CopyActivityNetVo.PushPassFubenSVo>(json);
                PureSingleton<UICopyActivityDataMgr>.instance.OnPass(data3);
                break;
        }
    }

}
