
/// <summary>
/// Shows the guild's three buildings (temple, world tree and smelting) with their levels, and lets
/// managers upgrade them. UIGuildBuildBaseView has no fields and does nothing. UIGuildBuildPanel
/// shows the guild's honour and, on each show, calls UpdateItem on one UIGuildBuildPart per
/// building. Each part reads that building's level from the guild data, loads the matching config
/// and the config for the next level, and decides whether an upgrade is still possible. Clicking a
/// building checks that its module is open and requests its info. Clicking the upgrade button
/// checks honour and then asks for confirmation before sending the upgrade request.
/// </summary>
public class UIGuildBuildBaseView
{
    public UIGuildBuildBaseView()
    {

    }
}

/// <summary>
/// Panel for the guild buildings, holding the honour label and one part per building.
/// </summary>
public class UIGuildBuildPanel : UIFramework.UIBasePanel
{
    UILabel rongyao;


    UIGuildBuildPart Temple;
    UIGuildBuildPart worldTree;
    UIGuildBuildPart Smelting;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.IndistinctBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.First;
    }

    protected override void OnBindPanelElements()
    {
        rongyao = GameObjectUtil.FindChildComponent<UILabel>(transform, "rongyao");
        Temple = new UIGuildBuildPart(GameObjectUtil.FindChildGO(transform, "Grid/Temple"), UIGuildBuildPartType.Temple);
        worldTree = new UIGuildBuildPart(GameObjectUtil.FindChildGO(transform, "Grid/worldTree"), UIGuildBuildPartType.worldTree);
        Smelting = new UIGuildBuildPart(GameObjectUtil.FindChildGO(transform, "Grid/Smelting"), UIGuildBuildPartType.Smelting);
    }

    protected override void OnShowPanel()
    {
        RefreshAll();
    }

    /// <summary>
    /// Also called from outside the panel, so the honour label and all three parts can be redrawn
    /// after an upgrade without reopening the panel.
    /// </summary>
    internal void RefreshAll()
    {
        rongyao.text = PureSingleton<UIGuildDataMgr>.instance.guildData.honor.ToString();
        Temple.UpdateItem();
        worldTree.UpdateItem();
        Smelting.UpdateItem();
    }
}

public class UIGuildBuildPart
{
    UILabel level;
    UISprite Icon;
    UILabel upLvTips;
    UnityEngine.GameObject LvupBtn;

    /// <summary>
    /// Fixed at construction; selects the config table, the module check and the upgrade request.
    /// </summary>
    UIGuildBuildPartType type;

    /// <summary>
    /// Config for the building's current level; level numbers are used as config ids.
    /// </summary>
    GuildBuildBaseCfg buildPart;
    /// <summary>
    /// Config for the next level; it stays null until a non-final level has been loaded.
    /// </summary>
    GuildBuildBaseCfg nextLevel;

    public UIGuildBuildPart(UnityEngine.GameObject go, UIGuildBuildPartType type)
    {
        level = GameObjectUtil.FindChildComponent<UILabel>(go, "Lvdi/Label");
        Icon = GameObjectUtil.FindChildComponent<UISprite>(go, "Icon");
        upLvTips = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");
        LvupBtn = GameObjectUtil.FindChild(go, "LvupBtn");
        this.type = type;

        // Any type not listed falls into the temple branch, because the default label shares its
        // case.
        MyEventListener.Get(go).onClick = g =>
        {
            switch (type)
            {
                case UIGuildBuildPartType.Temple:
                default:
                    if (UIGuildUtil.CheckModuleOpen(GuildModule.Temple,true))
                    {
                        UIGuildRequest.GetTempleInfo();
                    }
                    break;
                case UIGuildBuildPartType.worldTree:
                    if (UIGuildUtil.CheckModuleOpen(GuildModule.WorldTree, true))
                    {
                        UIGuildRequest.GetWorTreeInfo();
                    }
                    break;
                case UIGuildBuildPartType.Smelting:
                    if (UIGuildUtil.CheckModuleOpen(GuildModule.Smelt, true))
                    {
                        UIGuildRequest.GetSmelteInfo();
                    }
                    break;
            }
        };

        MyEventListener.Get(LvupBtn).onClick = g =>
        {
            // Honour is checked again on click, so an upgrade button that is shown grayed still
            // explains the shortage instead of sending a request.
            if (nextLevel == null) return;
            //得判断荣耀够不够
            if (nextLevel.needHonor > PureSingleton<UIGuildDataMgr>.instance.guildData.honor)
            {
                UIDialog.Show("ui_guild_honorNotEnough");
                return;
            }
            //显示二次确认
            switch (type)
            {
                case UIGuildBuildPartType.Temple:
                    UIDialog.ShowTwoBtn(Language.text("ui_guild_temple_upLevelTips", nextLevel.needHonor), UIGuildRequest.TempleUpLevel);
                    break;
                case UIGuildBuildPartType.worldTree:
                    UIDialog.ShowTwoBtn(Language.text("ui_guild_worldTree_upLevelTips", nextLevel.needHonor), UIGuildRequest.WorldTreeUpLevel);
                    break;
                case UIGuildBuildPartType.Smelting:
                    UIDialog.ShowTwoBtn(Language.text("ui_guild_smelte_upLevelTips", nextLevel.needHonor), UIGuildRequest.SmeleteUpLevel);
                    break;
                default:
                    break;
            }
        };
    }

    /// <summary>
    /// Redraws one building from the current guild data and sets buildPart and nextLevel, which the
    /// upgrade click handler later relies on.
    /// </summary>
    public void UpdateItem()
    {
        var data = PureSingleton<UIGuildDataMgr>.instance.guildData;
        var isLast = false;
        bool isOpen = true;
        switch (type)
        {
            case UIGuildBuildPartType.Temple:
                var Alllvs = BaseCfgHelper<UnionTempleCfgHelper, UnionTempleCfg>.instance.GetAllCfg();
                // The last config entry is taken as the top level; when the building's level
                // equals its id, no next level is loaded.
                var lastLv = ListUtil.GetLast(Alllvs);
                isOpen = UIGuildUtil.CheckModuleOpen(GuildModule.Temple,false);
                if (lastLv.id == data.templeLevel)
                {
                    buildPart = lastLv;
                    isLast = true;
                }
                else
                {
                    // Current and next configs are looked up by the level number and the level
                    // number plus one.
                    buildPart = BaseCfgHelper<UnionTempleCfgHelper, UnionTempleCfg>.instance.GetCfg(data.templeLevel);
                    nextLevel = BaseCfgHelper<UnionTempleCfgHelper, UnionTempleCfg>.instance.GetCfg(data.templeLevel + 1);
                }
                break;
            case UIGuildBuildPartType.worldTree:
                var Alllvs1 = BaseCfgHelper<UnionTreeCfgHelper, UnionTreeCfg>.instance.GetAllCfg();
                var lastLv1 = ListUtil.GetLast(Alllvs1);
                isOpen = UIGuildUtil.CheckModuleOpen(GuildModule.WorldTree, false);
                if (lastLv1.id == data.treeLevel)
                {
                    buildPart = lastLv1;
                    isLast = true;
                }
                else
                {
                    buildPart = BaseCfgHelper<UnionTreeCfgHelper, UnionTreeCfg>.instance.GetCfg(data.treeLevel);
                    nextLevel = BaseCfgHelper<UnionTreeCfgHelper, UnionTreeCfg>.instance.GetCfg(data.treeLevel + 1);
                }
                break;
            case UIGuildBuildPartType.Smelting:
                var Alllvs2 = BaseCfgHelper<UnionSmelteCfgHelper, UnionSmelteCfg>.instance.GetAllCfg();
                var lastLv2 = ListUtil.GetLast(Alllvs2);
                isOpen = UIGuildUtil.CheckModuleOpen(GuildModule.Smelt , false);
                if (lastLv2.id == data.smelteLevel)
                {
                    buildPart = lastLv2;
                    isLast = true;
                }
                else
                {
                    buildPart = BaseCfgHelper<UnionSmelteCfgHelper, UnionSmelteCfg>.instance.GetCfg(data.smelteLevel);
                    nextLevel = BaseCfgHelper<UnionSmelteCfgHelper, UnionSmelteCfg>.instance.GetCfg(data.smelteLevel + 1);
                }
                break;
            default:
                break;
        }

        // An upgrade is also blocked when the next level needs a higher union level; for example
        // temple level 3 with a next level needing union level 4, in a level 3 guild, hides the
        // button.
        if (!isLast)
        {
            isLast = nextLevel.unionLevel > data.unionLv;
        }

        // A building whose module is not open shows the not-open text in place of its level.
        level.text = isOpen? UIGuildUtil.GetBuildLv(buildPart.id) : Language.text("ui_welfare_NotOpen");
        Icon.spriteName = buildPart.icon;
        // The cost tip and upgrade button appear only for managers, and only when an upgrade is
        // still possible.
        upLvTips.gameObject.SetActive(!isLast && UIGuildUtil.IsManager());
        LvupBtn.SetActive(!isLast && UIGuildUtil.IsManager());
        if (nextLevel != null)
        {
            upLvTips.text = Language.text("ui_guild_build_upLvTips", nextLevel.needHonor);
        }
        // The button is grayed when honour falls short, for example a cost of 500 against 300
        // honour, but it can still be clicked.
        if (!isLast && UIGuildUtil.IsManager() && nextLevel != null)
        {
            if (nextLevel.needHonor > PureSingleton<UIGuildDataMgr>.instance.guildData.honor)
            {
                ColorUtil.Gray(LvupBtn);
            }
            else
            {
                ColorUtil.Colour(LvupBtn);
            }
        }
    }

}
