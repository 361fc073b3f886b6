/*
 * Shows a row of reward slots, one UIBagItem for each child of Offset/Grid, named PART_Item0,
 * PART_Item1 and so on. UpdateCampData fills them from a training stage's box drops, and
 * UpdateData fills them from a reward config placed at a given local position; both hide the slots
 * left over. Dispose passes through to every item.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITrainingCampInstructionBox : IDispose
{
    internal GameObject go;

    private List<UIBagItem> itemList = new List<UIBagItem>();

    public UITrainingCampInstructionBox(GameObject go)
    {
        this.go = go;
        Transform transform = GameObjectUtil.FindChildTrans(go, "Offset/Grid");
        int childCount = transform.childCount;
        int i = 0;
        while (i < childCount)
        {
            this.itemList.Add(new UIBagItem(GameObjectUtil.FindChildGO(transform, "PART_Item" + i)));
            i++;
        }
    }

    public void UpdateCampData(int index)
    {
        // The TrainCfg found by index supplies the drop list; slots past its end are hidden rather
        // than cleared.
        List<DropOutCfg> boxOutCfg = BaseCfgHelper<TrainCfgHelper, TrainCfg>.instance.GetCfg(index).BoxOutCfg;
        int count = this.itemList.Count;
        int count2 = boxOutCfg.Count;
        for (int i = 0; i < count; i++)
        {
            if (i >= count2)
            {
                this.itemList[i].go.SetActive(false);
            }
            else
            {
                this.itemList[i].UpdateItem(boxOutCfg[i]);
            }
        }
    }

    public void Dispose()
    {
        if (this.itemList != null)
        {
            this.itemList.ForEach(delegate(UIBagItem item)
            {
                item.Dispose();
            });
        }
    }

    internal void UpdateData(RewardCfg rewardCfg, Vector3 position = default(Vector3))
    {
        this.go.transform.localPosition = position;
        int count = rewardCfg.AllMoney.Count;
        // Money entries fill the first slots and drop entries follow them. Example: 2 money
        // entries, 3 drops and 6 slots give money in slots 0-1, OutCfg[0..2] in slots 2-4, and
        // slot 5 hidden.
        int num = rewardCfg.OutCfg.Count + count;
        int count2 = this.itemList.Count;
        for (int i = 0; i < count2; i++)
        {
            if (i < count)
            {
                this.itemList[i].UpdateItem((int)rewardCfg.AllMoney[i].type, rewardCfg.AllMoney[i].num);
            }
            else
            {
                if (i < num)
                {
                    this.itemList[i].UpdateItem(rewardCfg.OutCfg[i - count]);
                }
                else
                {
                    this.itemList[i].go.SetActive(false);
                }
            }
        }
    }
}
