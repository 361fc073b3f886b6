/*
 * Shows the star-up (breach) section of the upgrade panel. It shows what the next star adds,
 * either a stat or a buff description, beside the current equipment and a preview with one more
 * star. The breach button is wired to the parent panel's OnBreach handler. CreateFX puts the
 * star-up effect on the preview item.
 */
using UnityEngine;

/// <summary>
/// 装备升阶界面
/// </summary>
public class UIBreachView : IDispose
{
    public GameObject go;
    private UIEquipUpgradePanel parentPanel;

    private UIAttributeItem AddAttribute;
    private UILabel BuffDesc;

    private UIEquipItem nowEquipItem;
    internal UIEquipItem AfterEquipItem;

    private GameObject FX_JN_shengji;

    /// <summary>
    /// AddDelegate must be called separately to wire the breach button.
    /// </summary>
    public UIBreachView(GameObject go, UIEquipUpgradePanel parent)
    {
        this.go = go;
        parentPanel = parent;
        AddAttribute = new UIAttributeItem(go.FindChild("AddPanel/Grid/PART_EquipAttribute"));
        BuffDesc = go.FindChildComponent<UILabel>("AddPanel/Grid/BuffDesc");

        nowEquipItem = new UIEquipItem(go.FindChild("2EquilGrid/PART_Equip0"));
        AfterEquipItem = new UIEquipItem(go.FindChild("2EquilGrid/PART_Equip1"));
    }

    public void AddDelegate()
    {
        // Uses the parent's OnBreach, which the upgrade logic sets to send the star-up request.
        MyEventListener.Get(go.FindChild("BreachBtn")).onClick = parentPanel.OnBreach;
    }

    public void UpdateData(Equipment equip)
    {
        go.SetActive(true);
        // The star-up configuration gives either an attribute or a buff, and only the matching
        // widget is shown.
        if (equip.UpstarCfg.atrId != EEquipAttribute.None)
        {
            BuffDesc.gameObject.SetActive(false);
            AddAttribute.go.SetActive(true);
            // lv_p is left at its default, so when that is zero the row's bonus label stays
            // hidden.
            AddAttribute.UpdateData(new AttributeValue { AttributeID = equip.UpstarCfg.atrId, value = equip.UpstarCfg.attrNum });
        }
        else
        {
            AddAttribute.go.SetActive(false);
            BuffDesc.gameObject.SetActive(true);
            BuffDesc.text = BaseCfgHelper<BuffCfgHelper, BuffCfg>.instance.GetCfg(equip.UpstarCfg.buffId).description;
        }

        nowEquipItem.UpdateData(equip);
        // The preview is a clone with star raised by one, for example 2 stars previews as 3.
        Equipment after = (Equipment)equip.Clone();
        after.star += 1;
        AfterEquipItem.UpdateData(after);
    }

    public void HideView()
    {
        go.SetActive(false);
    }

    public void CreateFX()
    {
        // The effect is loaded once and kept for later calls.
        if (FX_JN_shengji == null)
        {
            FX_JN_shengji = AssetMgr.LoadFx("FX_JN_shengji");
        }

        // Attaches the effect to the preview item, so the animation plays where the new star
        // shows.
        GameObjectUtil.AddChild(AfterEquipItem.go, FX_JN_shengji);
    }

    public void Dispose()
    {
        if (nowEquipItem != null)
        {
            nowEquipItem.Dispose();
        }

        if (AfterEquipItem != null)
        {
            AfterEquipItem.Dispose();
        }
        // Only the reference is dropped here, so the next CreateFX loads the effect again.
        FX_JN_shengji = null;
    }
}
