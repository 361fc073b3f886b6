/*
 * Fills the battle chat plane with one face item per Battle-type expression config, each built
 * from the PART_Chat prefab.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBattleChatView : MonoBehaviour
{
    UIGrid grid;
    void Start()
    {
        grid = transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        GameObject facePrefab = AssetMgr.LoadUIPrefab("UI_Battle/Fiexd/PART_Chat");
        List<ExpressionCfg> cfgList = BaseCfgHelper<ExpressionCfgHelper, ExpressionCfg>.instance.GetByType(ExpressionType.Battle);
        cfgList.ForEach(delegate(ExpressionCfg cfg)
        {
            GameObject go = GameObjectUtil.AddChild(grid.gameObject, facePrefab);
            UIChatFaceItem item = go.AddComponent<UIChatFaceItem>();
            item.UpdateItem(cfg);
        });
        // Setting repositionNow asks the NGUI grid to lay out all the children just added in the
        // loop.
        grid.repositionNow = true;
    }
}
