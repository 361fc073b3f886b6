/*
 * Shows the details of one mining sweep config. The constructor caches the description and name
 * labels and wraps each child of "Panel" as a reward slot. UpdateData fills the labels from a
 * MiningSweepCfg and fills the slots from the config's drop group. Dispose releases every slot
 * wrapper.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMiningProjectInfoView : IDispose
{
    internal GameObject go;
    private List<UIBagItem> WillGetItem = new List<UIBagItem>();
    private UILabel Details;
    private UILabel ProjnameLabel;

    public UIMiningProjectInfoView(GameObject go)
    {
        this.go = go;
        this.Details = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");
        this.ProjnameLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "ProjnameLabel");
        Transform Panel = go.transform.Find("Panel");
        // One reward slot is made per child of Panel, looked up by "PART_Item" plus its index, so
        // the child names must run from PART_Item0 upward.
        for (int i = 0; i < Panel.childCount; i++)
        {
            this.WillGetItem.Add(new UIBagItem(GameObjectUtil.FindChildGO(Panel, "PART_Item" + i)));
        }
    }

    public void UpdateData(MiningSweepCfg cfg)
    {
        this.Details.text = cfg.Details;
        this.ProjnameLabel.text = UIMiningUtil.GetDeepName(cfg.deep);
        var list = DropOutCfgHelper.instance.GetByGroup(cfg.dropId);
        for (int i = 0; i < WillGetItem.Count; i++)
        {
            // Slots past the end of the drop list are hidden. For example, with four slots and a
            // two-entry drop group, slots 0 and 1 show items and slots 2 and 3 are hidden.
            if (i >= list.Count)
            {
                WillGetItem[i].go.SetActive(false);
            }
            else
            {
                WillGetItem[i].UpdateItem(list[i].itemId, list[i].number);
            }
        }
    }
    public void Dispose()
    {
        if (WillGetItem != null)
        {
            WillGetItem.ForEach(item => item.Dispose());
        }
    }
}
