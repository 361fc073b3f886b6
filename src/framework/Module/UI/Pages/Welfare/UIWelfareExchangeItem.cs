/*
 * Draws one exchange row. UpdateItem takes an ExchangeVo, looks up its ExchangeCfg, shows the
 * source and target items, colors the source count red when the bag holds too few, shows used
 * against max, and grays the button when the limit is reached or items are short. The button
 * blocks at the limit with a dialog; otherwise it checks the items and, after confirmation, sends
 * Exchange with the config id.
 */
using UnityEngine;

public class UIWelfareExchangeItem : IDispose
{
    internal GameObject go;
    private UIWelfareNetVo.ExchangeVo curData;
    internal ExchangeCfg curCfg;

    private UIBagItem FromItem;
    private UIBagItem ToItem;
    private UILabel MissionNum;
    private GameObject GetBtn;

    public UIWelfareExchangeItem(GameObject go)
    {
        this.go = go;
        FromItem = new UIBagItem(GameObjectUtil.FindChild(go, "Item0"));
        ToItem = new UIBagItem(GameObjectUtil.FindChild(go, "Item1"));
        MissionNum = GameObjectUtil.FindChildComponent<UILabel>(go, "MissionNum");
        GetBtn = GameObjectUtil.FindChild(go, "GetBtn");

        // Reads curData and curCfg, so UpdateItem must have run before the first click.
        MyEventListener.Get(GetBtn).onClick = g => {
            if (curData.exchangeNum >= curCfg.maxExchangeNum) {
                UIDialog.Show("ui_welfare_Exchange_MaxChange");
                return;
            }
            if (UIBagUtil.CheckItemEnough(curCfg.sourceItemId, curCfg.sourceItemNum)) {
                UIDialog.ShowTwoBtn("ui_welfare_ExchangeTips", "ui_yes", "ui_no", () => {
                    UIWelfareRequest.Exchange(curCfg.id);
                }, null);
            }
        };
    }

    public void UpdateItem(UIWelfareNetVo.ExchangeVo data)
    {
        curData = data;
        curCfg = BaseCfgHelper<ExchangeCfgHelper, ExchangeCfg>.instance.GetCfg(data.exchangeId);
        FromItem.UpdateItem(curCfg.sourceItemId, curCfg.sourceItemNum);
        // Example: the exchange needs 10 and the bag holds 8, so the count turns red.
        FromItem.SetNumColor(PureSingleton<UIBagDataMgr>.instance.GetItemNum(curCfg.sourceItemId) >= curCfg.sourceItemNum ? Color.white : Color.red);
        ToItem.UpdateItem(curCfg.targetItemId, curCfg.targetItemNum);
        MissionNum.text = TextUtil.GetProgressText(data.exchangeNum, curCfg.maxExchangeNum);
        ResetGetBtn();
    }

    private void ResetGetBtn() {
        // Grayed when the limit is reached or the bag holds fewer source items than needed.
        if (curData.exchangeNum >= curCfg.maxExchangeNum || PureSingleton<UIBagDataMgr>.instance.GetItemNum(curCfg.sourceItemId) < curCfg.sourceItemNum) {
            ColorUtil.Gray(GetBtn, true);
        } else {
            ColorUtil.Colour(GetBtn);
        }
    }

    /// <summary>
    /// The label uses the passed count, but ResetGetBtn reads curData.exchangeNum. The two agree
    /// when curData is the ExchangeVo that UIWelfareDataMgr updates in place.
    /// </summary>
    public void RefreshData(int exchangeNum) {
        ResetGetBtn();
        MissionNum.text = TextUtil.GetProgressText(exchangeNum, curCfg.maxExchangeNum);
    }

    public void Dispose() {
        if (FromItem != null) {
            FromItem.Dispose();
        }
        if (ToItem != null) {
            ToItem.Dispose();
        }
    }
}
