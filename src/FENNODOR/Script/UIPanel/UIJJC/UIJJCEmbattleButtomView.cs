/*
 * The bottom strip of the arena lineup screen: up to five card slots, each with a status label,
 * plus the fight button showing the lineup's total fighting power. The panel calls UpdateList with
 * the card list, or with the list plus an extra card for the fifth slot. Clicking fight checks
 * that enough positions are set, sends them, and then starts matching or goes back, depending on
 * the preset team's battle type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UIFramework;

public class UIJJCEmbattleButtomView : IDispose
{
	List<PartCardItem> itemList = new List<PartCardItem>();
	List<UILabel> stateLabelList = new List<UILabel>();
	List<CardVo> Datas = new List<CardVo>();

    protected UILabel fightBtnLabel;

    public UIJJCEmbattleButtomView(GameObject mGo, CardItemNture mItemNture)
    {
        go = mGo;
        itemNture = mItemNture;

        cardGrid = go.transform.Find("MyRanks/RanksPanel/CardGrid").GetComponent<UIGrid>();
        stateGrid = go.transform.Find("MyRanks/RanksPanel/StateGrid").GetComponent<UIGrid>();

        fightBtnLabel = go.transform.Find("Guide_Fight_FightBtn/Label").GetComponent<UILabel>();
        MyEventListener.Get(go.transform.Find("Guide_Fight_FightBtn").gameObject).onClick = OnBattleClick;
        // Training mode gives the button the ui_Confirm text; every other battle type gets
        // battle_label.
        if (PureSingleton<UIPresetTeamMgr>.instance.battleType == battle.EBattleType.Training) SetFightBtnLabel(Language.text("ui_Confirm"));
        else SetFightBtnLabel(Language.text("battle_label"));
    }

    protected virtual void SetFightBtnLabel(string value)
    {
        fightBtnLabel.text = value;
    }

    public GameObject go
    {
        get; private set;
    }

    CardItemNture itemNture;
    UIGrid cardGrid;
    UIGrid stateGrid;

    public virtual void UpdateList(List<CardVo> mCardList)
    {
        // A null list leaves the slots and the total untouched.
        if (mCardList == null) return;

        try
        {
            // If summing throws, the total label is cleared so it doesn't show a stale number.
            go.transform.Find("Guide_Fight_FightBtn/Combat/Num").GetComponent<UILabel>().text = mCardList.Sum(cardVo => cardVo.fighting).ToString();
        }
        catch (Exception)
        {
            go.transform.Find("Guide_Fight_FightBtn/Combat/Num").GetComponent<UILabel>().text = string.Empty;
        }

        // The first time the list outgrows the existing slots, all five slots and their StateSp_0
        // to StateSp_4 labels are created together. This keeps itemList and stateLabelList
        // index-aligned.
        if (itemList.Count < mCardList.Count)
        {
            for (int i = 0; i < 5; i++)
            {
                itemList.Add(CardItemUtil.GetCardItem(cardGrid.gameObject, itemNture));
                itemList[i].go.gameObject.name = "PART_Card";
                stateLabelList.Add(stateGrid.transform.Find("StateSp_" + i + "/Label").GetComponent<UILabel>());
            }
        }

        // With three cards, slots 0 to 2 show them as in battle, and slots 3 and 4 are hidden and
        // marked not in battle.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (i < mCardList.Count)
            {
                itemList[i].go.SetActive(true);
                itemList[i].UpdateItem(mCardList[i]);
                stateLabelList[i].text = Language.text("battle_into_battle");
            }
            else
            {
                itemList[i].go.SetActive(false);
                stateLabelList[i].text = Language.text("battle_not_into_battle");
            }
        }

        // Asks the grid to re-lay out so hidden slots leave no gaps.
        cardGrid.repositionNow = true;
    }

    public virtual void UpdateList(List<CardVo> mCardList, CardVo card)
    {
        // When an extra card is given, the list is cut to four so the extra card can take slot 4.
        // With six cards plus one, cards 0 to 3 fill slots 0 to 3 and the extra card fills slot 4.
        if (card != null && mCardList.Count > 4)
        {
            mCardList = mCardList.GetRange(0, 4);
        }

        UpdateList(mCardList);

        if (itemList.Count >= 5)
        {
            if (card != null)
            {
                itemList[4].go.SetActive(true);
                itemList[4].UpdateItem(card);
                stateLabelList[4].text = Language.text("battle_into_battle");
            }
            else if (mCardList.Count <= 4)
            {
                itemList[4].go.SetActive(false);
                stateLabelList[4].text = Language.text("battle_not_into_battle");
            }
        }

        // Recomputes the total after the base overload and adds the extra card. Cards of 100, 200,
        // 300 and 400 plus an extra of 50 give 1050.
        int cardFight = mCardList == null ? 0 : mCardList.Sum(a => a.fighting);
        int addCarFight = card == null ? 0 : card.fighting;
        go.transform.Find("Guide_Fight_FightBtn/Combat/Num").GetComponent<UILabel>().text = (cardFight + addCarFight).ToString();
    }

    protected virtual void OnBattleClick(GameObject go)
    {
        // Fighting requires at least WorldRule.jjc_into_battle_num set positions. Below that, a
        // message quoting the count appears and nothing is sent.
        if (PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.cardPoslist.Count < WorldRule.jjc_into_battle_num)
        {
            UIDialog.JustShowText(Language.text("battle_jjc_into_num", WorldRule.jjc_into_battle_num));
            return;
        }

        // Positions are sent before matching starts or the screen is left.
        UIJJCRequest.SetJJCCardPos();

        if (PureSingleton<UIPresetTeamMgr>.instance.battleType == battle.EBattleType.JJC)
        {
            UIJJCRequest.StartMatching();
        }
        else
        {
            UIFramework.UIManager.Instance.BackNavigation();
        }
    }

    /// <summary>
    /// Disposes only the card items. The state labels are existing objects found under stateGrid.
    /// </summary>
    public void Dispose()
    {
        if (itemList != null)
        {
            itemList.ForEach((item) =>
            {
                item.Dispose();
            });
        }
    }
}
