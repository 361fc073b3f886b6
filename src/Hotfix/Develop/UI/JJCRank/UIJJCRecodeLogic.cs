/*
 * Pairs the record panel's handlers with the reward and timer-removal messages; the remove
 * delegate lists the same pairs so both handlers are detached together.
 */
using UIFramework;
using UnityEngine;

public class UIJJCRecodeLogic : UIBaseLogic<UIJJCRecodePanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = delegate()
        {
            //添加观察者
            MessageCenter.AddMessage(EMessage.JJC_Recode_Reward, panel.RefreshPaiZi);
            MessageCenter.AddMessage(EMessage.JJC_Recode_Time_Remove, panel.RemoveTimeChange);
        };

        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.JJC_Recode_Reward, panel.RefreshPaiZi);
            MessageCenter.RemoveMessage(EMessage.JJC_Recode_Time_Remove, panel.RemoveTimeChange);
        };
    }
}
