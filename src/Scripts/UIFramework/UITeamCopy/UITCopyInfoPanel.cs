/*
 * Shows one team dungeon's details before the player creates or joins a room: title, coupon count,
 * monsters, level limit, entry cost and drop items. The caller passes a TeamCopyCfg through
 * InitData and sets OnClose, OnJoin and OnCreate. Element lookup runs once in OnBindPanelElements,
 * and OnShowPanel fills the elements from data on each show.
 */
using System;
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UITCopyInfoPanel : UIBasePanel
{

    /// <summary>
    /// These must be set before AddDelegate runs; it copies each delegate's current value into the
    /// listener, so later reassignment is not picked up.
    /// </summary>
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnJoin;
    public UIEventListener.VoidDelegate OnCreate;

    internal TeamCopyCfg data;

    UISprite TitleIcon;
    UILabel Title;
    UILabel EnterNum;
    UILabel Tips;
    UITrainingCampInstructionGuai MonsterView;
    UILabel LimitLevel;
    UILabel CostNum;
    /// <summary>
    /// One slot per child of each drop grid, built in OnBindPanelElements.
    /// </summary>
    List<UIBagItem> FixedDrop = new List<UIBagItem>();
    List<UIBagItem> RandomDrop = new List<UIBagItem>();
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }
    protected override void OnBindPanelElements()
    {
        TitleIcon = GameObjectUtil.FindChildComponent<UISprite>(transform, "Title");
        Title = GameObjectUtil.FindChildComponent<UILabel>(transform, "Title/Label");
        EnterNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Ruchangquan/NumLabel");
        Tips = GameObjectUtil.FindChildComponent<UILabel>(transform, "Ruchangquan/Label");
        MonsterView = new UITrainingCampInstructionGuai(GameObjectUtil.FindChildGO(transform, "Instruction_guai"));
        LimitLevel = GameObjectUtil.FindChildComponent<UILabel>(transform, "limitLV");
        CostNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "CostRuchangquan/NumLabel");

        Transform fixedDropGrid = transform.Find("Drop/FixedDropGrid");
        // Children are looked up by name from PART_Item0 upward, one per child; for example, 4
        // children give slots PART_Item0 to PART_Item3.
        for (int i = 0; i < fixedDropGrid.childCount; i++)
        {
            FixedDrop.Add(new UIBagItem(GameObjectUtil.FindChildGO(fixedDropGrid, "PART_Item" + i)));
        }
        Transform randomDropGrid = transform.Find("Drop/RandomDropGrid");
        for (int i = 0; i < randomDropGrid.childCount; i++)
        {
            RandomDrop.Add(new UIBagItem(GameObjectUtil.FindChildGO(randomDropGrid, "PART_Item" + i)));
        }
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Closed")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "CreateRoomBtn")).onClick = OnCreate;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "JoinRoomBtn")).onClick = OnJoin;
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        // The panel data is expected to be a TeamCopyCfg; the as cast gives null for any other
        // type.
        data = panelData.data as TeamCopyCfg;
    }

    protected override void OnShowPanel()
    {
        TitleIcon.spriteName = UITeamCopyUtil.GetTitleIcon(data.type);
        Title.text = data.FubenName;
        RefreshEnterNum();
        // The tip text is filled with the coupon refill time from WorldRule.
        Tips.text = Language.text("ui_teamCopy_time", WorldRule.addCoupon_time);
        MonsterView.UpdateView(data.AllMonster, data.capability);
        CostNum.text = data.costCoupon.ToString();
        LimitLevel.text = Language.text("ui_teamCopy_limitLv", data.openLv);
        // Slots past the reward count are hidden; for example, 5 slots and 3 rewards fill slots 0
        // to 2 and hide slots 3 and 4.
        for (int i = 0; i < FixedDrop.Count; i++)
        {
            if (i < data.Reward.Count)
            {
                FixedDrop[i].UpdateItem(data.Reward[i]);
            }
            else
            {
                FixedDrop[i].go.SetActive(false);
            }
        }
        // Random drops follow the same fill-or-hide rule, using the config's drop list.
        List<DropOutCfg> randomList = data.dropCfg;
        for (int i = 0; i < RandomDrop.Count; i++)
        {
            if (i < randomList.Count)
            {
                RandomDrop[i].UpdateItem(randomList[i]);
            }
            else
            {
                RandomDrop[i].go.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the bag's plain coupon count, unlike the room panel, which uses
    /// UITeamCopyUtil.GetEnterNum for progress text.
    /// </summary>
    internal void RefreshEnterNum()
    {
        EnterNum.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(UIBagConst.CouponCard).ToString();
    }
}
