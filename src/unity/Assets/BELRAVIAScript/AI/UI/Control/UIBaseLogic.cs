/*
 * Base for panel logic objects paired with a panel type T. Show first checks whether the game
 * module tied to the requested panel ID is open, and stops silently if it is not. Otherwise it
 * asks UIManager to show the panel, passing a callback. That callback stores the created panel and
 * then calls the subclass's InitPanel, where button and observer wiring is done. Hide, Destroy and
 * IsShow all work through the stored panel.
 */
using UIFramework;
using UnityEngine;

public abstract class UIBaseLogic<T> : ILogicBase where T : UIBasePanel, new()
{
    /// <summary>
    /// Stays null until UIManager calls back after the first successful Show. Before that, panel
    /// returns null and IsShow is false.
    /// </summary>
    private T _panel;
    
    public T panel
    {
        get
        {
            return _panel;
        }
    }

    #region abstract method

    /// <summary>
    /// Runs each time UIManager reports the panel through the callback, after panel has been
    /// assigned, so overrides can use panel safely.
    /// </summary>
    protected abstract void InitPanel();
    #endregion

    protected UIBaseLogic()
    {
    }

    #region virtual method



    /// <summary>
    /// Each gated panel ID is mapped to a module type. If the module-open config does not report
    /// OpenFlag.Open for that module, the method returns without showing anything or giving
    /// feedback. For example, with Arena not open, a request for EPanelID.JJC does nothing.
    /// Subclasses that override Show and call base.Show still pass through this gate.
    /// </summary>
    public virtual void Show(EPanelID mPanelId, PanelData mData = null)
    {
        switch (mPanelId)
        {
            // 卡牌图鉴
            case EPanelID.CardLibrary:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardLibrary) != OpenFlag.Open)
                    return;
                break;
            // 卡牌册
            case EPanelID.Card:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardMain_UpLevel) != OpenFlag.Open)
                    return;
                break;
            // 卡牌进化
            case EPanelID.CardEvolution:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.CardEvolution) != OpenFlag.Open)
                    return;
                break;
            // 设置
            case EPanelID.Setting:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Setting_Player) != OpenFlag.Open)
                    return;
                break;
            // 换头像
            case EPanelID.ChangeIcon:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Setting_ChangeHead) != OpenFlag.Open)
                    return;
                break;
            // 换名字
            case EPanelID.ChangeName:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Setting_ChangeName) != OpenFlag.Open)
                    return;
                break;
            // 副本
            case EPanelID.Copy:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Map_PlotLine) != OpenFlag.Open)
                    return;
                break;
            // 道馆挖矿 | 挖矿
            case EPanelID.Mining:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Mining_Main) != OpenFlag.Open)
                    return;
                break;
            // 挖矿 -- 项目
            case EPanelID.Mining_Project:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Mining_SweepMine) != OpenFlag.Open)
                    return;
                break;
            // 背包
            case EPanelID.Bag:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Bag) != OpenFlag.Open)
                    return;
                break;
            // 装备
            case EPanelID.Equip:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Equip_Main) != OpenFlag.Open)
                    return;
                break;
            // 强化 | 摩天轮
            case EPanelID.EquipBase:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Equip_LevelUp) != OpenFlag.Open)
                    return;
                break;
            // 制造
            case EPanelID.NewEquipBase:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Equip_MadeEquip) != OpenFlag.Open)
                    return;
                break;
            // 限时活动
            case EPanelID.TimeActivity:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Activity_TimeTreasure) != OpenFlag.Open)
                    return;
                break;
            // 秒杀抢购
            case EPanelID.DiscountActivity:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Activity_RandomGift) != OpenFlag.Open)
                    return;
                break;
            // 寻宝
            case EPanelID.Treasure:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Treasure) != OpenFlag.Open)
                    return;
                break;
            // 竞技场
            case EPanelID.JJC:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Arena) != OpenFlag.Open)
                    return;
                break;
            // 练兵场
            case EPanelID.TrainingCamp:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Training) != OpenFlag.Open)
                    return;
                break;
            // 工会加入
            case EPanelID.GuildJoin:
            // 工会
            case EPanelID.Guild:
                // GuildJoin has no check of its own. It falls through to this case, so both guild
                // panels are gated on the same module.
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Guild_Main) != OpenFlag.Open)
                    return;
                break;
            // 好友
            case EPanelID.Friend:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Friend) != OpenFlag.Open)
                    return;
                break;
            // 聊天
            case EPanelID.Chat:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Chat) != OpenFlag.Open)
                    return;
                break;
            // 福利 | 任务
            case EPanelID.Welfare:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Welfare) != OpenFlag.Open)
                    return;
                break;
            // 邮件
            case EPanelID.Mail:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.EMail) != OpenFlag.Open)
                    return;
                break;
            // 成就
            case EPanelID.Achievement:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Achievement) != OpenFlag.Open)
                    return;
                break;
            // 梦境竞技场排行
            case EPanelID.JJCRank:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Honor) != OpenFlag.Open)
                    return;
                break;
            // 图鉴 -- 怪物
            case EPanelID.Pokedex:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Pokedex) != OpenFlag.Open)
                    return;
                break;
            // 商店
            case EPanelID.Shop:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.Shop_Normal) != OpenFlag.Open)
                    return;
                break;
            // All three panel IDs share the single MiracleFight module check.
            case EPanelID.MiracleBattle:
            case EPanelID.MiracleRule:
            case EPanelID.MiracleFinded:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.MiracleFight) != OpenFlag.Open)
                    return;
                break;
            // 充值
            case EPanelID.Topup:
                if (BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>.instance.CheackOpenFlag(ModuleType.TopUp) != OpenFlag.Open)
                    return;
                break;
            // Panel IDs not listed above are shown without any module check.
            default:
                break;
        }
        // InitPanel here is the private one-argument overload, which UIManager calls with the
        // created panel.
        UIManager.Instance.ShowPanel<T>(mPanelId, mData, InitPanel);
    }


    void InitPanel(UIBasePanel mPanel)
    {
        // The cast assumes UIManager created the panel as a T. ShowPanel<T> is called with that
        // same T.
        this._panel = (T)mPanel;
        InitPanel();
    }

    /// <summary>
    /// Does nothing if the panel was never created or is already hidden.
    /// </summary>
    public virtual void Hide()
    {
        if (IsShow)
            panel.Hide();
    }

    /// <summary>
    /// Tests the panel through its implicit bool conversion, so a never-created panel is skipped.
    /// </summary>
    public virtual void Destroy()
    {
        if (panel)
        {
            panel.Destroy();
        }
    }
    #endregion

    /// <summary>
    /// True only when a panel exists and reports itself as shown.
    /// </summary>
    public bool IsShow { get { return _panel != null && _panel.IsShown; } }
}
