/*
 * Controls the battle settings strip: auto-battle toggle, speed button, chat button with its face
 * plane, menu button and countdown. The constructor uses the replay flag, player progress and
 * battle type to decide which buttons show and what Time.timeScale is, then syncs autoAI with the
 * toggle. Speed choices are the leading entries of WorldRule.client_auto_play_rate, and the saved
 * speedIndex cycles through them. timeBitmap is found only for JJC, FriendPk and TeamCopy, so
 * OnUpdate does nothing in other battles.
 */
using UnityEngine;
using battle;
using System.Collections.Generic;

public class UIBattleSetPanel
{
    UIGrid grid;

    UIToggle autoAi;

    Transform timeTf;
    GameObject speedUpBtn;
    public UIButton chatBtn;
    public Transform chatPlane;
    Transform transform;
    /// <summary>
    /// 自动战斗倍数选择表
    /// </summary>
    public List<float> client_auto_play_rate;

    private long _timestamp;
    private BitmapFont timeBitmap;
    private TweenScale tweenScale;

    public UIEventListener.VoidDelegate OnChatBtnClick;
    public UIBattleSetPanel(Transform transform)
    {
        this.transform = transform;
        grid = transform.Find("Grid").GetComponent<UIGrid>();
        autoAi = transform.Find("Grid/AutoBtn").GetComponent<UIToggle>();
        chatBtn = transform.Find("Grid/ChatBtn").GetComponent<UIButton>();
        speedUpBtn = transform.Find("Grid/SpeedUpBtn").gameObject;
        chatPlane = transform.Find("Grid/ChatBtn/ChatPlane");
        chatPlane.gameObject.AddComponent<UIBattleChatView>();
        // The VIP helper gives the number of rates kept, with a minimum of 1; a result of 0 still
        // keeps the first rate.
        client_auto_play_rate = WorldRule.client_auto_play_rate.GetRange(0, Mathf.Max(BaseCfgHelper<VIPCfgHelper, VIPCfg>.instance.GetBattlePlayRate(), 1));
        // The saved index is clamped to the last kept rate. For example, a saved 2 with two rates
        // becomes 1.
        SettingData.setting.speedIndex = Mathf.Min(client_auto_play_rate.Count - 1, SettingData.setting.speedIndex);
        timeTf = transform.Find("Time");
        // A replay shows the speed button, applies the saved rate, and hides chat and auto.
        if (HReplayBattleMgr.instance.replay)
        {
            speedUpBtn.gameObject.SetActive(true);
            SetSpeedRate();
            chatBtn.gameObject.SetActive(false);
            autoAi.gameObject.SetActive(false);
        }
        else
        {
            // The auto toggle is shown only past battle_to_level_auto progress. In ranking arena,
            // it also requires battle_Ranking_isAuto to be false. This arena check reads
            // UIPresetTeamMgr's battle type rather than mapInfo's.
            if (UICopyDataMgr.instance.nextPassMainId > WorldRule.battle_to_level_auto)
            {
                if (UIPresetTeamMgr.instance.battleType ==EBattleType.RANK_ARENA)
                {
                    autoAi.gameObject.SetActive(WorldRule.battle_Ranking_isAuto==false);
                }else
                {
                    autoAi.gameObject.SetActive(true);
                }
            }
            // JJC and FriendPk use the fixed battle_jjc_play_speed and no speed button. Their
            // countdown widgets are looked up here.
            if (mapInfo.battleType == EBattleType.JJC ||
                mapInfo.battleType == EBattleType.FriendPk)
            {
                chatBtn.gameObject.SetActive(true);
                Time.timeScale = WorldRule.battle_jjc_play_speed;
                timeBitmap = timeTf.Find("BitmapFont").GetComponent<BitmapFont>();
                tweenScale = timeBitmap.GetComponent<TweenScale>();
            }
            else if (mapInfo.battleType == EBattleType.RANK_ARENA)
            {
                Time.timeScale = WorldRule.battle_Ranking_spped;
            }
            else if (mapInfo.battleType == EBattleType.TeamCopy)
            {
                chatBtn.gameObject.SetActive(false);
                speedUpBtn.SetActive(true);
                Time.timeScale = WorldRule.battle_jjc_play_speed;
                timeBitmap = timeTf.Find("BitmapFont").GetComponent<BitmapFont>();
                tweenScale = timeBitmap.GetComponent<TweenScale>();
            }
            else
            {
                // Other battles below battle_to_level_speed progress are forced to the first rate
                // without activating the speed button.
                if (UICopyDataMgr.instance.nextPassMainId < WorldRule.battle_to_level_speed)
                {
                    SettingData.setting.speedIndex = 0;
                    SetSpeedRate();
                }
                else
                {
                    speedUpBtn.gameObject.SetActive(true);
                    SetSpeedRate();
                }

            }

        }

        grid.repositionNow = true;

        // A hidden toggle forces autoAI off. Otherwise auto is on if either the setting or the
        // current autoAI flag is on, and the result is written back to the manager.
        autoAi.value = (SettingData.setting.autoBattle || HBattleDataMgr.instance.autoAI) && autoAi.gameObject.activeSelf;
        HBattleDataMgr.instance.autoAI = autoAi.value;
        // The countdown starts from mapInfo.currEndTime.
        UpdateTime(HBattleDataMgr.instance.mapInfo.currEndTime);
        MyEventListener.Get(transform.Find("Grid/SetBtn").gameObject).onClick = delegate(GameObject go)
        {
            MessageCenter.PostMessage(EMessage.Open_View, UIFramework.EPanelID.BattleBackMenu);
        };

        MyEventListener.Get(speedUpBtn).onClick = this.OnSpeedUp;
        // Later toggle changes keep HBattleDataMgr.instance.autoAI in step.
        EventDelegate.Add(autoAi.onChange, delegate()
        {
            HBattleDataMgr.instance.autoAI = autoAi.value;
        });

        MyEventListener.Get(chatBtn.gameObject).onClick = delegate(GameObject go)
        {
            chatPlane.gameObject.SetActive(!chatPlane.gameObject.activeSelf);
        };
    }

    public void OnShowPanel()
    {
        transform.gameObject.SetActive(true);
    }

    public void OnHidePanel()
    {
        transform.gameObject.SetActive(false);
    }

    void OnSpeedUp(GameObject go)
    {
        // With three rates, the index runs 0, 1, 2 and then back to 0. Each press is saved.
        if (SettingData.setting.speedIndex == client_auto_play_rate.Count - 1)
        {
            SettingData.setting.speedIndex = 0;
        }
        else
        {
            SettingData.setting.speedIndex += 1;
        }
        SettingData.SaveUserSetting();
        SetSpeedRate();
    }
    /// <summary>
    /// All three Spritex markers are hidden, then the one for the index is shown and its rate
    /// becomes Time.timeScale. For example, index 1 shows Spritex2.
    /// </summary>
    private void SetSpeedRate()
    {
        for (int i = 0; i < 3; i++)
        {
            transform.Find("Grid/SpeedUpBtn/Spritex" + (i + 1)).gameObject.SetActive(false);
        }
        transform.Find("Grid/SpeedUpBtn/Spritex" + (SettingData.setting.speedIndex + 1)).gameObject.SetActive(true);
        Time.timeScale = client_auto_play_rate[SettingData.setting.speedIndex];
    }

    public void UpdateTime(long timestamp)
    {
        _timestamp = timestamp;
        OnUpdate();
    }

    /// <summary>
    /// timeDifference returns a string that is parsed as an int. At 10 or below, the scale tween
    /// runs; above 10, the tween stops and the scale resets to one. A negative value becomes "00",
    /// which hides the bitmap. The text is assigned only when it changes.
    /// </summary>
    public void OnUpdate()
    {
        if (timeBitmap)
        {
            string time = TimerUtils.timeDifference(_timestamp);
            if (int.Parse(time) <= 10)
            {
                tweenScale.enabled = true;
            }
            else
            {
                tweenScale.enabled = false;
                tweenScale.transform.localScale =Vector3.one;
            }
            if (int.Parse(time) < 0)
            {
                time = "00";
            }
            if (time != timeBitmap.text)
            {
                timeBitmap.text = time;
            }
            timeBitmap.gameObject.SetActive(timeBitmap.text != "00");

        }
    }


    /// <summary>
    /// This reads the manager's current map info on every access.
    /// </summary>
    public HBattleMapInfo mapInfo { get { return HBattleDataMgr.instance.mapInfo; } }
}
