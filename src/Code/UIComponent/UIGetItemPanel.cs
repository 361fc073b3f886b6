/*
 * Pops obtained-item rows up from the bottom of the screen, one per InitData call, each playing a
 * position and an alpha tween and spawning an effect when its fade ends. Rows come from a queue of
 * reusable UIGetRewardItem wrappers or are built from a prefab loaded on first need; hiding the
 * panel disposes queued rows and drops the cached prefab and effect so unused assets can be
 * unloaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UIFramework;
/// <summary>
/// 获取物品时从屏幕下方弹起
/// 根据传来的物品数据显示图标
/// </summary>

public class UIGetItemPanel : UIBasePanel
{
    GameObject PART_RewardItem;
    GameObject FX_huode;

    Queue<UIGetRewardItem> itemList = new Queue<UIGetRewardItem>();
    UIGetRewardItem GetItem()
    {
        if (itemList.Count > 0)
            return itemList.Dequeue();
        else
            return CreateItem();
    }

    UIGetRewardItem CreateItem()
    {
        if (PART_RewardItem == null)
            PART_RewardItem = AssetMgr.LoadUIPrefab("UI_Common/PART_RewardItem");
        GameObject go = GameObjectUtil.AddChild(gameObject, PART_RewardItem);
        UIGetRewardItem item = new UIGetRewardItem(go);
        // The effect is tied to the end of the alpha tween, so every play of this row spawns a
        // fresh FX_huode child.
        item.ta.AddOnFinished(CreateFX);
        return item;
    }
    internal void CreateFX()
    {
        if (FX_huode == null)
        {
            FX_huode = AssetMgr.LoadFx("FX_huode");
        }
        GameObjectUtil.AddChild2(gameObject, FX_huode);
    }

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIPanelBgMode.None;
        this.m_PanelProperty.panelType = UIPanelType.Secondary;
    }
    public override void InitData(PanelData panelData)
    {
        ItemData data = (ItemData)panelData.data;
        UIGetRewardItem item = GetItem();
        item.UpdateItem(data);
        // Tweens are reset before playing so a reused row animates from its start position and
        // alpha.
        item.tp.ResetToBeginning();
        item.ta.ResetToBeginning();
        item.tp.PlayForward();
        item.ta.PlayForward();
    }

    protected override void OnHidePanel()
    {
        // Clearing the cached prefabs before UnloadUnusedAssets lets them be released; they are
        // loaded again on next use.
        PART_RewardItem = null;
        FX_huode = null;
        if (itemList != null)
        {
            itemList.ForEach(item => item.Dispose());
        }
        base.OnHidePanel();
        Resources.UnloadUnusedAssets();
    }
}

// 控制物品弹出和渐变
public class UIGetRewardItem : IDispose
{
    UIBagItem part_item;

    internal TweenAlpha ta;
    internal TweenPosition tp;

    public UIGetRewardItem(GameObject go)
    {
        ta = go.GetComponent<TweenAlpha>();
        tp = go.GetComponent<TweenPosition>();
        part_item = new UIBagItem(GameObjectUtil.FindChild(go, "PART_Item"));
    }

    public void UpdateItem(ItemData data)
    {
        part_item.UpdateItem(data);
    }

    public void Dispose()
    {
        if (part_item != null)
        {
            part_item.Dispose();
        }
    }
}
