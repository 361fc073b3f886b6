/*
 * Creates bag-item and money-item widgets by instantiating a UI prefab as a child of a given
 * parent and wrapping the new object in its view class. Each prefab is loaded on first use and
 * kept in a static field, so later calls share it. The bag-item path also scales the new object by
 * the options object before passing both to UIBagItem. Two small helpers build sprite names by
 * appending a number to a fixed prefix.
 */
using UnityEngine;

public class BagItemNture
{
    public Vector2 offset;
    public BagItemClick itemClick;
    public BagSelectBase parentPanel;
    public float scale = 1f;
    public bool hasBg = true;
    public bool hasRedPoint = true;
    public bool hasSelected = true;
    public bool hasDetaisTips = true;

    /// <summary>
    /// Every field except offset is reassigned here, so these parameter defaults decide the values
    /// a caller gets, not the field initializers; red point and selection are off unless asked for.
    /// </summary>
    public BagItemNture(BagItemClick mItemClick = null, float mScale = 1, bool mHasBg = true, bool mHasRedPoint = false, bool mHasSelected = false, BagSelectBase parent = null, bool mHasDetailsTips = true, Vector2 offset = default(Vector2))
    {
        this.itemClick = mItemClick;
        this.scale = mScale;
        this.hasBg = mHasBg;
        this.hasRedPoint = mHasRedPoint;
        this.hasSelected = mHasSelected;
        this.hasDetaisTips = mHasDetailsTips;
        this.parentPanel = parent;
    }
}

public class BagItemUtil
{
    static GameObject itemPrefab;
    static GameObject moneyItemPrefab;

    public static UIBagItem GetBagItem(GameObject parent, BagItemNture itemNture)
    {
        // A null parent or null options returns null before any prefab is loaded or any object is
        // created.
        if (parent == null || itemNture == null) return null;

        if (itemPrefab == null)
        {
            itemPrefab = AssetMgr.LoadUIPrefab("UI_Bag/PART_Item");
        }

        GameObject goTemp = GameObjectUtil.AddChild(parent, itemPrefab);
        // The scale applies uniformly to all three axes, so a scale of 0.8 shrinks the item to 80%
        // in each direction.
        goTemp.transform.localScale = Vector3.one * itemNture.scale;

        UIBagItem item = new UIBagItem(goTemp, itemNture);
        return item;
    }

    /// <summary>
    /// 实际显示词条图标
    /// </summary>
    /// <returns>The bag item.</returns>
    /// <param name="parent">Parent.</param>
    public static UIBagItem GetBagItem(GameObject parent)
    {
        // Uses a background, scale 1 and the constructor's other defaults (no red point, no
        // selection state, details tips on).
        return GetBagItem(parent, new BagItemNture(null, 1f, true));
    }

    public static UIMoneyItem GetMoneyItem(GameObject parent)
    {
        return GetMoneyItem(parent, new MoneyItemNture(1));
    }

    public static UIMoneyItem GetMoneyItem(GameObject parent, MoneyItemNture itemNture)
    {
        // Unlike the bag-item overload, only the parent is checked, so a null options object is
        // still passed on to UIMoneyItem.
        if (parent == null) return null;

        if (moneyItemPrefab == null)
        {
            moneyItemPrefab = AssetMgr.LoadUIPrefab("UI_Bag/PART_MoneyItem");
        }

        GameObject goTemp = GameObjectUtil.AddChild(parent, moneyItemPrefab);

        UIMoneyItem item = new UIMoneyItem(goTemp, itemNture);
        return item;

    }

    internal static string GetBorderName(int MinType)
    {
        // Appends the number to a fixed sprite-name prefix, so 3 gives that prefix followed by
        // "3".
        return "品质奖励" + MinType;
    }

    internal static string GetChoukaBackground(int type)
    {
        return "武器库-装备底框" + type;
    }
}
