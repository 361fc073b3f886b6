/*
 * Connects the equipment menu's three buttons to view opens. Making opens NewEquipBase. Strengthen
 * and decompose both open the same EquipBase view, each with a different EUIEquipPanelType that
 * chooses the mode.
 */
using UnityEngine;

public class UIEquipMenuLogic : UIBaseLogic<UIEquipMenuPanel>
{
    protected override void InitPanel()
    {
        panel.OnEquipMade = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.NewEquipBase);
        };
        panel.OnEquipStrengthen = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.EquipBase, new UIFramework.PanelData(EUIEquipPanelType.Upgrade));
        };
        panel.OnEquipDecompose = delegate(GameObject g)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.EquipBase, new UIFramework.PanelData(EUIEquipPanelType.Decompose));
        };
    }
}
