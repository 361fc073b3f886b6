/*
 * Shows a pop-up list of branch types that the player has unlocked. UpdateView activates the
 * pop-up and starts a coroutine on the parent panel. The coroutine keeps only the branch-type
 * configs whose evolve is no higher than the step of the current main stage, and it grows a pool
 * of item views to match. It then fills the visible items and hides the extra ones. Clicking the
 * background hides the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using battle;

public class UICopyBranchSelectPanel 
{
  
    UICopyPanel Parent;
    internal GameObject go;
    private UIGrid Grid;
    private GameObject PART_Xuanzhixian;
    /// <summary>
    /// This is a pool of item views. It only grows; items that are not needed are hidden, not
    /// destroyed.
    /// </summary>
    private List<UICopyBranchTypeItem> AllItems = new List<UICopyBranchTypeItem>(); 
   

    public UICopyBranchSelectPanel(GameObject go,UICopyPanel parent)
    {
        this.go = go;
        Parent = parent;
        Grid = GameObjectUtil.FindChildComponent<UIGrid>(go, "Panel/Grid");
        MyEventListener.Get(GameObjectUtil.FindChild(go, "Background")).onClick = (g) =>
        {
            HideView();
        };
    }
    
    public void UpdateView()
    {
        go.SetActive(true);
        Parent.StartCoroutine(CreateAllItem());
    }
    
    public void HideView()
    {
        go.SetActive(false);
    }
    
    
    
    private IEnumerator CreateAllItem()
    {
        // The filter needs UICopyDataMgr.copyInfo to be set already. For example, if the step is
        // 3, configs with evolve 1, 2 and 3 are kept.
        var CurrentAllCfg = BaseCfgHelper<CopyBranchTypeCfgHelper, CopyBranchTypeCfg>.instance.GetAllCfg().FindAll(a=> a.evolve <= PureSingleton<UICopyDataMgr>.instance.copyInfo.copyCfg.step);
        
        int cfgCount = CurrentAllCfg.Count;
        
        // Only the missing items are created, one per frame. With 3 pooled items and 5 configs,
        // two items are created over two frames, and none are created when the pool is already
        // large enough.
        for (int i = AllItems.Count; i < cfgCount; i++)
        {
            CreateItem();
            yield return null;
        }
        
        for(int i=0;i< cfgCount;i++)
            AllItems[i].UpdateItem(CurrentAllCfg[i]);
			
        int allCount = AllItems.Count;
		
        // Pooled items left over from an earlier, longer list are hidden. For example, with 2
        // configs and 3 items, the third item is hidden.
        for (int i = cfgCount; i < allCount; i++)
            AllItems[i].HideItem();
 
        Grid.repositionNow = true;
    }

    void CreateItem()
    {
        // The prefab is loaded once, on first use, and reused for every later item.
        if (PART_Xuanzhixian == null)
        {
            PART_Xuanzhixian = AssetMgr.LoadUIPrefab("UI_Copy/PART_Xuanzhixian");
        }

        var child = GameUtil.AddChild(Grid.gameObject, PART_Xuanzhixian);
        
        AllItems.Add(new UICopyBranchTypeItem(child));
    }
}
