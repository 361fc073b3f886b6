//*************************************************************
//  文件：UIMadeEquipmentPanel
//  功能：制作装备界面
//	时间：2014/10/25
//*************************************************************

using UnityEngine;
using UIFramework;
using System.Collections.Generic;
using Logic;

/// <summary>
/// Fills a made-equipment screen from the EquipCfg passed in as panel data. It uses that config's
/// id to fetch the MadeEquipCfg, which supplies the needed items and the gold cost. Both button
/// actions are delegates that are set from outside this panel.
/// </summary>
public class UIMadeEquipmentPanel : UIBasePanel
{
    /// <summary>
    /// AddDelegate copies these delegate values into the button listeners, so assigning OnMade or
    /// OnQuit after AddDelegate has run does not change what the buttons call.
    /// </summary>
    public UIEventListener.VoidDelegate OnMade;
    public UIEventListener.VoidDelegate OnQuit;
    //目标装备图片
    UITexture targetEquipIcon;
    private UILabel EquipDesc;//描述
    private UILabel CostGoldNum, EquipName;
    GameObject FX_zhizuo;
    //所需材料列表
    List<EquipMaterial> materialList = new List<EquipMaterial>();
    //固有属性
    List<UIAttributeItem> FixedAttribute = new List<UIAttributeItem>();
    //职业属性
    List<UIOccupationAttributeItem> OccupationAttribute = new List<UIOccupationAttributeItem>();
    GameObject EquipItem;
    /// <summary>
    /// Set to true when CreateFX starts and back to false when its timer callback shows the success
    /// dialog.
    /// </summary>
    internal bool isMaking;
    internal EquipCfg OnMadeEquipCfg;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }

    protected override void OnBindPanelElements()
    {
        EquipItem = GameObjectUtil.FindChildGO(transform, "Equip");
        targetEquipIcon = transform.Find("Equip/EquipIcon").GetComponent<UITexture>();
        Transform tf = transform.Find("Materials");
        // Expects children named Material0 up to MaterialN-1 for N children; a missing name makes
        // Find return null and the .gameObject access throw.
        for (int i = 0; i < tf.childCount; i++)
        {
            materialList.Add(new EquipMaterial(tf.Find("Material" + i).gameObject));
        }

        tf = transform.Find("Infor&Attribute/FixedGrid");
        for (int i = 0; i < tf.childCount; i++)
        {
            FixedAttribute.Add(new UIAttributeItem(tf.Find("PART_EquipAttribute" + i).gameObject));
        }

        tf = transform.Find("Infor&Attribute/Panel/Grid");
        for (int i = 0; i < tf.childCount; i++)
        {
            OccupationAttribute.Add(new UIOccupationAttributeItem(tf.Find("PART_OccupationAttribute" + i).gameObject));
        }

        EquipDesc = transform.Find("Infor&Attribute/Label").GetComponent<UILabel>();
        CostGoldNum = transform.Find("CostGoldNum/Number").GetComponent<UILabel>();
        EquipName = transform.Find("BJ/Name/Label").GetComponent<UILabel>();
    }

    protected override void AddDelegate()
    {
        MyEventListener.Get(transform.Find("Guide_Equip_OnMadeBtn").gameObject).onClick = OnMade;
        MyEventListener.Get(transform.Find("Guide_Equip_MadeCloseBtn").gameObject).onClick = OnQuit;
    }

    public override void InitData(PanelData panelData)
    {
        OnMadeEquipCfg = (EquipCfg)panelData.data;
    }

    protected override void OnShowPanel()
    {
        int id = OnMadeEquipCfg.id;
        MadeEquipCfg cfg = MadeEquipCfgHelper.instance.GetCfg(id);
        targetEquipIcon.mainTexture = AssetMgr.LoadIcon(OnMadeEquipCfg.icon);

        // Fills each material slot from NeedItems by index and passes null to the surplus slots.
        // For example, 4 slots and 2 needs fill slots 0 and 1 and give null to slots 2 and 3.
        for (int i = 0; i < materialList.Count; i++)
        {
            if (i < cfg.NeedItems.Count)
            {
                materialList[i].UpdateData(cfg.NeedItems[i]);
            }
            else
            {
                materialList[i].UpdateData(null);
            }
        }

        // Rows past the number of fixed values are hidden and not updated. For example, 6 rows and
        // 3 values show rows 0–2 and hide rows 3–5.
        for (int i = 0; i < FixedAttribute.Count; i++)
        {
            FixedAttribute[i].go.SetActive(i < OnMadeEquipCfg.FixedAttributeValues.Count);
            if (i < OnMadeEquipCfg.FixedAttributeValues.Count)
                FixedAttribute[i].UpdateData(OnMadeEquipCfg.FixedAttributeValues[i], true);
        }

        for (int i = 0; i < OccupationAttribute.Count; i++)
        {
            OccupationAttribute[i].go.SetActive(i < OnMadeEquipCfg.occupation.Count);
            if (i < OnMadeEquipCfg.occupation.Count)
                OccupationAttribute[i].UpdateData(OnMadeEquipCfg.occupation[i]);
        }

        EquipDesc.text = OnMadeEquipCfg.description;
        // The gold cost comes from the MadeEquipCfg, not from the EquipCfg.
        CostGoldNum.text = cfg.goldNum.ToString();
        EquipName.text = OnMadeEquipCfg.name;
    }

    /// <summary>
    /// 刷新所需材料
    /// </summary>
    public void RefreshData()
    {
        // Each call also runs CreateFX, so refreshing the counts always plays the effect and
        // schedules the success dialog.
        for (int i = 0; i < materialList.Count; i++)
        {
            materialList[i].RefreshData();
        }
        CreateFX();
    }
    /// <summary>
    /// 合成中特效
    /// </summary>
    private void CreateFX()
    {
        // The effect is loaded once and cached, and every call attaches it again under EquipItem.
        // The dialog and the isMaking reset run once after the 1500 delay given to TimerManager.
        if (FX_zhizuo == null)
        {
            FX_zhizuo = AssetMgr.LoadFx("FX_zhizuo");
        }
        this.isMaking = true;
        GameObjectUtil.AddChild(EquipItem.gameObject, FX_zhizuo);
        TimerManager.instance.DoOnce(1500, () =>
        {
            UIDialog.Show("ui_equip_CompoundSuccess");
            isMaking = false;
        });
    }

    protected override void OnHidePanel()
    {
        // Clears the texture and material references and drops the cached effect before calling
        // Resources.UnloadUnusedAssets, so those assets are no longer referenced when it runs. The
        // next CreateFX reloads the effect.
        if (targetEquipIcon)
            targetEquipIcon.mainTexture = null;

        if (materialList != null)
            materialList.ForEach(item =>
            {
                item.Dispose();
            });

        FX_zhizuo = null;

        base.OnHidePanel();
        
        Resources.UnloadUnusedAssets();
    }
}
