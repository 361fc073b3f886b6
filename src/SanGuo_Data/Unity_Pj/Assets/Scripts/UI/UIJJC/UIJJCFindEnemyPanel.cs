/*
 * Drives the arena matchmaking screen: it shows the player's own icon, name and dan, then waits
 * for a match result. While waiting, a countdown runs, the enemy icon tween plays and the map
 * picture is shuffled at random. When UpdateMatchingData receives a result, it fills in the
 * opponent and plays the lightning effect. On timers it then locks in the real map with the
 * weather effect and checks every frame until battle init data is present, at which point it hides
 * itself and opens the battle-entry view. OnHidePanel removes the three timer handlers and drops
 * textures and effects so nothing keeps running against cleared fields.
 */
using System.Collections.Generic;
using UnityEngine;

using UIFramework;


public class UIJJCFindEnemyPanel : UIBasePanel
{
    private UITexture myTeamIcon;
    private UILabel myNameLabel;
    private UISprite myDanIcon;
    private UILabel myDanInforLabel;

    private UITexture enemyTeamIcon;
    private TweenPosition TP_enemyTeamIcon;
    private UILabel enemyNameLabel;
    private UISprite enemyDanIcon;
    private UILabel enemyDanInforLabel;

    private UITexture jjcMapIcon;
    private UILabel jjcMapNameLabel;

    private UITexture weatherIcon;
    private UILabel weatherLabel;

    private UILabel matchingDes;
    private UILabel WaitJoin;

    /// <summary>
    /// Five map textures loaded on each show and picked at random while searching; set to null on
    /// hide, after the MapRange handler that reads them has been removed.
    /// </summary>
    private List<Texture> allMap;

    //粒子
    private GameObject RandomMap;
    /// <summary>
    /// Cached weather effect; ConfirmWeatherFX loads it on first use, and OnHidePanel clears it so
    /// the next show loads it again.
    /// </summary>
    private GameObject FX_queren;

    private GameObject BjRank;
    /// <summary>
    /// Cached lightning effect, handled the same way by ConfirmEnemyFX and OnHidePanel.
    /// </summary>
    private GameObject FX_queren2;


    /// <summary>
    /// Countdown shown in WaitJoin, reset from WorldRule.arena_noRobot_Ptime on each show and
    /// lowered by one per SetWaitTime tick, never below 0.
    /// </summary>
    private int waitTime = 0;

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIPanelType.Secondary;
        m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
    }

    protected override void OnBindPanelElements()
    {
        myTeamIcon = transform.Find("ME/MyTeamIcon").GetComponent<UITexture>();
        myNameLabel = transform.Find("ME/MyName").GetComponent<UILabel>();
        myDanIcon = transform.Find("ME/JJCRank/RankIcon").GetComponent<UISprite>();
        myDanInforLabel = transform.Find("ME/RankInfor").GetComponent<UILabel>();

        BjRank = GameObjectUtil.FindChildGO(transform, "Enemy/BJ/BjRank");

        enemyTeamIcon = transform.Find("Enemy/EnemyIcon/Icon").GetComponent<UITexture>();
        // This tween animates the enemy icon while no opponent is known; UpdateMatchingData
        // enables it or stops it.
        TP_enemyTeamIcon =  enemyTeamIcon.GetComponent<TweenPosition>();
        enemyNameLabel = transform.Find("Enemy/EnemyName").GetComponent<UILabel>();
        enemyDanIcon = transform.Find("Enemy/JJCRank/RankIcon").GetComponent<UISprite>();
        enemyDanInforLabel = transform.Find("Enemy/RankInfor").GetComponent<UILabel>();

        RandomMap = GameObjectUtil.FindChildGO(transform, "RandomMap");

        jjcMapIcon = transform.Find("RandomMap/JJCMapIcon").GetComponent<UITexture>();
        jjcMapNameLabel = transform.Find("RandomMap/JJCMapName").GetComponent<UILabel>();

        weatherIcon = transform.Find("RandomMap/weather").GetComponent<UITexture>();
        weatherLabel = transform.Find("RandomMap/weather/Label").GetComponent<UILabel>();

        matchingDes = transform.Find("RandomMap/Sprite/Label").GetComponent<UILabel>();
        WaitJoin = transform.Find("RandomMap/Wait/WaitJoin").GetComponent<UILabel>();
    }

    protected override void AddDelegate()
    {
    }

    protected override void OnShowPanel()
    {
        // The countdown group is reactivated on every show because a found match hides it.
        transform.Find("RandomMap/Wait").gameObject.SetActive(true);

        waitTime = WorldRule.arena_noRobot_Ptime;

        myTeamIcon.mainTexture = AssetMgr.LoadIcon(PlayerData.playerVo.icon);
        myNameLabel.text = PlayerData.playerVo.name;

        DanCfg myDanCfg = DanCfgHelper.instance.GetCfg(PureSingleton<UIJJCDataMgr>.instance.JJCInfoVo.myDan);
        myDanIcon.spriteName = myDanCfg.icon;
        myDanInforLabel.text = myDanCfg.description;


        // A null result puts the panel into its searching state; a non-null result puts it
        // straight into the opponent-found state.
        UpdateMatchingData(PureSingleton<UIJJCDataMgr>.instance.matchingSVo);

        // MapRange, started by the call above through a timer, reads this list from its callback.
        allMap = new List<Texture>();
        for (int i = 1; i <= 5; i++)
        {
            // PadLeft gives two-digit names, e.g. i = 1 gives "JJCMap01" and i = 5 gives
            // "JJCMap05".
            allMap.Add(AssetMgr.LoadTexture("JJCMap" + i.ToString().PadLeft(2,'0')));
        }
    }


    /// <summary>
    /// Every field below is chosen by the same null test: while searching it keeps the old texture
    /// or sprite and shows the "jjc_matching" text, and with a result it shows the opponent, map
    /// and weather.
    /// </summary>
    public void UpdateMatchingData(UIJJCNetVo.MatchingResultSVo matchingSVo)
    {
        if (matchingSVo != null)
        {
            // Stops the searching tween and snaps the icon back to its local origin so the
            // opponent is shown at rest.
            TP_enemyTeamIcon.ResetToBeginning();
            TP_enemyTeamIcon.enabled = false;
            TP_enemyTeamIcon.transform.localPosition = Vector3.zero;
            ConfirmEnemyFX();
            transform.Find("RandomMap/Wait").gameObject.SetActive(false);
        }
        else
        {
            // Re-enabling the tween lets the enemy icon animate while searching.
            TP_enemyTeamIcon.enabled = true;
        }
        
        enemyTeamIcon.mainTexture = matchingSVo != null ? AssetMgr.LoadIcon(matchingSVo.targetIcon) : enemyTeamIcon.mainTexture;
        enemyNameLabel.text = matchingSVo != null ? matchingSVo.targetName : Language.text("jjc_matching");
        enemyDanIcon.spriteName = matchingSVo != null ? DanCfgHelper.instance.GetCfg(matchingSVo.targetDanId).icon : enemyDanIcon.spriteName;
        enemyDanInforLabel.text = matchingSVo != null ? DanCfgHelper.instance.GetCfg(matchingSVo.targetDanId).description : Language.text("jjc_matching");

        if (matchingSVo == null)
        {
            SetRange();
        }
        else
        {
            // The shuffle keeps running for another 1500 before CancelRange stops it and shows the
            // real map; the delegate captures matchingSVo, so it uses this result even if the data
            // manager's value changes.
            TimerBaseManager<TimerManager>.instance.DoOnce(1500, delegate ()
            {
                CancelRange(matchingSVo.mapCfg.icon);
            }, false);
        }

        jjcMapNameLabel.text = matchingSVo != null ? MapCfgHelper.instance.GetCfg(matchingSVo.mapId).name : Language.text("jjc_matching");
        weatherIcon.mainTexture = matchingSVo != null ? AssetMgr.LoadIcon(matchingSVo.weatherCfg.icon) : weatherIcon.mainTexture;
        weatherLabel.text = matchingSVo != null ? WeatherCfgHelper.instance.GetCfg(matchingSVo.weatherId).name : Language.text("jjc_matching");

        matchingDes.text = matchingSVo != null ? Language.text("battle_jjc_read_data") : Language.text("battle_jjc_mathing_competitors");
        WaitJoin.text = waitTime.ToString();

        // Ticks every 1000 to lower the countdown; this handler is removed only in OnHidePanel.
        TimerBaseManager<TimerManager>.instance.DoLoop(1000, SetWaitTime, true);

        if (matchingSVo != null)
        {
            // After 4500 it starts checking every frame instead of once, so it keeps waiting until
            // the data manager holds a non-null battleInitVo.
            TimerBaseManager<TimerManager>.instance.DoOnce(4500, delegate ()
            {
                TimerBaseManager<TimerManager>.instance.DoFrameLoop(1, ShowEnterBattle, false);
            }, false);
        }
    }

    /// <summary>
    /// Runs every frame once armed, and when battleInitVo is set it removes its own handler before
    /// hiding, so the battle-entry view is requested only once.
    /// </summary>
    private void ShowEnterBattle()
    {
        if (PureSingleton<UIJJCDataMgr>.instance.battleInitVo != null)
        {
            TimerManager.instance.RemoveHandler(ShowEnterBattle);
            Hide();
            MessageCenter.PostMessage(EMessage.Open_View, EPanelID.JJCEnterBattle);
        }
    }

    private void SetWaitTime()
    {
        // Example: 3 becomes 2, 1, 0, then stays 0 on later ticks because of the Max clamp.
        waitTime--;
        waitTime = Mathf.Max(waitTime,0);

        WaitJoin.text = waitTime.ToString();
    }


    /// <summary>
    /// 天气光
    /// </summary>
    private void ConfirmWeatherFX()
    {
        // Loaded once and reused while the panel stays shown.
        if (FX_queren == null)
        {
            FX_queren = AssetMgr.LoadFx("FX_queren");
        }
        GameObjectUtil.AddChild(RandomMap, FX_queren);
    }

    /// <summary>
    /// 闪电
    /// </summary>
    private void ConfirmEnemyFX()
    {
        if (FX_queren2 == null)
        {
            FX_queren2 = AssetMgr.LoadFx("FX_queren2");
        }
        GameObjectUtil.AddChild(BjRank, FX_queren2);
    }


    private void SetRange()
    {
        // Every 100 the map icon is swapped for a random texture from allMap, until CancelRange
        // removes this handler.
        TimerBaseManager<TimerManager>.instance.DoLoop(100, MapRange, false);
    }

    private void CancelRange(string icon)
    {
        // The shuffle must stop before the real map is set, or the next MapRange tick would
        // overwrite it.
        TimerManager.instance.RemoveHandler(MapRange);
        jjcMapIcon.mainTexture = AssetMgr.LoadTexture(icon);
        ConfirmWeatherFX();
    }

    private void MapRange()
    {
        // Random.Range with int bounds excludes the upper bound, so with five textures the index
        // is 0 to 4.
        jjcMapIcon.mainTexture = allMap[Random.Range(0, allMap.Count)];
    }

    protected override void OnHidePanel()
    {
        // All three timer callbacks touch fields that are cleared below, so they are removed
        // first.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(SetWaitTime);
        TimerBaseManager<TimerManager>.instance.RemoveHandler(ShowEnterBattle);
        TimerBaseManager<TimerManager>.instance.RemoveHandler(MapRange);

        // Unity's object bool check is also false for components that were destroyed.
        if (myTeamIcon)
        {
            myTeamIcon.mainTexture = null;
        }

        if (enemyTeamIcon)
        {
            enemyTeamIcon.mainTexture = null;
        }

        if (jjcMapIcon)
        {
            jjcMapIcon.mainTexture = null;
        }

        if (weatherIcon)
        {
            weatherIcon.mainTexture = null;
        }
        allMap = null;
        FX_queren = null;
        FX_queren2 = null;
        base.OnHidePanel();
        // Runs after the texture references are cleared so the textures left unreferenced can be
        // unloaded.
        Resources.UnloadUnusedAssets();
    }
}
