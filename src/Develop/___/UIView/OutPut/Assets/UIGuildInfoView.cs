/*
 * Header view of the player's own guild. UpdateData reads UIGuildDataMgr.guildData and fills the
 * icon, name, id, member count, level and honor. Only elders and the president see the apply-list,
 * settings and level-up buttons. AddDelegate wires these buttons to UIGuildPanel handlers. The
 * level-up button is hidden at the last configured level and greyed while honor falls short.
 * SetApplyMark toggles the marker on the apply button.
 */
using UIFramework;
using UnityEngine;

public class UIGuildInfoView
{
    internal GameObject go;
    UISprite GuildIcon;
    UILabel GuildName;
    UILabel GuildID;
    UILabel GuildNum;
    UILabel GuildLV;
    UILabel Guildrongyao;

    GameObject ShenqingBtn;
    GameObject ApplyMark;
    GameObject SettingBtn;
    GameObject UplvBtn;

    public UIGuildInfoView(GameObject go)
    {
        this.go = go;
        GuildIcon = GameObjectUtil.FindChildComponent<UISprite>(go, "Icon/GuildIcon");
        GuildName = GameObjectUtil.FindChildComponent<UILabel>(go, "GuildName");
        GuildID = GameObjectUtil.FindChildComponent<UILabel>(go, "GuildID");
        GuildNum = GameObjectUtil.FindChildComponent<UILabel>(go, "GuildNum");
        GuildLV = GameObjectUtil.FindChildComponent<UILabel>(go, "GuildLV");
        Guildrongyao = GameObjectUtil.FindChildComponent<UILabel>(go, "Guildrongyao");

        ShenqingBtn = GameObjectUtil.FindChild(go, "shenqingBtn");
        ApplyMark = GameObjectUtil.FindChild(ShenqingBtn, "Mark");
        SettingBtn = GameObjectUtil.FindChild(go, "SettingBtn");
        UplvBtn = GameObjectUtil.FindChild(go, "UplvBtn");
    }
    public void UpdateData()
    {
        var vo = PureSingleton<UIGuildDataMgr>.instance.guildData;
        GuildIcon.spriteName = vo.unionIcon;
        GuildName.text = vo.unionName;
        GuildID.text = vo.unionId.ToString();
        GuildNum.text = UIGuildUtil.GetPeopleNum(vo.memenberNum, vo.unionLv);
        GuildLV.text = vo.unionLv.ToString();
        Guildrongyao.text = vo.honor.ToString();

        // Any other position hides all three management buttons, and the level checks below are
        // skipped.
        bool isShowAll = vo.myPosition == GuildPosition.ELDERS || vo.myPosition == GuildPosition.PRESIDENT;
        ShenqingBtn.SetActive(isShowAll);
        SettingBtn.SetActive(isShowAll);
        UplvBtn.SetActive(isShowAll);
        if (isShowAll)
        {
     
            // The last entry of all level configs is taken as the maximum guild level.
            UnionLevelCfg levelCfg = ListUtil.GetLast(BaseCfgHelper<UnionLevelCfgHelper, UnionLevelCfg>.instance.GetAllCfg());
            //ToMax
            if (vo.unionLv == levelCfg.id)
            {
                UplvBtn.SetActive(false);
            }
            else
            {
                // Below the maximum, the next level's config supplies the honor cost. For example,
                // a level 3 guild is compared with level 4's needHonor. A level above the last id
                // keeps the last config.
                if (vo.unionLv < levelCfg.id)
                    levelCfg = BaseCfgHelper<UnionLevelCfgHelper, UnionLevelCfg>.instance.GetCfg(vo.unionLv + 1);

                // Example: honor 500 against needHonor 800 greys the button. Honor 800 or more
                // restores its colour.
                if (vo.honor>= levelCfg.needHonor)
                {
                    ColorUtil.Colour(UplvBtn);
                }
                else
                {
                    ColorUtil.Gray(UplvBtn);
                }
            }
        }
    }
    public void AddDelegate(UIGuildPanel parent)
    {
        // Handlers are attached once, and UpdateData only toggles which buttons are visible.
        MyEventListener.Get(ShenqingBtn).onClick = parent.OnGetApplyList;

        MyEventListener.Get(SettingBtn).onClick = parent.OnGuildSetting;

        MyEventListener.Get(UplvBtn).onClick = parent.OnLevelUp;
    }

    public void SetApplyMark(bool status)
    {
        ApplyMark.SetActive(status);
    }
}
