/*
 * One entry in the activity dungeon list. The constructor finds the child widgets and wires the
 * click and long-press handlers once. UpdateItem rebinds the entry to a config row. The entry is
 * open when the current server weekday is in the config's openTime. An open entry shows its icon
 * and ticket cost, and a closed entry shows the weikaifang object instead. Clicking an open entry
 * with runs left asks for the difficulty panel, passing the config along. A long press posts
 * CopyActivity_ShowTips with the press state.
 */
using UnityEngine;

public class UICopyActivityItem {

    internal GameObject go;
    internal FubenTypeCfg data;
    UITexture ActIconTexture;
    UILabel TipsLabel;
    UILabel CopyNameLabel;
    UILabel OpenTime;
    GameObject weikaifang;
    GameObject Opening;
    GameObject NeedItem;
    UILabel CouponNum;

    public UICopyActivityItem(GameObject go)
    {
        this.go = go;
        // Opening is the icon object itself, so toggling it in UpdateItem also shows or hides the
        // tips label and the NeedItem children under it.
        Opening = GameObjectUtil.FindChild(go, "ActIconTexture");
        ActIconTexture = Opening.GetComponent<UITexture>();
        TipsLabel = GameObjectUtil.FindChildComponent<UILabel>(Opening, "TipsLabel");

        CopyNameLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "CopyNameLabel");
        OpenTime = GameObjectUtil.FindChildComponent<UILabel>(go, "OpenTime");
        weikaifang = GameObjectUtil.FindChild(go, "weikaifang");

        NeedItem = GameObjectUtil.FindChild(go, "ActIconTexture/NeedItem");
        CouponNum = GameObjectUtil.FindChildComponent<UILabel>(go, "ActIconTexture/NeedItem/Value");

        // The handler reads data when the click happens, so UpdateItem must run before any click.
        // A click on a closed day does nothing.
        MyEventListener.Get(go).onClick = delegate(GameObject g){
            if (data.openTime.Contains(TimerUtils.GetServerDayOfWeek()))
            {
                // bigType is 1-based, the same indexing the data manager uses for currRestCounts.
                if (PureSingleton<UICopyActivityDataMgr>.instance.info.currRestCounts[(int)data.bigType - 1] <= 0)
                {
                    UIDialog.Show("ui_copyActivity_countNotEnough");
                    return;
                }
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.ChooseDifficulty, new UIFramework.PanelData(data));
            }
        };
        // The bool is the press state, which the listener uses to show or hide the preview.
        MyEventListener.Get(go).AddDelayPress(delegate(GameObject g, bool b)
        {
            MessageCenter.PostMessage(EMessage.CopyActivity_ShowTips, data, b);
        }, 300);
    }

    public void UpdateItem(FubenTypeCfg cfg)
    {
        go.SetActive(true);
        data = cfg;
         ActIconTexture.mainTexture = AssetMgr.LoadTexture(cfg.Icon);
         TipsLabel.text = cfg.LimitTips;
        CopyNameLabel.text = cfg.FubenName;
        OpenTime.text = cfg.OpenTips;
        CouponNum.text = cfg.needTicket.ToString();

        bool isOpen = cfg.openTime.Contains( TimerUtils.GetServerDayOfWeek());
        weikaifang.SetActive(!isOpen);
        Opening.SetActive(isOpen);
        NeedItem.SetActive(isOpen);
    }
}
