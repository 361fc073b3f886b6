/*
 * Shows a friend's cards in a fixed set of slots under Panel/Grid: the constructor binds one slot
 * per grid child, UpdateData fills the first slots and hides the rest, and OnShow switches the
 * whole view on or off.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIFriendCardView : IDispose
{
    GameObject go;
    UIGrid grid;
    List<PartCardItem> cardList = new List<PartCardItem>();

    public UIFriendCardView(GameObject go)
    {
        this.go = go;
        Transform t = go.transform.Find("Panel/Grid");
        grid = t.GetComponent<UIGrid>();
        // Children must be named PART_Card0 up to PART_Card(childCount-1); a missing name makes
        // Find return null and the .gameObject access throws.
        for (int i = 0; i < t.childCount; i++)
        {
            cardList.Add(new PartCardItem(t.Find("PART_Card" + i).gameObject));
        }
    }

    bool onShow;
    internal bool OnShow
    {
        get { return onShow; }
        set
        {
            onShow = value;
            go.SetActive(value);
        }
    }

    public void UpdateData(List<CardVo> cards)
    {
        ShowView();
        for (int i = 0; i < cardList.Count; i++)
        {
            // Example: 5 slots and 3 cards show slots 0–2 filled and hide slots 3–4; cards beyond
            // the slot count are ignored.
            cardList[i].go.SetActive(i < cards.Count);
            if (i < cards.Count)
                cardList[i].UpdateItem(cards[i]);
        }
        // Flags the UIGrid to reposition its children after slot visibility changed.
        grid.repositionNow = true;
    }

    public void ShowView()
    {
        OnShow = true;
    }
    public void HideView()
    {
        OnShow = false;
    }

    public void Dispose()
    {
        if (cardList != null)
            cardList.ForEach((item) => { item.Dispose(); });
    }
}
