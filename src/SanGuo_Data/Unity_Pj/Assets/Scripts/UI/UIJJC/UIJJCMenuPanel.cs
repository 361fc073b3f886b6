/*
 * Shows the arena menu with two entries. The ranking entry raises the UIJJCRankDataMgr open flag
 * and requests rank arena info. The dan entry opens the JJC view only when unlocked. OnShowPanel
 * fills both entries from the data managers and works out the unlock state by comparing the
 * player's level with the module's minimum level; the dan click handler reads that stored result.
 */
using UnityEngine;
using UIFramework;

public class UIJJCMenuPanel : UIBasePanel
{
    //我的区服排名
    private UILabel MyRanking;
    //我的排行信息
    private UILabel RankNum;
    //段位赛是否开启
    private bool isOpenDan;
    //段位赛开启状态
    private GameObject DuanWeiOpen;
    //我的段位
    private UILabel MyDan;
    //我的积分
    private UILabel MyIntegral;
    //段位赛未解锁
    private GameObject DuanWeiLock;
    //段位赛解锁等级
    private UILabel LockLevel_DuanWei;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.First;
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        //引用页面中UI对象（UI）
        MyRanking = GameObjectUtil.FindChildComponent<UILabel>(transform, "PaimingJJC/Label");
        RankNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "PaimingJJC/Label (1)");

        DuanWeiOpen = GameObjectUtil.FindChildGO(transform, "DuanweiJJC/Open");
         MyDan = GameObjectUtil.FindChildComponent<UILabel>(transform, "DuanweiJJC/Open/Label");
         MyIntegral = GameObjectUtil.FindChildComponent<UILabel>(transform, "DuanweiJJC/Open/Label (1)");

        DuanWeiLock = GameObjectUtil.FindChildGO(transform, "DuanweiJJC/Closed");

         LockLevel_DuanWei = GameObjectUtil.FindChildComponent<UILabel>(transform, "DuanweiJJC/Closed/Label");

        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "PaimingJJC")).onClick =delegate (GameObject g)
        {
            PureSingleton<UIJJCRankDataMgr>.instance.isOpenJJCRank = true;
            UIJJCRankRequest.GetRankArenaInfo();
        };

        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "DuanweiJJC")).onClick = delegate (GameObject g)
        {
            // isOpenDan is set in OnShowPanel, so a click on the locked entry does nothing.
            if (isOpenDan)
            {
                MessageCenter.PostMessage(EMessage.Open_View,EPanelID.JJC);
            }
        };
    }

    protected override void OnShowPanel()
    {
        //更新页面显示数据（数据）
        MyDan.text = Language.text("ui_my_dan", PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.myDan);
        MyIntegral.text = Language.text("ui_my_score", PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.score);

        //获取自身排名
        MyRanking.text = Language.text("ui_my_rank", PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.myRank);
        RankNum.text = Language.text("ui_ranking_num", PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount);

        //开启状态
        ModuleOpenCfg openCfg = ModuleOpenCfgHelper.instance.GetCfg(ModuleType.UI_Main_PWJJC.ToString());
        int playerLevel = PlayerData.playerVo.level;
        // Example: with a minimum level of 20, level 19 shows the locked group and level 20 shows
        // the open one.
        isOpenDan = playerLevel >= openCfg.minLevel;
        DuanWeiOpen.SetActive(isOpenDan);
        DuanWeiLock.SetActive(!isOpenDan);
        // The lock label is filled even when unlocked; it just stays hidden along with
        // DuanWeiLock.
        LockLevel_DuanWei.text = Language.text("ui_main_openLv", openCfg.minLevel);
    }

    protected override void OnHidePanel()
    {
        base.OnHidePanel();
        // Frees assets left unreferenced once the panel is hidden.
        Resources.UnloadUnusedAssets();
    }
}
