/*
 * Closes the ranking rule panel when its close button is clicked.
 */
using UIFramework;
using UnityEngine;

public class UIJJCRankingRuleLogic : UIBaseLogic<UIJJCRankingRulePanel>
{
    protected override void InitPanel()
    {
        //关闭按钮
        panel.OnClose = delegate (GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.JJCRankingRule);
        };
    }
}
