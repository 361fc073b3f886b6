/*
 * Builds chat expression buttons from a shared prefab and binds each to an expression
 * configuration. For chat-type expressions a click sends the expression on the chat panel's
 * current channel after checking guild membership, a selected private target and the send rate,
 * then closes the expression view.
 */
using UnityEngine;
using UIFramework;

public class UIExpressionItem
{
    internal ExpressionCfg expressionCfg;
    internal GameObject go;
    private UIChatPanel chatPanel;

    private UISprite ChatIcon;
    private UILabel ChatLabel;

    public UIExpressionItem(GameObject go)
    {
        this.go = go;
        ChatIcon = go.transform.Find("ChatIcon").GetComponent<UISprite>();
        ChatLabel = go.transform.Find("Di2/Label").GetComponent<UILabel>();
    }

    public void UpdateChatType(ExpressionCfg cfg, UIChatPanel chatPanel)
    {
        this.chatPanel = chatPanel;
        UpdateItem(cfg);
    }

    public void UpdateItem(ExpressionCfg cfg)
    {
        expressionCfg = cfg;
        ChatIcon.spriteName = expressionCfg.icon;
        ChatLabel.text = expressionCfg.ChatLabel;
        if (cfg.chatType == ExpressionType.Chat)
        {
            // The handler reads chatPanel at click time, so UpdateChatType must have set it before
            // the first click.
            MyEventListener.Get(go).onClick = (g) =>
               {
                   if (chatPanel.nowChanne == ChannelType.Union && PlayerData.playerVo.unionId == 0)
                   {
                       UIDialog.Show("ui_chat_UnhaveGuild");
                       return;
                   }
                   if (chatPanel.nowChanne == ChannelType.Private && chatPanel.OnSelectItem == null)
                   {
                       UIDialog.Show("ui_chat_NotSelectFriend");
                       return;
                   };
                    // CheckSend is given the server time, and a false result drops the click
                    // without any dialog.
                    if (!UIChatUtil.CheckSend(TimerUtils.GetServerTime()))
                    {
                        return;
                    }
                    // Private sends use the selected friend's name; other channels pass an empty
                    // string.
                    UIChatRequest.SendExpression(chatPanel.nowChanne, cfg.id, (chatPanel.OnSelectItem == null ? string.Empty : chatPanel.OnSelectItem.FriendName));
                   chatPanel.ExpressionView.SetActive(false);
               };
        }
    }
}

public class UIExpressionItemUtil : MonoBehaviour
{
    static GameObject ItemPrefab;

    public static UIExpressionItem CreateExpressionItem(GameObject parent)
    {
        // A null parent gives null; the prefab is loaded once and shared by all callers.
        if (parent == null)
            return null;
        if (ItemPrefab == null)
        {
            ItemPrefab = AssetMgr.LoadUIPrefab("UI_Battle/Fiexd/PART_Chat");
        }
        GameObject go = GameObjectUtil.AddChild(parent, ItemPrefab);
        go.transform.localScale = Vector3.one;
        return new UIExpressionItem(go);
    }
}
