/*
 * Runs the equipment upgrade panel. It lets the player adjust a success percentage and then spend
 * diamonds to raise an equipment's level or star. Every input is ignored while panel.isPlaing is
 * set. Plus and minus repeat on a timer while held. Strengthen may first open StrengthenNote,
 * passing the stored Strengthen delegate to be run on confirm. Server results come back as
 * messages that trigger the panel's effect methods.
 */
using UnityEngine;

public class UIEquipUpgradeLogic : UIBaseLogic<UIEquipUpgradePanel>
{
    /// <summary>
    /// Stored as a field so the same action can run directly or be handed to the StrengthenNote
    /// panel and called later.
    /// </summary>
    private UIEventListener.VoidDelegate Strengthen;

    protected override void InitPanel()
    {
        panel.OnMax = delegate(GameObject g)
        {
            if (panel.isPlaing) return;
            // Jumps straight to the maximum, 100, as Percentage is read as a whole percent
            // elsewhere.
            panel.Percentage = 100;
        };
        panel.OnPlus = delegate(GameObject g, bool b)
        {
            if (panel.isPlaing) return;
            if (b)
            {
                // While pressed, Push repeats through the timer loop at an interval of 100.
                TimerBaseManager<TimerManager>.instance.DoLoop(100, Push);
            }
            else
            {
                // On release, Push runs once more before the loop is removed, so even a short tap
                // changes the value by one.
                Push();
                TimerBaseManager<TimerManager>.instance.RemoveHandler(Push);
            }
        };
        panel.OnReduce = delegate(GameObject g, bool b)
        {
            if (panel.isPlaing) return;
            if (b)
            {
                TimerBaseManager<TimerManager>.instance.DoLoop(100, Reduce);
            }
            else
            {
                Reduce();
                TimerBaseManager<TimerManager>.instance.RemoveHandler(Reduce);
            }
        };
        panel.OnClose = delegate(GameObject g)
        {
            if (panel.isPlaing) return;
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.EquipUpgrade);
        };
        Strengthen = delegate(GameObject g)
        {
            // The cost depends on the percentage the panel currently shows.
            int needDiamond = panel.GetNeedDiamond();
            if (UIBagUtil.CheckMoneyEnough(MoneyType.Diamonds, needDiamond))
            {
                // Converts the whole percent to a fraction for the request, for example 75 becomes
                // 0.75.
                UIEquipRequest.EquipUpLevel(panel.equip.uid, panel.Percentage * 0.01);
                // The purchase is only recorded when diamonds are actually spent.
                if (needDiamond > 0)
                {
                    TDGAUtil.OnPurchase("提升装备打造概率", 1, needDiamond);
                }
            }
        };
        panel.OnStrengthen = delegate(GameObject g)
        {
            if (panel.isPlaing) return;
            // A chance under 50 prompts for confirmation, unless the player has turned the prompt
            // off through StrengthenNote. For example, 40 opens the note and 50 sends at once.
            if (UIEquipUpgradePanel.WantTips && panel.Percentage < 50)
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.StrengthenNote, new UIFramework.PanelData(Strengthen));
            }
            else
            {
                Strengthen(g);
            }
        };
        panel.OnBreach = delegate(GameObject g)
        {
            if (panel.isPlaing) return;
            // Raising the star costs no diamond check here. The result arrives as
            // Equip_Evolve_Success or as a failure dialog.
            UIEquipRequest.EquipUpStar(panel.equip.uid);
        };
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage(EMessage.Equip_Evolve_Success, panel.CreateEvolveFX);
            MessageCenter.AddMessage(EMessage.Equip_Streng_Success, panel.CreateStrengSuccess);
            MessageCenter.AddMessage(EMessage.Equip_Streng_Fail, panel.CreateStrengFail);
        };

        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage(EMessage.Equip_Evolve_Success, panel.CreateEvolveFX);
            MessageCenter.RemoveMessage(EMessage.Equip_Streng_Success, panel.CreateStrengSuccess);
            MessageCenter.RemoveMessage(EMessage.Equip_Streng_Fail, panel.CreateStrengFail);
        };
    }

    void Push()
    {
        panel.Percentage++;
    }

    void Reduce()
    {
        panel.Percentage--;
    }
}
