/*
 * Reward popup for the time-limited treasure activity, with a list of score-reward rows and a list
 * of rank-reward rows. UpdateView shows the popup, creates rows from prefabs loaded on first need,
 * and refreshes each row from all ScoreRewardCfg and ScoreRankRewardCfg entries. Each rank row
 * also gets the previous row's id, so its title can show a rank range. The close button only
 * deactivates the root object, and Dispose releases the rank rows.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;
/// <summary>
/// 限时寻访活动 奖励展示面板
/// </summary>
public class UIActivityRewardView : IDispose
{
    internal GameObject go;
    UIGrid paimingGrid;
    GameObject PART_ActPaiming;

    UIGrid jifenGrid;
    GameObject PART_ActJifen;

    List<UIActivityRankItem> rankList = new List<UIActivityRankItem>();
    List<UIActivityScoreItem> scoreList = new List<UIActivityScoreItem>();

    public UIActivityRewardView(GameObject go)
    {
        this.go = go;
        this.paimingGrid = GameObjectUtil.FindChildComponent<UIGrid>(go, "paimingPanel/Grid");
        this.jifenGrid = GameObjectUtil.FindChildComponent<UIGrid>(go, "jifenPanel/Grid");
        MyEventListener.Get(GameObjectUtil.FindChild(go, "ClosedBtn")).onClick = delegate (GameObject g)
        {
            HideView();
        };
    }

    public void UpdateView()
    {
        ShowView();

        List<ScoreRewardCfg> listCfg = BaseCfgHelper<ScoreRewardCfgHelper, ScoreRewardCfg>
            .instance.GetAllCfg();
        int length = listCfg.Count;
        // Score rows are only ever added. The loop starts at the current row count, so a repeat
        // call with the same config count builds nothing new.
        for (int i = scoreList.Count; i < length; i++)
        {
            CreateScoreRewardItem();
        }
        for (int i = 0; i < length; i++)
        {
            scoreList[i].UpdateItem(listCfg[i]);
        }

        List<ScoreRankRewardCfg> rankCfgs = BaseCfgHelper<ScoreRankRewardCfgHelper, ScoreRankRewardCfg>
            .instance.GetAllCfg();
        length = rankCfgs.Count;
        // Rank rows are built only while the list is empty, so they are created once, one per rank
        // config.
        if(rankList.Count == 0) for (int i = rankList.Count; i < length; i++)
        {
            CreateRankRewardItem();
        }

        // 刷新 第一位
        rankList[0].UpdateItem(rankCfgs[0], 0);

        // Each later row gets the previous config's id as lastId. For example, ids 3 and 10 give
        // the second row the range 4-10, and the first row, with lastId 0, covers 1 up to its own
        // id.
        for (int i = 1; i < length; i++)
        {
            rankList[i].UpdateItem(rankCfgs[i], rankCfgs[i - 1].id);
        }
    }

    private void CreateRankRewardItem()
    {
        // The prefab is loaded once and kept in the field for later rows.
        if (PART_ActPaiming == null)
        {
            PART_ActPaiming = AssetMgr.LoadUIPrefab("UI_Activity/PART_ActPaiming");
        }
        GameObject go = GameObjectUtil.AddChild(paimingGrid.gameObject, PART_ActPaiming);
        rankList.Add(new UIActivityRankItem(go));
    }


    private void CreateScoreRewardItem()
    {
        if (PART_ActJifen == null)
        {
            PART_ActJifen = AssetMgr.LoadUIPrefab("UI_Activity/PART_ActJifen");
        }
        GameObject go = GameObjectUtil.AddChild(jifenGrid.gameObject, PART_ActJifen);
        scoreList.Add(new UIActivityScoreItem(go));
    }

    public void ShowView()
    {
        go.SetActive(true);
    }

    public void HideView()
    {
        go.SetActive(false);
    }

    public void Dispose()
    {
        PART_ActPaiming = null;
        if (rankList != null)
        {
            rankList.ForEach((UIActivityRankItem item) => { item.Dispose(); });
        }
    }
}
