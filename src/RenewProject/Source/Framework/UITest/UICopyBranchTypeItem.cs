/*
 * Wraps one branch-type entry in the selection list. It keeps the evolve value of its config and
 * toggles the Selected and Normal children so that only one of them shows. A click writes that
 * evolve value into UICopyDataMgr.CurrentBranchType and posts Copy_Branch_OnSelect, so listeners
 * can reload the branch data.
 */
using UnityEngine;
using battle;

public class UICopyBranchTypeItem 
{
	internal GameObject go;
	
	public int ItemType;
	
	private UILabel ItemName;
	private GameObject Selected;
	private GameObject Normal;
	private bool isSelect;

    public UICopyBranchTypeItem(GameObject go)
    {
        this.go = go;
        ItemName = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");
        Selected = GameObjectUtil.FindChild(go, "Selected");
        Normal = GameObjectUtil.FindChild(go, "Normal");
        // This line must come after Selected and Normal are found, because the setter switches
        // them on and off.
        IsSelect = false;
        MyEventListener.Get(go).onClick = (g) =>
        {
            //重新加载支线数据
            PureSingleton<UICopyDataMgr>.instance.CurrentBranchType = ItemType;
            MessageCenter.PostMessage(EMessage.Copy_Branch_OnSelect);
        };

    }
    
    bool IsSelect
    {
	get { return isSelect; }
	set
	{
		Selected.SetActive(value);
		Normal.SetActive(!value);
		isSelect = value;
	}
    }
    public void UpdateItem(CopyBranchTypeCfg Cfg)
    {
	    ShowItem();
	    ItemType = Cfg.evolve;
	    // The item shows as selected only when its evolve equals the branch type that is currently
	    // stored in UICopyDataMgr.
	    IsSelect = Cfg.evolve == PureSingleton<UICopyDataMgr>.instance.CurrentBranchType;
	    ItemName.text = Cfg.evolveName;
    }
    public void HideItem()
    {
        go.SetActive(false);
    }
    
    public void ShowItem()
    {
        go.SetActive(true);
    }
}
