/*
 * Secondary panel that lists every gift config as a button and requests gifts through
 * UIActivityRequest.GetGift. All setup happens in InitPanelProperty: grid children are reused in
 * order, and each is shown and labelled for one config or hidden past the config count. Each shown
 * child is named after its gift id, so a click parses that name back into the single id to
 * request. AllGet requests every id at once.
 */
using UIFramework;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIGiftGmPanel : UIBasePanel
{
    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.panelType = UIPanelType.Secondary;

        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;

        MyEventListener.Get(transform.Find("ClosedBtn").gameObject).onClick = (GameObject go) =>
        {
            Hide();
        };

        MyEventListener.Get(transform.Find("AllGet").gameObject).onClick = OnAllGet;

        giftList = GiftConfigHelper.instance.GetAllCfg();
        UIGrid uiGrid = this.transform.Find("PointsListPanel/Grid").GetComponent<UIGrid>();
        for (int i = 0, max = uiGrid.transform.childCount; i < max; i++)
        {
            var childTransform = uiGrid.transform.GetChild(i);
            // Configs beyond the number of grid children get no button; for example, 12 configs
            // and 10 children show the first 10, though AllGet still requests all 12.
            if (i < giftList.Count)
            {
                childTransform.gameObject.SetActive(true);

                childTransform.gameObject.name = giftList[i].id.ToString();

                childTransform.Find("Label").GetComponent<UILabel>().text = giftList[i].giftName;

                MyEventListener.Get(childTransform.gameObject).onClick = OnGiftItem;
            }
            else
            {
                childTransform.gameObject.SetActive(false);
            }
        }

        uiGrid.repositionNow = true;

        allGiftId = giftList.Select(cfg => { return cfg.id; }).ToList();

    }

    private void OnAllGet(GameObject go)
    {
        if (allGiftId.Count > 0)
        {
            UIActivityRequest.GetGift(allGiftId);
        }
    }

    private void OnGiftItem(GameObject go)
    {
        var gift = new List<int>();

        gift.Add(int.Parse(go.name));

        UIActivityRequest.GetGift(gift);
    }

    private List<GiftConfig> giftList;

    private List<int> allGiftId;
}
