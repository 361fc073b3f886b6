/*
 * Shows one list cell for an EquipCfg: its name, icon, owned count and a "Prompt" marker that
 * appears when the bag holds every needed material. Clicking the cell opens the MadeEquipment
 * panel with the config this cell last received. The grid passes data through UpdateItem.
 * RefreshData recounts without reloading the icon.
 */
using UnityEngine;
using UIFramework;
using Logic;

public class UINewEquipItem : GridPartItem, IDispose
{
    private UILabel EquipName;
    private UITexture EquipIcon;
    private UILabel HaveEquipNum;
    GameObject Prompt;
    EquipCfg data;

    public UINewEquipItem()
    {
    }
    public UINewEquipItem(GameObject go)
    {
        this.OnBindItemElements(go);
    }
    public override void OnBindItemElements(GameObject go, UIBasePanel parent = null, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        // Adds the grid index to the object name so each cell has its own name; it uses the index
        // value present at bind time.
        go.name = "Guide_Equip_MadeItem" + index;
        EquipName = go.transform.Find("NameBj/EquipName").GetComponent<UILabel>();
        EquipIcon = go.transform.Find("Equip/EquipIcon").GetComponent<UITexture>();
        HaveEquipNum = go.transform.Find("HaveEquipNum").GetComponent<UILabel>();
        Prompt = go.FindChild("Prompt");
        MyEventListener.Get(go).onClick = (GameObject g) =>
        {
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.MadeEquipment, new PanelData(data));
        };
    }

    public override void UpdateItem(object itemData)
    {
        var tempData = itemData as EquipCfg;
        UpdateData(tempData);
    }
    /// <summary>
    /// Stores the config first, because RefreshData and the click handler both read it.
    /// </summary>
    public void UpdateData(EquipCfg equip)
    {
        this.data = equip;
        this.EquipName.text = equip.name;
        this.EquipIcon.mainTexture = AssetMgr.LoadIcon(equip.icon);
        RefreshData();
    }

    public void RefreshData()
    {
        // Inactive cells are skipped and keep their old text until they are updated again.
        if (go.activeSelf)
        {
            this.HaveEquipNum.text = Language.text("ui_equip_haveNum", UIEquipDataMgr.instance.GetItemCount(this.data.id));
            CheckRedPoint();
        }
    }

    /// <summary>
    /// 设置制作是否有足够材料
    /// </summary>
    private void CheckRedPoint()
    {
        // Starts from true and clears on the first short material, so a recipe with no needed
        // items counts as enough. For example, needing 4 and owning 2 hides Prompt.
        var cfg = MadeEquipCfgHelper.instance.GetCfg(data.id);
        bool isMaterialEnough = true;
        int len = cfg.NeedItems.Count;
        for (int i = 0; i < len; i++)
        {
            ItemData needItem = cfg.NeedItems[i];
            //持有数量
            int haveCount = UIBagDataMgr.instance.GetItemNum(needItem.item);
            if (haveCount < needItem.num)
            {
                isMaterialEnough = false;
                break;
            }
        }
        this.Prompt.SetActive(isMaterialEnough);
    }
    public void Dispose()
    {
        if (EquipIcon)
            this.EquipIcon.mainTexture = null;
    }
}
