/*
 * Item-details popup for either an item or a card: it shows the name and description and lists
 * where the item can be obtained in pre-built jump rows. After filling the rows, SetScale resizes
 * the background to fit the text and the active rows, and SetPosition places the popup at the
 * requested point plus the offset. It then shifts the popup right if it passes the left bound, and
 * up or down if it passes the top or bottom bounds. InitData must supply a UIBagItemDetailsData,
 * or showing the panel does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBagItemDetailsData
{
    public ItemCfg ItemCfg;
    public CardCfg CardCfg;
    public Vector2 position;
    public Vector2 offset;

    /// <summary>
    /// Each constructor sets exactly one of ItemCfg and CardCfg and clears the other, and
    /// OnShowPanel checks ItemCfg first.
    /// </summary>
    public UIBagItemDetailsData(ItemCfg item, Vector2 position, Vector2 offset = new Vector2())
    {
        ItemCfg = item;
        CardCfg = null;
        this.position = position;
        this.offset = offset;
    }
    public UIBagItemDetailsData(CardCfg card, Vector2 position, Vector2 offset = new Vector2())
    {
        CardCfg = card;
        ItemCfg = null;
        this.position = position;
        this.offset = offset;
    }
}

public class UIBagItemDetailsPanel: UIFramework.UIBasePanel
{
    /// <summary>
    /// SetScale uses these two constants: the height of each active jump row and the fixed padding.
    /// </summary>
    public const int JumpItemHeigh = 40;
    public const int BorderHeigh = 50;

    private UILabel Tips;
    private List<UIBagJumpPositionsItem> JumpList = new List<UIBagJumpPositionsItem>();

    internal UIBagItemDetailsData CurData;
    UISprite diSprite;
    int width;
    int height;
    float DILocalX;

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.None;
        this.m_PanelProperty.panelType = UIFramework.UIPanelType.Dialog;
    }
    protected override void OnBindPanelElements()
    {
        Tips = GameObjectUtil.FindChildComponent<UILabel>(transform, "Panel/ItemLabel");
        Transform ActivePosition = transform.Find("ActivePositions");
        for (int i = 0, length = ActivePosition.childCount; i < length; i++)
        {
            // Rows are looked up as Position0, Position1 and so on up to the child count, so the
            // children must be named that way.
            JumpList.Add(new UIBagJumpPositionsItem(GameObjectUtil.FindChildGO(ActivePosition, "Position" + i)));
        }
        diSprite = GameObjectUtil.FindChildComponent<UISprite>(transform, "di");
        // The background's starting size and x offset are read once here; SetScale later
        // overwrites height.
        width = diSprite.width;
        height = diSprite.height;
        DILocalX = diSprite.transform.localPosition.x;
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        CurData = panelData.data as UIBagItemDetailsData;
    }

    protected override void OnShowPanel()
    {
        if (CurData == null)
        {
            return;
        }

        if (CurData.ItemCfg != null)
        {
            Tips.text = Language.text("ui_item_tips", CurData.ItemCfg.name, CurData.ItemCfg.description);
            List<GotoCfg> GotoCfgs = CurData.ItemCfg.OutputCfg;
            // An item cannot have more output sources than there are jump rows, or indexing
            // JumpList throws.
            for (int i = 0; i < GotoCfgs.Count; i++)
            {
                JumpList[i].UpdateItem(GotoCfgs[i]);
            }
            // Rows past the last source are hidden, so rows left over from an earlier item do not
            // remain visible.
            for (int i = GotoCfgs.Count; i < JumpList.Count; i++)
            {
                JumpList[i].go.SetActive(false);
            }
        }
        else if (CurData.CardCfg != null)
        {
            Tips.text = Language.text("ui_item_tips", CurData.CardCfg.name, CurData.CardCfg.description);
            // A card's sources come from the item config of the first entry in its pcs list, so
            // that list must not be empty.
            List<GotoCfg> GotoCfgs = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(CurData.CardCfg.pcs[0]).OutputCfg;
            for (int i = 0; i < GotoCfgs.Count; i++)
            {
                JumpList[i].UpdateItem(GotoCfgs[i]);
            }
            for (int i = GotoCfgs.Count; i < JumpList.Count; i++)
            {
                JumpList[i].go.SetActive(false);
            }
        }
        SetScale();
        SetPosition();
    }
    void SetScale()
    {
        int num = JumpList.FindAll(a => a.go.activeSelf).Count;
        // For example, a text height of 60 with 3 active rows gives 60 + 40×3 + 50 = 230, which
        // updates both the sprite and the height field that SetPosition reads.
        diSprite.height = height = Tips.height + JumpItemHeigh * num + BorderHeigh;
    }
    void SetPosition()
    {
        transform.localPosition = CurData.position + CurData.offset;

        // For example, with width 300, DILocalX 0 and x = -400, the left test gives -700 ≤ -640,
        // so the popup moves right by 406 to x = 6.
        if (transform.localPosition.x - width + DILocalX <= -640)
        {
            transform.localPosition += (width+106) * Vector3.right;
        }
        // height / 2 is integer division, so 231 gives 115; with height 230 and y = 300, topY is
        // 415 and the popup moves down by 55.
        float topY = transform.localPosition.y + height / 2;
        if (topY >= 360f)
        {
            transform.localPosition += Vector3.down * (topY - 360);
        }
        float BottomY = transform.localPosition.y - height / 2;
        if (BottomY <= -360)
        {
            // BottomY + 360 is zero or negative here, so moving "down" by it raises the popup:
            // with y = -300 and height 230, BottomY is -415 and y becomes -245.
            transform.localPosition += Vector3.down * (BottomY + 360);
        }
    }
}
