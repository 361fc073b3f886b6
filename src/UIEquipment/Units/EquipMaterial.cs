/*
 * Shows one crafting material: icon, name, required count and how many the bag holds. Pressing and
 * holding the slot opens an item-details view, and releasing it hides that view. UpdateData loads
 * the item configuration that the press tooltip and RefreshData use. So RefreshData updates the
 * stock count only after UpdateData has shown an item.
 */
using UnityEngine;

/// <summary>
/// 装备材料
/// </summary>
public class EquipMaterial : IDispose
{
    public GameObject go;

    private UITexture MaterialIcon;
    private UILabel NeedNum;
    private UILabel StockNum;
    private UILabel NewEquName;

    /// <summary>
    /// Set by UpdateData. It stays null until then, or after a null update leaves the previous
    /// value in place.
    /// </summary>
    private ItemCfg item;

    /// <summary>
    /// Tooltip data, created on the first press and reused afterwards so each press does not
    /// allocate a new one.
    /// </summary>
    UIBagItemDetailsData data;

    public EquipMaterial(GameObject go)
    {
        this.go = go;
        MaterialIcon = go.transform.Find("MaterialIcon").GetComponent<UITexture>();
        NeedNum = go.transform.Find("NeedNum").GetComponent<UILabel>();
        StockNum = go.transform.Find("StockNum").GetComponent<UILabel>();
        NewEquName = go.transform.Find("NewEquName").GetComponent<UILabel>();

        // The press callback fires only after the 300 delay, so quick taps do not open the
        // tooltip.
        MyEventListener.Get(go).AddDelayPress(ItemTips,300);
    }

    void ItemTips(GameObject go, bool isPress)
    {
        if (data == null)
        {
            // The (-80, 0) offset shifts the details view to the left of the slot's UI position.
            data = new UIBagItemDetailsData(item, go.transform.UIPosition(), new Vector2(-80, 0));
        }
        else
        {
            // Later presses refresh the item and position, because the slot may show a different
            // material or may have moved.
            data.ItemCfg = item;
            data.position = go.transform.UIPosition();
        }

        if (data != null)
        {
            if (isPress)
            {
                MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.ItemDetails, new UIFramework.PanelData(data));
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.ItemDetails);
            }
        }
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    public void UpdateData(ItemData data)
    {
        // A null entry blanks every label and the icon, so an unused slot shows nothing.
        if (data == null)
        {
            MaterialIcon.mainTexture = null;
            NeedNum.text = string.Empty;
            StockNum.text = string.Empty;
            NewEquName.text = string.Empty;
            return;
        }
        else
        {
            // The parameter data shadows the tooltip field here. This method only records the item
            // configuration for later tooltips and refreshes.
            item = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(data.item);
            MaterialIcon.mainTexture = AssetMgr.LoadIcon(item.icon);
            // Displays the required count with a leading x, for example 3 becomes x3.
            NeedNum.text = "x" + data.num;
            NewEquName.text = item.name;

            int haveNum = PureSingleton<UIBagDataMgr>.instance.GetItemNum(data.item);
            StockNum.text = Language.text("ui_equip_haveNum", haveNum);
        }
    }

    public void RefreshData()
    {
        // Skips the update until UpdateData has loaded an item, since there is no id to look up
        // before that.
        if (item != null)
        {
            int haveNum = PureSingleton<UIBagDataMgr>.instance.GetItemNum(item.id);
            StockNum.text = Language.text("ui_equip_haveNum", haveNum);
        }
    }

    public void Dispose()
    {
        // Clears the icon reference only when the texture component still exists.
        if (MaterialIcon)
        {
            MaterialIcon.mainTexture = null;
        }
    }
}
