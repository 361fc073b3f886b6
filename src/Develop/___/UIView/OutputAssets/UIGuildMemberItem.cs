/*
 * One row of the guild member list. It shows the member's icon, name, level, position text and
 * honor. A manage button appears when the player's rank allows managing this member. An add-friend
 * button appears for players who are not already friends and are not the player. Holding the icon
 * shows the panel's tip view with the member's often-used cards. The parent must be a
 * UIGuildPanel, whose memberView and tipHeroView the handlers use.
 */
using UnityEngine;

public class UIGuildMemberItem : GridPartItem, IDispose
{
    internal UIGuildNetVo.UnionMeneberVo CurData;
    UITexture memberIcon;
    UILabel memberName;
    UILabel memberLV;
    UILabel memberzhiwu;
    UILabel memberGongxian;
    GameObject Btn_Management;
    GameObject Btn_AddFriend;
    public UIGuildMemberItem() { }

    public UIGuildMemberItem(UnityEngine.GameObject go,UIGuildPanel parent)
    {
        OnBindItemElements(go, parent);
    }
    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        memberIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "memberIcon");
        memberName = GameObjectUtil.FindChildComponent<UILabel>(go, "memberName");
        memberLV = GameObjectUtil.FindChildComponent<UILabel>(go, "memberLV");
        memberzhiwu = GameObjectUtil.FindChildComponent<UILabel>(go, "memberzhiwu");
        memberGongxian = GameObjectUtil.FindChildComponent<UILabel>(go, "memberGongxian");

        Btn_Management = GameObjectUtil.FindChild(go, "Btn_Management");
        Btn_AddFriend = GameObjectUtil.FindChild(go, "Btn_AddFriend");

        // The handlers below dereference this, so binding with any other panel type leaves it
        // null.
        UIGuildPanel guildPanel = parent as UIGuildPanel;

        MyEventListener.Get(Btn_Management).onClick = _ =>
        {
            // Hands this row to the shared member view, which opens the management popup over it.
            guildPanel.memberView.OnManagementMember = this;
        };

        MyEventListener.Get(Btn_AddFriend).onClick = _ =>
        {
            // The friend and self checks run again at click time instead of relying on the button
            // visibility set in UpdateItem.
            if (PureSingleton<UIFriendDataMgr>.instance.IsFriend(CurData.infoVo.playerId) || 
                CurData.infoVo.playerId == PlayerData.playerVo.guid)
            {
                return;
            }
            UIFriendRequest.SendRequest(CurData.infoVo.playerId);
        };
        // The tip view follows the press state: shown while the icon is held and hidden on
        // release.
        MyEventListener.Get(GameObjectUtil.FindChild(go, "memberIcon")).onPress = (_, status) =>
          {
              guildPanel.tipHeroView.go.SetActive(status);

              if (status)
              {
                  //目前仅显示
                guildPanel.tipHeroView.UpdateView(CurData.infoVo.oftenCardList);
              }
          };
    }
    public override void UpdateItem(object itemData)
    {
        UIGuildNetVo.UnionMeneberVo data = itemData as UIGuildNetVo.UnionMeneberVo;
        UpdateItem(data);
    }
    public void UpdateItem(UIGuildNetVo.UnionMeneberVo data)
    {
        // Stored for the click and press handlers, which read CurData when they fire.
        CurData = data;
        memberIcon.mainTexture = AssetMgr.LoadIcon(data.infoVo.icon);
        memberName.text = data.infoVo.name;
        memberLV.text = data.infoVo.level.ToString();
        memberzhiwu.text = UIGuildUtil.GetPosition(data.position);
        memberGongxian.text = data.honor.ToString();
        // A president manages every member except another president, and an elder manages only
        // plain members. For example, an elder viewing another elder gets no button.
        Btn_Management.SetActive((PureSingleton<UIGuildDataMgr>.instance.guildData.myPosition == GuildPosition.PRESIDENT && data.position != GuildPosition.PRESIDENT) || (PureSingleton<UIGuildDataMgr>.instance.guildData.myPosition == GuildPosition.ELDERS && data.position == GuildPosition.MEMENBER));
        // Hidden for existing friends and for the player's own row.
        Btn_AddFriend.SetActive(!PureSingleton<UIFriendDataMgr>.instance.IsFriend(CurData.infoVo.playerId) && !(CurData.infoVo.playerId == PlayerData.playerVo.guid));
    }

    public void Dispose()
    {
        // Drops the loaded icon texture so the row no longer holds it.
        if (memberIcon)
        {
            memberIcon.mainTexture = null;
        }
    }
}
