/*
 * Fills the guild boss damage ranking popup. UIGuildBossRankView holds one UIGuildBossRankItem for
 * each child of First5Grid, plus rows for the last-hit player and the local player. UpdateView
 * reads the damage rank from the guild data manager each time it opens, fills rows in list order
 * and hides any row that has no entry. Each row shows a medal sprite for ranks 1 to 3, a number
 * for lower ranks, and a kill icon in place of both for the last hit.
 */
using System.Collections.Generic;

public class UIGuildBossRankItem : IDispose
{
    internal UnityEngine.GameObject go;
    UISprite NumberSprite;
    UILabel NumberLabel;
    UnityEngine.GameObject KillICon;
    UITexture PlayerIcon;
    UILabel PlayerName;
    UILabel HitNum;

    public UIGuildBossRankItem(UnityEngine.GameObject go)
    {
        this.go = go;
        NumberSprite = GameObjectUtil.FindChildComponent<UISprite>(go, "NumberSprite");
        NumberLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "NumberLabel");
        KillICon = GameObjectUtil.FindChild(go, "KillICon");
        PlayerIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "OtherIcon/PlayerIcon");
        PlayerName = GameObjectUtil.FindChildComponent<UILabel>(go, "PlayerName");
        HitNum = GameObjectUtil.FindChildComponent<UILabel>(go, "HitNum/Num");
    }

    /// <summary>
    /// Fills a row from a server entry; when infoVo is null both the icon and the name are cleared
    /// rather than left from a previous use.
    /// </summary>
    public void UpdateItem(UIGuildNetVo.DamageRankVo rank,bool isKill= false)
    {
        go.SetActive(true);
        SetIcon(rank.rank, isKill);
        PlayerIcon.mainTexture = rank.infoVo == null ? null : AssetMgr.LoadIcon(rank.infoVo.icon);
        PlayerName.text = rank.infoVo == null ? null : rank.infoVo.name;
        HitNum.text = rank.damage.ToString();
    }

    /// <summary>
    /// A kill row hides both rank widgets; otherwise rank 2 shows the top-three sprite and rank 7
    /// shows the label "7".
    /// </summary>
    void SetIcon(int rank,bool isKill)
    {
        KillICon.SetActive(isKill);
        if (isKill)
        {
            NumberSprite.gameObject.SetActive(false);
            NumberLabel.gameObject.SetActive(false);
        }
        else
        {
            var isTop3 = rank <= 3;
            NumberSprite.gameObject.SetActive(isTop3);
            NumberLabel.gameObject.SetActive(!isTop3);
            if (isTop3)
            {
               
                NumberSprite.spriteName = UIJJCUtil.GetTop3Textrue(rank);
            }
            else
            {
                NumberLabel.text = rank.ToString();
            }
        }
    }

    /// <summary>
    /// Fills the row for the local player from PlayerData; a rank of 0 means the player has no
    /// place in the ranking, so the row is hidden.
    /// </summary>
    public void UpdateItem(int rank,int hitNum)
    {
        if (rank == 0)
        {
            HideItem();
            return;
        }
        go.SetActive(true);
        SetIcon(rank ,false);
        PlayerIcon.mainTexture = AssetMgr.LoadIcon(PlayerData.playerVo.icon);
        PlayerName.text = PlayerData.playerVo.name;
        HitNum.text = hitNum.ToString();
        
    }

    public void HideItem()
    {
        go.SetActive(false);
    }

    /// <summary>
    /// Releases only the icon texture reference; the row's objects stay in place.
    /// </summary>
    public void Dispose()
    {
        PlayerIcon.mainTexture = null;
    }
}

public class UIGuildBossRankView 
{
    UnityEngine.GameObject go;
    List<UIGuildBossRankItem> Top5Rank = new List<UIGuildBossRankItem>();
    UIGuildBossRankItem LastKill;
    UIGuildBossRankItem MyRank;

    public UIGuildBossRankView(UnityEngine.GameObject go)
    {
        this.go = go;
        var gridTrans = GameObjectUtil.FindChildTrans(go, "First5Grid");
        var rankCount = gridTrans.childCount;
        for (int i = 0; i < rankCount; i++)
        {
            Top5Rank.Add(new UIGuildBossRankItem(GameObjectUtil.FindChildGO(gridTrans, "PART_Rank" + i)));
        }

        LastKill = new UIGuildBossRankItem(GameObjectUtil.FindChild(go, "KillGrid/PART_Rank"));
        MyRank = new UIGuildBossRankItem(GameObjectUtil.FindChild(go, "MyRankGrid/PART_Rank"));

        MyEventListener.Get(GameObjectUtil.FindChild(go, "ClosedBtn")).onClick = g => HideView();
    }

    /// <summary>
    /// With 5 rows and 3 entries, rows 0 to 2 are filled and rows 3 and 4 hidden; a null list
    /// counts as empty, and entries beyond the row count are not shown.
    /// </summary>
    public void UpdateView()
    {
        go.SetActive(true);
        var allCount = Top5Rank.Count;
        var data = PureSingleton<UIGuildDataMgr>.instance.damageRank;
        var dataCount = data.damageList == null ? 0 : data.damageList.Count;
        for (int i = 0; i < allCount; i++)
        {
            if (i >= dataCount)
            {
                Top5Rank[i].HideItem();
            }
            else
            {
                Top5Rank[i].UpdateItem(data.damageList[i]);
            }
        }
        // No last-hit entry hides the kill row instead of showing stale data.
        if (data.lastDamage == null)
        {
            LastKill.HideItem();
        }
        else
        {
            LastKill.UpdateItem(data.lastDamage, true);
        }
        
        MyRank.UpdateItem(data.myRank, data.damage);
    }

    public void HideView()
    {
        go.SetActive(false);
    }
}
