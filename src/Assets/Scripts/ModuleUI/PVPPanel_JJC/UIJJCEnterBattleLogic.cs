/*
 * Opens the enter-battle panel only once UIJJCDataMgr holds a battleInitVo; otherwise Show does
 * nothing.
 */
using UIFramework;

public class UIJJCEnterBattleLogic : UIBaseLogic<UIJJCEnterBattlePanel>
{
    public override void Show(EPanelID mPanelId, PanelData mData = null)
    {
        if (UIJJCDataMgr.instance.battleInitVo == null)
            return;
        base.Show(mPanelId, mData);
    }

    protected override void InitPanel()
    {
    }
}
