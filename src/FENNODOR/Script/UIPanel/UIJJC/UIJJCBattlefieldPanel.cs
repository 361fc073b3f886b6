/*
 * A secondary panel that lists battle records in a recycling LoopGrid of UIJJCBattlefieldItem
 * rows. On show it loads either the rank-arena records or the ordinary arena records, depending on
 * the rank data manager's mode flag. On hide it disposes the grid and unloads unused assets.
 * RefreshBtnState lets callers re-grey a row's share button by video id after a share.
 */
using UnityEngine;

public class UIJJCBattlefieldPanel : UIFramework.UIBasePanel
{
    public UIEventListener.VoidDelegate OnClose;

    LoopGrid<UIJJCBattlefieldItem> itemGrid;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        itemGrid = new LoopGrid<UIJJCBattlefieldItem>(GameObjectUtil.FindChildGO(transform, "BattlefieldPanel/Grid"), "UI_JJC/PART_Battlefield", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "BattlefieldPanel"), null);

        itemGrid.SetGridMessage(175, 225, 1);
    }

    protected override void AddDelegate()
    {
        // OnClose is read once, when AddDelegate runs, so the button calls whatever delegate was
        // assigned by then.
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = OnClose;
    }

    protected override void OnShowPanel()
    {
        if (PureSingleton<UIJJCRankDataMgr>.instance.isOnJJCRank)
        {
            itemGrid.ResetData(ListUtil.ToObjectList(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.records));
        }
        else
        {
            itemGrid.ResetData(ListUtil.ToObjectList(PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.records));
        }
    }

    protected override void OnHidePanel()
    {
        if (itemGrid != null)
        {
            itemGrid.Dispose();
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }

    public void RefreshBtnState(string videoID)
    {
        // Only rows currently held in the grid's item list are searched. If no row shows this
        // video, nothing happens.
        UIJJCBattlefieldItem item = itemGrid.itemList.Find((a) => a.videoId.CompareTo(videoID) == 0);
        if (item != null)
        {
            if (PureSingleton<UIJJCRankDataMgr>.instance.isOnJJCRank)
            {
                // In rank mode the flag comes from the matching rank record, because rank rows do
                // not keep their record. Ordinary rows read their stored record.
                item.RefreshBtnState(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.records.Find((a) => a.videoId.CompareTo(videoID) == 0).isShare);
            }
            else
            {
                item.RefreshBtnState();
            }
        }
    }
}
