/*
 * Wires the miracle battle panel's buttons. Close only shows a tip, while rule and preset open
 * other views. Search checks the team size before asking the server for a boss. Waiting offers to
 * pay diamonds to clear the cooldown. The observer hooks make the panel redraw on each
 * MiracleInfo_Refresh.
 */
using battle;
using UIFramework;
using UnityEngine;

public class UIMiracleBattleLogic : UIBaseLogic<UIMiracleBattlePanel>
{
    protected override void InitPanel()
    {
        panel.OnClose = delegate (GameObject g)
        {
            UIDialog.JustShowText("ui_qiji_closeTips");
        };
        panel.OnRule = delegate (GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.MiracleRule);
        };
        panel.OnSearch = delegate (GameObject g)
        {
            PureSingleton<UIPresetTeamMgr>.instance.battleType = EBattleType.Miracle;
            int max = PureSingleton<UIPresetTeamMgr>.instance.GetMaxNum();
            int min = PlayerData.playerVo.GetBattleGroup().Count;
            // A search needs between one and max heroes in the battle group. For example, with a
            // max of 5, an empty group or a group of 6 shows the tip instead.
            if (min < 1 || min > max)
            {
                UIDialog.JustShowText(Language.text("battle_into_num", max));
                return;
            }
            UIMiracleRequest.SerchBoss();
        };
        panel.OnWaitting = delegate (GameObject g)
        {
            UIDialog.ShowTwoBtn(Language.text("ui_qiji_waitTimeTips", WorldRule.miracle_remove_cd_cost), delegate ()
            {
                // The cooldown removal request is sent only if the player has enough diamonds.
                if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, WorldRule.miracle_remove_cd_cost))
                    UIMiracleRequest.RemoveCD();
            }, null);
        };
        panel.OnPreset = delegate (GameObject g)
        {
            PureSingleton<UIPresetTeamMgr>.instance.battleType = EBattleType.Miracle;
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.PresetTeam);
        };
        panel.AddObserver = delegate ()
        {
            MessageCenter.AddMessage(EMessage.MiracleInfo_Refresh, panel.UpdateView);
        };
        panel.RemoveObserver = delegate ()
        {
            MessageCenter.RemoveMessage(EMessage.MiracleInfo_Refresh, panel.UpdateView);
        };
    }
}
