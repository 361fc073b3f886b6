/*
 * Binds one row of the rank-arena list and decides which actions the row offers.
 * OnBindItemElements caches the child widgets once and wires click handlers that read myData at
 * click time, so each click acts on the data last given to UpdateItem. UpdateItem draws rank,
 * icon, title, name and power, then picks the button layout: IsTopTen when the player's own rank
 * is 10 or better, SetTopTen otherwise. Both layouts read the player's own rank from
 * UIJJCRankDataMgr and compare the row's player id with the local player's guid.
 */
using UIFramework;
using UnityEngine;

public class UIJJCRankingItem : GridPartItem, IDispose
{
    public UIJJCRankNetVo.ArenaRoleVo myData;

    private UISprite Di;
    private UISprite NumberSprite;
    private UILabel NumberLabel;
    private UISprite RankColour;
    //其他玩家
    private UITexture PlayerIcon;
    private UITexture PlayerTitleBox;
    private UILabel PlayerName;
    private UILabel PowerNum;
    
    //按钮
    private GameObject CheckBtn;
    private GameObject ChallengeBtn;
    private GameObject SweepBtn;

    private GameObject MySelf;

    private UIGrid BtnGrid;

    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go,parent);
        Di = go.GetComponent<UISprite>();
        NumberSprite = GameObjectUtil.FindChildComponent<UISprite>(go, "NumberSprite");
        NumberLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "NumberLabel");
        RankColour = GameObjectUtil.FindChildComponent<UISprite>(go, "RankColour");

        //其他玩家
        PlayerIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "Other/PlayerIcon");
        PlayerTitleBox = GameObjectUtil.FindChildComponent<UITexture>(go, "Other/PlayerTitleBox");
        PlayerName = GameObjectUtil.FindChildComponent<UILabel>(go, "Other/PlayerName");
        PowerNum = GameObjectUtil.FindChildComponent<UILabel>(go, "Other/Power/Num");

        //按钮
        BtnGrid = GameObjectUtil.FindChildComponent<UIGrid>(go, "BTN");
        CheckBtn = GameObjectUtil.FindChild(go, "BTN/checkBtn");
        ChallengeBtn = GameObjectUtil.FindChild(go, "BTN/ChallengeBtn");
        SweepBtn = GameObjectUtil.FindChild(go, "BTN/SweepBtn");

        MySelf = GameObjectUtil.FindChild(go, "Myself");

        MyEventListener.Get(CheckBtn).onClick = delegate(GameObject g)
        {
            UIJJCRankRequest.GetRoleInfo(myData.playerId);
        };

        MyEventListener.Get(ChallengeBtn).onClick = delegate (GameObject g)
        {
            // Battles left are checked before team size; the team needs at least 5 cards from
            // UIJJCDataMgr, else a tip shows and nothing is sent.
            if (PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.restBattleCount <= 0)
            {
                UIDialog.JustShowText("ui_jjc_count_zero"); 
            }
            else
            {
                if (PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.cardIdList.Count < 5)  //上阵卡牌不够
                {
                    UIDialog.JustShowText("ui_jjc2_notHeroTips");
                    return;
                }
                UIJJCRankRequest.Fight(myData.rank, myData.playerId);
            }
        };

        MyEventListener.Get(SweepBtn).onClick = delegate(GameObject g)
        {
            UIJJCRankRequest.ArenaSweep(myData.rank, myData.playerId);
        };
    }

    public override void UpdateItem(object itemData)
    {
        UIJJCRankNetVo.ArenaRoleVo Data = itemData as UIJJCRankNetVo.ArenaRoleVo;
        UpdateItem(Data);
    }

    public void UpdateItem(UIJJCRankNetVo.ArenaRoleVo data)
    {
        go.name = "item_" + index;
        myData = data;
        // Ranks 1 to 3 show a picture and a coloured background, and other ranks show the number
        // as text. Rank 2 shows the sprite, rank 4 the label.
        bool isTop3 = data.rank <= 3;
        NumberLabel.gameObject.SetActive(!isTop3);
        NumberSprite.gameObject.SetActive(isTop3);
        RankColour.gameObject.SetActive(isTop3);
        if (isTop3)
        {
            NumberSprite.spriteName = UIJJCUtil.GetTop3Textrue(data.rank);
            RankColour.spriteName = UIJJCUtil.GetTop3BackGround(data.rank);
        }
        else
        {
            NumberLabel.text = data.rank.ToString();
        }

        PlayerIcon.mainTexture = AssetMgr.LoadIcon(data.icon);
        // A null or empty title clears the frame texture instead of loading one.
        PlayerTitleBox.mainTexture = string.IsNullOrEmpty(data.title) ? null : AssetMgr.LoadTexture(data.title);
        PlayerName.text = data.playerName;
        PowerNum.text = data.fight.ToString();

        // The layout depends on the player's own rank, not only the row's: at own rank 10 or
        // better, every row uses the top-ten layout.
        if(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.myRank <= 10)
        {
            IsTopTen();
        }
        else
        {
            SetTopTen(myData.rank <= 10);
        }
        
    }

    /// <summary>
    /// For own rank 15 and row rank 8: view on, challenge on (15 is at most 20), sweep off (15 is
    /// not below 8). For own rank 25 and row rank 30: view off, challenge on, sweep on.
    /// </summary>
    public void SetTopTen(bool isTopTen)
    {
        if (isTopTen)
        {
            Di.spriteName = "排名底框绿";
        }
        else
        {
            Di.spriteName = "排名底框蓝";
        }
        if(PlayerData.playerVo.guid == myData.playerId)
        {
            CheckBtn.SetActive(false);
            ChallengeBtn.SetActive(false);
            SweepBtn.SetActive(false);
            MySelf.SetActive(true);
        }
        else
        {
            CheckBtn.SetActive(isTopTen); //前十名有查看按钮,其余没有
            ChallengeBtn.SetActive(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.myRank <= 20 || !isTopTen);//玩家排名小于或等于20名时有挑战按钮，否则前十名没有挑战按钮
            SweepBtn.SetActive(PureSingleton<UIJJCRankDataMgr>.instance.JJCRankInfo.myRank < myData.rank);//自己的排名小于对方的排名时有扫荡按钮
            MySelf.SetActive(false);
        }
        // Reposition after toggling so the grid lays the buttons out again once their visibility
        // has changed.
        BtnGrid.Reposition();
    }

    /// <summary>
    /// Sweep is always hidden in this layout. The player's own row gets the self marker, and every
    /// other row gets view and challenge.
    /// </summary>
    public void IsTopTen()
    {
        Di.spriteName = "排名底框绿";
        SweepBtn.SetActive(false);
        ChallengeBtn.SetActive(!(PlayerData.playerVo.guid == myData.playerId)); //查看自己不会有挑战按钮
        CheckBtn.SetActive(!(PlayerData.playerVo.guid == myData.playerId));     //查看自己不会有查看按钮
        MySelf.SetActive(PlayerData.playerVo.guid == myData.playerId);
        BtnGrid.Reposition();
    }

    public void Dispose()
    {
    }
}
