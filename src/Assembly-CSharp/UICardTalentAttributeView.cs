/*
 * Groups the taste progress rows under TasteGrid and the talent attribute rows under AttribGrid.
 * The rows are built once from children found by name, and the view then forwards card data and
 * food previews to them. Taste rows match the card's FoodList index for index, while attribute row
 * j reads FoodList[j + 1], so entry 0 feeds only a taste row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UICardTalentAttributeView
{
    private List<UICardTalentAttributeItem> AttributeList;
    private List<UICardTasteItem> TasteList;

    public UICardTalentAttributeView(GameObject go)
    {
        this.TasteList = new List<UICardTasteItem>();
        this.AttributeList = new List<UICardTalentAttributeItem>();
        Transform parent = GameObjectUtil.FindChildTrans(go, "TasteGrid");
        // The row count comes from childCount, so the children must be named Taste_0, Taste_1 and
        // so on without gaps.
        for (int i = 0; i < parent.childCount; i++)
        {
            this.TasteList.Add(new UICardTasteItem(GameObjectUtil.FindChildGO(parent, "Taste_" + i)));
        }
        Transform attribGrid = GameObjectUtil.FindChildTrans(go, "AttribGrid");
        for (int j = 0; j < attribGrid.childCount; j++)
        {
            this.AttributeList.Add(new UICardTalentAttributeItem(GameObjectUtil.FindChildGO(attribGrid, "Attribute" + j)));
        }
    }

    internal void HideAllEffect()
    {
        for (int i = 0; i < this.TasteList.Count; i++)
        {
            // A zero gain hides each effect object, and 2 is the same feel that
            // UICardTasteItem.SetAddEffect uses by default.
            this.TasteList[i].SetAddEffect(0, 2);
        }
    }

    internal void SetAdd(FoodCfg food)
    {
        // A null food clears every preview label.
        if (food == null)
        {
            for (int i = 0; i < this.TasteList.Count; i++)
            {
                this.TasteList[i].SetAdd(0);
            }
        }
        else
        {
            for (int j = 0; j < this.TasteList.Count; j++)
            {
                // food.FoodList must have at least as many entries as there are taste rows.
                this.TasteList[j].SetAdd(food.FoodList[j].value);
            }
        }
    }

    internal void SetAddEffect(FoodCfg food, int feel)
    {
        // A null food leaves the current effects as they are, unlike SetAdd, which clears its
        // previews.
        if (food != null)
        {
            for (int i = 0; i < this.TasteList.Count; i++)
            {
                this.TasteList[i].SetAddEffect(food.FoodList[i].value, feel);
            }
        }
    }

    public void UpdateView(CardVo card)
    {
        for (int i = 0; i < this.TasteList.Count; i++)
        {
            this.TasteList[i].UpdateItem(card.talent, card.cfg.career, card.FoodList[i]);
        }
        for (int j = 0; j < this.AttributeList.Count; j++)
        {
            // FoodList must hold one more entry than there are attribute rows.
            this.AttributeList[j].UpdateItem(card.talent, card.cfg.career, card.FoodList[j + 1]);
        }
    }
}
