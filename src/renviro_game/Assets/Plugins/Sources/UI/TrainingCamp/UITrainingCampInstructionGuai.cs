/*
 * Builds the pop-up for one training target: a title with the provider's name, a fighting total
 * and a grid of UITrainingCampCardBase slots, one for each child of Grid named PART_SetCard0 and
 * up. UpdateView takes either a TrainTargetVo, whose card fighting values are summed here, or a
 * monster list with a total supplied by the caller. Each path fills the slots in order, hides the
 * rest and flags the UIGrid to lay itself out again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UITrainingCampInstructionGuai : IDispose
{
    internal GameObject go;

    private UIGrid grid;

    private UILabel title;

    private UILabel Fight;

    private List<UITrainingCampCardBase> cardList = new List<UITrainingCampCardBase>();

    public UITrainingCampInstructionGuai(GameObject go)
    {
        this.go = go;
        this.title = GameObjectUtil.FindChildComponent<UILabel>(go, "Label");
        this.Fight = GameObjectUtil.FindChildComponent<UILabel>(go, "Fight");
        Transform transform = GameObjectUtil.FindChildTrans(go, "Grid");
        this.grid = transform.GetComponent<UIGrid>();
        int childCount = transform.childCount;
        int i = 0;
        while (i < childCount)
        {
            this.cardList.Add(new UITrainingCampCardBase(GameObjectUtil.FindChildGO(transform, "PART_SetCard" + i)));
            i++;
        }
    }

    public void UpdateView(UITrainingCampNetVo.TrainTargetVo vo)
    {
        // With no target, the title gets an empty name and every slot is hidden; the Fight label
        // keeps its last text.
        if (vo == null)
        {
            this.title.text = Language.text("ui_training_InstructionTitle", new object[]
            {
                string.Empty
            });
            for (int i = 0; i < this.cardList.Count; i++)
            {
                this.cardList[i].go.SetActive(false);
            }
            return;
        }
        this.title.text = Language.text("ui_training_InstructionTitle", new object[]
        {
            vo.provideName
        });
        this.Fight.text = vo.cards.Sum((CardVo a) => a.fighting).ToString();
        int count = vo.cards.Count;
        for (int j = 0; j < count; j++)
        {
            this.cardList[j].UpdateData(vo.cards[j]);
        }
        count = this.cardList.Count;
        for (int k = vo.cards.Count; k < count; k++)
        {
            this.cardList[k].go.SetActive(false);
        }
        // repositionNow asks the UIGrid to lay out its children again after the visibility changes
        // above.
        this.grid.repositionNow = true;
    }

    public void Dispose()
    {
        if (this.cardList != null)
        {
            this.cardList.ForEach(delegate(UITrainingCampCardBase card)
            {
                card.Dispose();
            });
        }
    }

    internal void UpdateView(List<MonsterCfg> monsters, int fight)
    {
        this.Fight.text = fight.ToString();
        int count = monsters.Count;
        for (int i = 0; i < count; i++)
        {
            // Monsters beyond the slot count are dropped; the hiding loop below then starts past
            // the last slot and does nothing.
            if (i >= this.cardList.Count)
            {
                break;
            }
            this.cardList[i].UpdateData(monsters[i]);
        }
        count = this.cardList.Count;
        for (int j = monsters.Count; j < count; j++)
        {
            this.cardList[j].go.SetActive(false);
        }
        this.grid.repositionNow = true;
    }
}
