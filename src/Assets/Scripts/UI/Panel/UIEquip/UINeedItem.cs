/*
 * Shows one required item as an icon plus an owned/needed count, with a red color tag when the bag
 * holds too few. Pressing and holding the slot opens the item details panel through MessageCenter,
 * and releasing it hides that panel. When the slot is built with isPiece, a click also opens the
 * piece-change panel with the item config and the required count. Presses do nothing until
 * UpdateData has set a non-null item, because _onPress returns early while Cfg is null.
 */
using UnityEngine;
using UIFramework;
using Logic;

public class UINeedItem : IDispose
{
    public GameObject go;
    internal UITexture ItemIcon;
    private UILabel Num;
    ItemData data;
    ItemCfg Cfg;
    bool isPiece;
    /// <summary>
    /// Created on the first press and reused after that; later presses only overwrite its config
    /// and screen position.
    /// </summary>
    UIBagItemDetailsData detailsData = null;
    /// <param name="isPiece">是否是分解材料，点击  不弹出详情界面  跳转到选择碎片界面</param>
    public UINeedItem(GameObject go, bool isPiece = false)
    {
        this.go = go;
        this.isPiece = isPiece;
        ItemIcon = go.transform.Find("ItemIcon").GetComponent<UITexture>();
        Num = go.transform.Find("Num/Label").GetComponent<UILabel>();

        // The press handler fires only after a 300 hold delay, so a short tap does not open the
        // details panel.
        MyEventListener.Get(go).AddDelayPress(_onPress, 300);

        if (isPiece)
            MyEventListener.Get(go).onClick = (g) =>
           {
               // Reads Cfg and data at click time, so it uses whatever the latest UpdateData set.
               MessageCenter.PostMessage(EMessage.Open_View, EPanelID.CardChangePiece, new PanelData(new UICardChangePieceData(Cfg, data.num)));
           };
    }
    private void _onPress(GameObject go, bool isPress)
    {
        if (Cfg == null)
            return;

        if (detailsData == null)
            detailsData = new UIBagItemDetailsData(Cfg, go.transform.UIPosition(), Vector2.zero);
        else
        {
            detailsData.ItemCfg = Cfg;
            detailsData.position = go.transform.UIPosition();
        }

        if (detailsData != null)
        {
            if (isPress)
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.ItemDetails, new PanelData(detailsData));
            else
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.ItemDetails);
        }
    }

    /// <summary>
    /// With null input the slot stays active, shows "0/0" and clears Cfg, so presses and the piece
    /// click have nothing to show. Otherwise the count comes from the bag. For example, owning 3 of
    /// 5 puts the red tag before the progress text, while owning 5 of 5 shows the plain text.
    /// </summary>
    public void UpdateData(ItemData data)
    {
        this.data = data;
        go.SetActive(true);
        if (data == null)
        {
            Cfg = null;
            ItemIcon.mainTexture = null;
            Num.text = "0/0";
        }
        else
        {
            ItemCfg cfg = ItemCfgHelper.instance.GetCfg(data.item);
            Cfg = ItemCfgHelper.instance.GetCfg(data.item);
            ItemIcon.mainTexture = AssetMgr.LoadIcon(cfg.icon);
            int count = UIBagDataMgr.instance.GetItemNum(data.item);
            string colorText = "[ff0000]";
            Num.text = count < data.num ? colorText + TextUtil.GetProgressText(count, data.num) : TextUtil.GetProgressText(count, data.num);
        }
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    public void RefreshData()
    {
        // Re-reads the owned count for the current item and writes it without the red tag; an
        // empty slot is left unchanged.
        if (data == null)
            return;
       Num.text =  TextUtil.GetProgressText(UIBagDataMgr.instance.GetItemNum(data.item), data.num);
    }

    /// <summary>
    /// Only drops the icon texture reference; the listeners and the cached details data stay in
    /// place.
    /// </summary>
    public void Dispose()
    {
        if (ItemIcon)
            ItemIcon.mainTexture = null;
    }
}
