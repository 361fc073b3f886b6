/*
 * One panel used both to create a guild and to edit an existing guild's settings. InitData chooses
 * the mode: no panel data means create, and anything else is read as the guild's current info.
 * Create mode clears the name, shows the creation cost, selects the first join option and the
 * first icon. Edit mode locks the name and loads the stored join setting and icon. The delegates
 * assigned before AddDelegate handle closing, opening the icon picker and submitting.
 */
using System.Collections.Generic;

public class UIGuildCreatePanel : UIFramework.UIBasePanel
{
    /// <summary>
    /// Set by InitData; true when the panel was opened without data, which means a new guild is
    /// being made.
    /// </summary>
    internal bool isCreate;
    UILabel Title;
    internal UIInput InputName;
    internal UISprite GuildIcon;
    public UIEventListener.VoidDelegate OnClose;
    public UIEventListener.VoidDelegate OnChangeIcon;
    public UIEventListener.VoidDelegate OnApply;

    /// <summary>
    /// Join-setting choices, one per child of Seting named select0 upward; the selected index is
    /// the guild's apply setting.
    /// </summary>
    internal UIGroup VerificationGroup;
    UILabel ButtonLab;
    UnityEngine.GameObject CostCoin;
    UILabel CostNum;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIFramework.UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        Title = GameObjectUtil.FindChildComponent<UILabel>(transform, "BJ/Sprite/Label");
        InputName = GameObjectUtil.FindChildComponent<UIInput>(transform, "InputName");
        GuildIcon = GameObjectUtil.FindChildComponent<UISprite>(transform, "GuildIcon");
        List<UnityEngine.GameObject> btns = new List<UnityEngine.GameObject>();
        var MidPart = transform.Find("Seting");
        var childCount = MidPart.childCount;
        for (int i = 0; i < childCount; i++)
        {
            btns.Add(GameObjectUtil.FindChildGO(MidPart, "select" + i));
        }
        VerificationGroup = new UIGroup(btns);
        ButtonLab = GameObjectUtil.FindChildComponent<UILabel>(transform, "ChuanGuildBtn/Label");

        CostCoin = GameObjectUtil.FindChildGO(transform, "CostCoin");
        CostNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "CostCoin/Label");
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        isCreate = panelData == null;

        // The coin cost is shown only when creating a guild.
        CostCoin.SetActive(isCreate);
        if (isCreate)
        {
            Title.text = Language.text("ui_guild_Create_Title");
            ButtonLab.text = Language.text("ui_guild_Create_button");
            InputName.value = string.Empty;
            InputName.enabled = true;
            VerificationGroup.Change(0);
            GuildIcon.spriteName = UIGuildUtil.AllIcons[0];
            CostNum.text = WorldRule.guild_Create_Cost.ToString();
            
        }
        else
        {
            var data = (UIGuildNetVo.GetUnionInfoSVo)panelData.data;
            Title.text  = Language.text("ui_guild_Change_Title");
            ButtonLab.text = Language.text("ui_guild_Change_button");
            InputName.value = data.unionName;
            // The guild name can't be changed in edit mode, so the input is disabled.
            InputName.enabled = false;
            // The stored apply setting is cast to an index, so its values have to line up with the
            // order of the select buttons.
            VerificationGroup.Change((int)data.applySet);
            GuildIcon.spriteName = data.unionIcon;
        }
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ClosedBtn")).onClick = OnClose;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "changeIconBtn")).onClick = OnChangeIcon;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "ChuanGuildBtn")).onClick = OnApply;
    }

   
}
