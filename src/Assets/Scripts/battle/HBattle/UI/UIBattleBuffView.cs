/*
 * Displays the current actor's buffs as icons in two NGUI grids, one for beneficial and one for
 * harmful buffs. UIBattleBuffView grows a pool of UIBattleBuffItem per grid on demand, fills the
 * first entries from the actor's buff lists, and hides the rest. Each item shows its tip label
 * while pressed.
 */
using UnityEngine;
using System.Collections.Generic;
using battle;

public class UIBattleBuffItem
{
    public GameObject go { get; private set; }
    private UITexture icon;
    private Transform tipsTf;
    private UILabel buffDesLabel;
    private HBuffInfo buffInfo;

    /// <summary>
    /// The prefab must have a TipsLabel child holding a UILabel; the icon texture is on the item's
    /// root.
    /// </summary>
    public UIBattleBuffItem(GameObject mGo)
    {
        go = mGo;
        icon = go.transform.GetComponent<UITexture>();
        tipsTf = go.transform.Find("TipsLabel");
        buffDesLabel = tipsTf.GetComponent<UILabel>();

        MyEventListener.Get(go).onPress = OnPress;
    }

    public void UpdateBuff(HBuffInfo mBuffInfo)
    {
        buffInfo = mBuffInfo;
        icon.mainTexture = AssetMgr.LoadIcon(mBuffInfo.cfg.icon);
        // The shown round count is half the remaining rounds rounded up, e.g. holdRound 5 and
        // round 2 give ceil(1.5) = 2.
        buffDesLabel.text = Language.text("ui_buff_description", mBuffInfo.cfg.name, Mathf.Ceil((mBuffInfo.cfg.holdRound - mBuffInfo.round) / 2f), mBuffInfo.cfg.description);
    }

    private void OnPress(GameObject go, bool state)
    {
        // The tip is visible only while the icon is held down.
        if (state)
        {
            tipsTf.gameObject.SetActive(true);
        }
        else
        {
            tipsTf.gameObject.SetActive(false);
        }
    }

}

public class UIBattleBuffView : MonoBehaviour
{
    private UIGrid BeneficialBuffGrid;
    private UIGrid HarmfulBuffGrid;
    private List<UIBattleBuffItem> BeneficialItemList = new List<UIBattleBuffItem>();
    private List<UIBattleBuffItem> HarmfulItemList = new List<UIBattleBuffItem>();

    private GameObject itemPrefab;

    void Awake()
    {
        BeneficialBuffGrid = transform.Find("BeneficialBuffGrid").GetComponent<UIGrid>();
        HarmfulBuffGrid = transform.Find("HarmfulBuffGrid").GetComponent<UIGrid>();
    }

    public void UpdateBuff()
    {
        // Enemies show no buffs; all pooled items are hidden and the lists are left untouched.
        if (curActorInfo.isEnemy)
        {
            BeneficialItemList.ForEach(t => { t.go.SetActive(false); });
            HarmfulItemList.ForEach(t => { t.go.SetActive(false); });
            return;
        }

        List<HBuffInfo> buffList = curActorInfo.GetBeneficialBuffList();
        // The pool only grows: new items are created for buffs beyond the current count and never
        // destroyed, so shorter lists just hide the extra items.
        if (BeneficialItemList.Count < buffList.Count)
        {
            for (int i = BeneficialItemList.Count; i < buffList.Count; i++)
            {
                BeneficialItemList.Add(CreateItem(BeneficialBuffGrid));
            }
        }

        for (int i = 0; i < BeneficialItemList.Count; i++)
        {
            if (i < buffList.Count)
            {
                BeneficialItemList[i].go.SetActive(true);
                BeneficialItemList[i].UpdateBuff(buffList[i]);
            }
            else
            {
                BeneficialItemList[i].go.SetActive(false);
            }
        }
        // Makes the NGUI grid lay out again so hidden items leave no gaps.
        BeneficialBuffGrid.repositionNow = true;

        // The harmful grid repeats the same grow, fill and hide steps with its own pool.
        buffList = curActorInfo.GetHarmfulBuffList();
        if (HarmfulItemList.Count < buffList.Count)
        {
            for (int i = HarmfulItemList.Count; i < buffList.Count; i++)
            {
                HarmfulItemList.Add(CreateItem(HarmfulBuffGrid));
            }
        }

        for (int i = 0; i < HarmfulItemList.Count; i++)
        {
            if (i < buffList.Count)
            {
                HarmfulItemList[i].go.SetActive(true);
                HarmfulItemList[i].UpdateBuff(buffList[i]);
            }
            else
            {
                HarmfulItemList[i].go.SetActive(false);
            }
        }
        HarmfulBuffGrid.repositionNow = true;
    }


    private UIBattleBuffItem CreateItem(UIGrid grid)
    {
        // The prefab is loaded on first use and reused for both grids.
        if (itemPrefab == null)
        {
            itemPrefab = AssetMgr.LoadUIPrefab("UI_Battle/Fiexd/PART_BuffIcon");
        }
        return new UIBattleBuffItem(GameObjectUtil.AddChild(grid.gameObject, itemPrefab));
    }

    //-------------------------------------------------------
    public HBattleActorInfo curActorInfo
    {
        get { return HBattleDataMgr.instance.curActorInfo; }
    }
}
