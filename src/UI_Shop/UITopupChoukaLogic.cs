/*
 * Wires the card-draw top-up panel's next button to the panel's ShowItem.
 */
using UnityEngine;

/// <summary>
/// 抽卡充值界面
/// </summary>
public class UITopupChoukaLogic : UIBaseLogic<UITopupChoukaPanel>
{
    protected override void InitPanel()
    {
        panel.OnNext = delegate(GameObject g)
        {
            panel.ShowItem();
        };
    }
}
