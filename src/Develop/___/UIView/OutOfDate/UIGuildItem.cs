/// <summary>
/// Grid cell for one guild in the join list. UpdateItem stores the UnionVO and fills the icon
/// sprite, the name, the level, and the member count text that UIGuildUtil builds from members and
/// level. The join button shows the ui_guild_Appli text when applySet is 0 and the ui_guild_joinNow
/// text otherwise. Its click sends ApplyGuild with the stored unionId in every case, so UpdateItem
/// must run before any click. Dispose has nothing to release.
/// </summary>
public class UIGuildItem : GridPartItem,IDispose
{
    UISprite GuildIcon;
    UILabel GuildName;
    UILabel GuildNum_1;
    UILabel InGuildText;
    UILabel GuildLv;

    internal UIGuildNetVo.UnionVO guildData;
    public UIGuildItem(){}

    public UIGuildItem(UnityEngine.GameObject go)
    {
        OnBindItemElements(go, null);
    }
    public override void OnBindItemElements(UnityEngine.GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        GuildIcon = GameObjectUtil.FindChildComponent<UISprite>(go,"GuildIcon");
        GuildName = GameObjectUtil.FindChildComponent<UILabel>(go, "GuildName");
        GuildNum_1 = GameObjectUtil.FindChildComponent<UILabel>(go, "GuildNum_1");
        InGuildText = GameObjectUtil.FindChildComponent<UILabel>(go, "InGuildBtn/Label");
        GuildLv = GameObjectUtil.FindChildComponent<UILabel>(go, "GuildLv");

        MyEventListener.Get(GameObjectUtil.FindChild(go, "InGuildBtn")).onClick = _ =>
        {
            UIGuildRequest.ApplyGuild(guildData.unionId);
        };
    }
    public override void UpdateItem(object itemData)
    {
        UIGuildNetVo.UnionVO data = itemData as UIGuildNetVo.UnionVO;
        UpdateItem(data);
    }
    public void UpdateItem(UIGuildNetVo.UnionVO data)
    {
        guildData = data;
        GuildIcon.spriteName = data.unionIcon;
        GuildName.text = data.unionName;
        GuildNum_1.text = UIGuildUtil.GetPeopleNum(data.memenbers, data.unionLv);

        if (data.applySet == 0)
        {
            InGuildText.text = Language.text("ui_guild_Appli");

        }
        else
        {
            InGuildText.text = Language.text("ui_guild_joinNow");
        }

        GuildLv.text = data.unionLv.ToString();
    }
    public void Dispose()
    {

    }
}
