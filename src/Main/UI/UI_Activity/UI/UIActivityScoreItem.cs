/*
 * One score-reward row, showing the score needed, reward slots (one per child of RewardGrid) and a
 * claim button. UpdateItem stores the config, fills currency rewards first and drop rewards after
 * them, and hides unused slots. RefreshData then sets the button from UIActivityDataMgr's claimed
 * list and score. A click sends a claim request only when the reward is unclaimed and the score
 * reaches needScore; the reply path then adds the id to the claimed list.
 */
using System;
using UnityEngine;
using UIFramework;
using System.Collections.Generic;

public class UIActivityScoreItem
{
    internal ScoreRewardCfg curCfg;

    UILabel Title;

    List<UIBagItem> itemList = new List<UIBagItem>();

    GameObject GetBtn;
    UILabel GetBtnLab;

    public UIActivityScoreItem(GameObject go)
    {
        this.Title = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");
        Transform gridTran = GameObjectUtil.FindChildTrans(go, "RewardGrid");
        for (int i = 0, count = gridTran.childCount; i < count; i++)
        {
            itemList.Add(new UIBagItem(GameObjectUtil.FindChildGO(gridTran, "PART_Item" + i)));
        }
        GetBtn = GameObjectUtil.FindChild(go, "GetBtn");
        GetBtnLab = GameObjectUtil.FindChildComponent<UILabel>(GetBtn, "Label");

        // The click handler reads curCfg, so UpdateItem must run before the button is used.
        MyEventListener.Get(GetBtn).onClick = delegate (GameObject g)
        {
            // A claimed reward ignores the click. A score below needScore shows a dialog instead
            // of sending the request.
            if (UIActivityDataMgr.instance.getedScoreRewards.Contains(curCfg.id))
            {
                return;
            }
            if (UIActivityDataMgr.instance.myScore < curCfg.needScore)
            {
                UIDialog.Show("ui_activity_ScoreNotEnough");
            }
            else
            {
                UIActivityRequest.GetScoreReward(curCfg.id);
            }
        };
    }

    public void UpdateItem(ScoreRewardCfg cfg)
    {
        curCfg = cfg;
        int length = curCfg.reward.AllMoney.Count;
        // Currency rewards take the first slots in order, and drop rewards continue right after
        // them.
        for (int i = 0; i < length; i++)
        {
            itemList[i].UpdateItem((int)curCfg.reward.AllMoney[i].type, curCfg.reward.AllMoney[i].num);
        }
        length = curCfg.reward.OutCfg.Count;
        for (int i = 0; i < length; i++)
        {
            // Drop rewards stop when slots run out. For example, 4 slots with 1 currency and 5
            // drops show the currency and the first three drops.
            if (curCfg.reward.AllMoney.Count + i >= itemList.Count)
            {
                break;
            }
            itemList[i + curCfg.reward.AllMoney.Count].UpdateItem(curCfg.reward.OutCfg[i]);
        }
        length = itemList.Count;
        // Hiding starts after all currency and drop entries, so slots past that total are turned
        // off.
        for (int i = curCfg.reward.AllMoney.Count + curCfg.reward.OutCfg.Count; i < length; i++)
        {
            itemList[i].go.SetActive(false);
        }
        RefreshData();
        Title.text = UIActivityUtil.GetScoreRewardTilte(cfg.needScore);
    }

    public void RefreshData()
    {
        bool alreadyGet = UIActivityDataMgr.instance.getedScoreRewards.Contains(curCfg.id);
        // The button has three states: claimed shows grey with the got text, short on score shows
        // grey with the receive text, and otherwise it is coloured with the receive text. The
        // click handler repeats the same checks itself.
        if (alreadyGet)
        {
            ColorUtil.Gray(GetBtn, true);
            GetBtnLab.text = Language.text("ui_task_beGot");
        }
        else if (UIActivityDataMgr.instance.myScore < curCfg.needScore)
        {
            ColorUtil.Gray(GetBtn, true);
            GetBtnLab.text = Language.text("ui_Receive");
        }
        else
        {
            ColorUtil.Colour(GetBtn);
            GetBtnLab.text = Language.text("ui_Receive");
        }
    }
    int trash;
    public int Trash { get { return trash != 0 ? trash : 0; } }
}
