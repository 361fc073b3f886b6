/*
 * An abstract panel base that holds the selected bag goods and that item's config.
 */
using UIFramework;

/// <summary>
/// 可在背包物品中选择的界面：记录当前选中的物品
/// </summary>
public abstract class BagSelectBase : UIBasePanel
{
    public GoodsSVo Onselect;

    public ItemCfg OnSelectCfg;
}
