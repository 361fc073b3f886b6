/*
 * Renders one event-log row from either a guild event or an escort record. Each UIEventItemData
 * constructor sets one of the two and nulls the other, and UIEventItem.UpdateItem dispatches on
 * whichever is set; both paths format a notice configuration's text with the record's localized
 * parameters and show the record's time.
 */
using UnityEngine;
using UIFramework;

public class UIEventItemData
{
    public UIGuildNetVo.UnionEventVo guildEvent;
    public UIEscortNetVo.ConvoyRecordVo escortEvent;
    public UIEventItemData(UIGuildNetVo.UnionEventVo guildEvent)
    {
        this.guildEvent = guildEvent;
        escortEvent = null;
    }
    public UIEventItemData(UIEscortNetVo.ConvoyRecordVo escortEvent)
    {
        guildEvent = null;
        this.escortEvent = escortEvent;
    }
}

public class UIEventItem : GridPartItem, IDispose
{
    UILabel TimeLabel;
    UILabel Content;

    public override void OnBindItemElements(GameObject go,  UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        Content = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");
        TimeLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "TimeLabel");
    }

    public override void UpdateItem(object itemData)
    {
        var data = itemData as UIEventItemData;
        // A guild event wins if both are set; if neither is, the labels keep their old text.
        if(data.guildEvent!= null)
        {
            UpdateItem(data.guildEvent);
        }
        else if(data.escortEvent != null)
        {
            UpdateItem(data.escortEvent);
        }
    }

    public void UpdateItem(UIGuildNetVo.UnionEventVo guildEvent)
    {
        string con = Language.text(BaseCfgHelper<NoticeCfgHelper, NoticeCfg>.instance.GetCfg(guildEvent.noticeId).content, TextUtil.ParamToLocal(guildEvent._paramArr).ToArray());
        TimeLabel.text = guildEvent.time;
        Content.text = con;
    }
    public void UpdateItem(UIEscortNetVo.ConvoyRecordVo escortEvent)
    {
        NoticeCfg notice = BaseCfgHelper<NoticeCfgHelper, NoticeCfg>.instance.GetCfg(escortEvent.recordId);
        // An unknown record id is logged and the row keeps its previous text.
        if(notice == null)
        {
            OutLog.LogError("noticeID not config, id = " + escortEvent.recordId);
            return;
        }

        string con = Language.text(notice.content, TextUtil.ParamToLocal(escortEvent._paramArr).ToArray());
        TimeLabel.text = escortEvent._time;
        Content.text = con;
    }

    public void Dispose()
    {
    }

    
}
