/*
 * Wires the guild smelting view: two smelt buttons and a reward claim, each sent as a request.
 * Refresh and smelt results come back through messages to UpdateView and OnSmelt.
 */
using UnityEngine;

public class UIGuildSmeltLogic : UIBaseLogic<UIGuildSmeltView>
{
    protected override void InitPanel()
    {
        panel.OnClose = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.GuildSmelt);
        };

        panel.OnBtn1 = delegate(GameObject g)
        {
            // Sends mode 0 with no client-side check, unlike the second button.
            UIGuildRequest.UseSmelte(0);
        };

        panel.OnBtn2 = delegate(GameObject g)
        {
            // With no current config there is no known diamond price, so nothing is sent.
            if (panel.sparCurCfg == null) return;
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, panel.sparCurCfg.needDiamond))
            {
                UIGuildRequest.UseSmelte(1);
            }
        };

        panel.OnGetReward = delegate (GameObject g)
        {
            // The reward is requested only when launch points reach needLaunch and isCoin is
            // false; for example, 80 points against 100 needed returns early.
            if (panel.sfdata.currFurnaceLaunchPoint < panel.smelteCfg.needLaunch) return;
            if (panel.sfdata.isCoin) return;
            UIGuildRequest.GetSmelteReward();
        };

        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Guild_Smelting_Refresh, panel.UpdateView);
            MessageCenter.AddMessage(EMessage.Guild_Smelting_Smelt, panel.OnSmelt);
        };
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Guild_Smelting_Refresh, panel.UpdateView);
            MessageCenter.RemoveMessage(EMessage.Guild_Smelting_Smelt, panel.OnSmelt);
        };
    }
}
