/*
 * Wraps the head area of the battle overlay: the turn-order strip, round counter, buff view and,
 * in UnionBoss battles, a boss HP bar. The constructor adopts the existing PART_BattleHead child
 * as the first strip item. ResetActorOrder grows the pool with prefab instances as needed and
 * never removes any, only hiding extras. MP and rage updates find the item whose actorInfo equals
 * the actor's.
 */
using UnityEngine;
using System.Collections.Generic;
using battle;

public class UIBattleHeadPanel
{
    UIGrid grid;
    GameObject headGo;
    List<UIBattleHeadItem> itemList = new List<UIBattleHeadItem>();
    UILabel roundLabel;
    UIBattleBuffView buffView;
    Transform transform;
    UIBattleBossHpBar bossHpBar;
    GameObject partPrefab;
    public UIBattleHeadPanel(Transform transform)
    {
        this.transform = transform;
        grid = transform.Find("Head/LestCardPanel/Grid").GetComponent<UIGrid>();
        roundLabel = transform.Find("BJ/RoundNum").GetComponent<UILabel>();
        headGo = transform.Find("Head").gameObject;
        buffView = transform.Find("BuffView").gameObject.AddComponent<UIBattleBuffView>();
        // Index 0 of itemList is this pre-placed child. Every later item is instantiated under the
        // grid.
        UIBattleHeadItem playerItem = transform.Find("Head/PART_BattleHead").gameObject.AddComponent<UIBattleHeadItem>();
        itemList.Add(playerItem);
        // The boss bar exists only for UnionBoss battles. Otherwise bossHpBar stays null and
        // UpdateBossHp does nothing.
        if (HBattleDataMgr.instance.mapInfo.battleType == EBattleType.UnionBoss)
        {
            transform.Find("IfBoss").gameObject.SetActive(true);
            bossHpBar = transform.Find("IfBoss").gameObject.AddComponent<UIBattleBossHpBar>();
        }
    }
    public void OnShowPanel()
    {
        transform.gameObject.SetActive(true);
        UpdateRound();
    }

    public void OnHidePanel()
    {
        transform.gameObject.SetActive(false);
    }

    public void UpdateBossHp(int curHp)
    {
        if (bossHpBar != null)
            bossHpBar.UpdateBossHp(curHp);
    }

    public void UpdateBuff()
    {
        if (buffView != null)
            buffView.UpdateBuff();
    }

    public void BattleCampChange()
    {
        // The head strip is visible only while our group holds the turn.
        if (HBattleDataMgr.instance.curGroupId == HBattleDataMgr.instance.mapInfo.GetOurGroupId())
        {
            headGo.SetActive(true);
        }
        else
        {
            headGo.SetActive(false);
        }
    }

    public void UpdateRound()
    {
        // The text comes from TextUtil.GetProgressText with curRound and maxRound.
        if (roundLabel)
            roundLabel.text = TextUtil.GetProgressText(HBattleDataMgr.instance.curRound, HBattleDataMgr.instance.maxRound);
    }

    public void UpdateMp(HBattleActor actor)
    {
        // Items are matched with == on actorInfo. If no item matches, nothing is updated.
        UIBattleHeadItem item = itemList.Find(delegate(UIBattleHeadItem findItem)
        {
            return findItem.actorInfo == actor.actorInfo;
        });
        if (item != null)
            item.SetMp();
    }

    public void UpdateRage(HBattleActor actor)
    {
        UIBattleHeadItem item = itemList.Find(delegate(UIBattleHeadItem findItem)
        {
            return findItem.actorInfo == actor.actorInfo;
        });
        if (item != null)
            item.SetRage();
    }

    /// <summary>
    /// Display order is sortList order. With 1 pooled item and 4 actors, 3 items are created. A
    /// later call with 2 actors updates and shows items 0 and 1, and hides items 2 and 3 but keeps
    /// them. Each visible item is then grayed if its actor's idleEnd is set.
    /// </summary>
    public void ResetActorOrder(List<HBattleActorInfo> sortList)
    {
        int count = sortList.Count;
        if (itemList.Count < count)
        {
            for (int i = itemList.Count; i < count; i++)
            {
                itemList.Add(CreateActorItem());
            }
        }
        count = itemList.Count;
        for (int i = 0; i < count; i++)
        {
            if (i < sortList.Count)
            {
                itemList[i].gameObject.SetActive(true);
                itemList[i].UpdateActorInfo(sortList[i]);
            }
            else
            {
                itemList[i].gameObject.SetActive(false);
            }
        }
        // The grid lays out again after the items change visibility.
        grid.repositionNow = true;
        itemList.ForEach(delegate(UIBattleHeadItem headItem)
        {
            if (headItem.gameObject.activeSelf)
            {
                if (headItem.actorInfo.idleEnd)
                {
                    headItem.SetOrder(true);
                }
                else
                {
                    headItem.SetOrder(false);
                }
            }
        });
    }

    private UIBattleHeadItem CreateActorItem()
    {
        // The prefab is loaded on first use and cached for later creations.
        if (partPrefab == null)
            partPrefab = AssetMgr.LoadUIPrefab("UI_Battle/Fiexd/PART_BattleHead");
        GameObject go = GameObjectUtil.AddChild(grid.gameObject, partPrefab);
        return go.AddComponent<UIBattleHeadItem>();
    }
}
