/*
 * Grid cell for one guild piece request. It shows the requester's name, the progress text and the
 * requested item's icon, and it is greyed once the request is full. A click opens the player's own
 * request panel or the give panel, depending on whose request it is.
 */
using UnityEngine;

public class UIGuildHeroPieceItem : GridPartItem, IDispose
{
    UITexture Texture;
    UILabel PieceNum;
    UILabel PlayerName;
    UIGuildNetVo.RequestGiveVo curData;
    public UIGuildHeroPieceItem() { }

    public UIGuildHeroPieceItem(GameObject go)
    {
        // Binds directly from an object with no parent panel, for use outside a LoopGrid.
        OnBindItemElements(go, null);
    }
    public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        Texture = GameObjectUtil.FindChildComponent<UITexture>(go, "Texture");
        PieceNum = GameObjectUtil.FindChildComponent<UILabel>(go, "PieceNum");
        PlayerName = GameObjectUtil.FindChildComponent<UILabel>(go, "PlayerName");

        MyEventListener.Get(go).onClick = _=>
        {
            // Clicking the player's own request opens the GuildPieceWant panel. A click on someone
            // else's request leads toward the give panel.
            if (curData.requestPlayerId == PlayerData.playerVo.guid)
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildPieceWant);
            }
            else
            {
                // A full request, for example currNum 5 of requestNum 5, only shows a dialog and
                // opens nothing.
                if (curData.currNum >= curData.requestNum)
                {
                    UIDialog.Show("ui_guild_maxCantGive");
                    return;
                }
                // The stored request travels as PanelData, and UIGuildGivePiecePanel.InitData
                // reads it back as a RequestGiveVo.
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.GuildPieceGive, new UIFramework.PanelData(curData));

            }
        };
    }
    public override void UpdateItem(object itemData)
    {
        UIGuildNetVo.RequestGiveVo giveVo = itemData as UIGuildNetVo.RequestGiveVo;

        UpdateItem(giveVo);
    }
    public void UpdateItem(UIGuildNetVo.RequestGiveVo data)
    {
        curData = data;

        PlayerName.text = data.playerName;
        PieceNum.text = UIGuildUtil.GetPieceJindu(data.currNum, data.requestNum);

        Texture.mainTexture = AssetMgr.LoadIcon(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetTextureName( data.requestItem));

        // This uses the same fullness test as the click handler, so a greyed cell is one that
        // others can no longer give to.
        if (data.currNum >= data.requestNum)
        {
            ColorUtil.Gray(go);
        }
        else
        {
            ColorUtil.Colour(go);
        }
    }

    public void Dispose()
    {
        // Drops the reference to the loaded icon texture so the cell no longer holds that asset.
        if (Texture)
        {
            Texture.mainTexture = null;
        }
    }
}
