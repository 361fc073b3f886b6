/*
 * Shows the current team-dungeon room. Each refresh reads the team from UITeamCopyDataMgr, looks
 * up its config by fubenId, and fills the title, coupons, level limit, summed fight power, cost,
 * member slots and button states. The two main buttons depend on role: the creator's acts as start
 * and is coloured only when the team is ready, and a member's toggles ready and cancel ready.
 * Invitations have a one-minute cooldown run by a timer, which is removed when the panel hides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UIFramework;
using UnityEngine;

public class UITCopyRoomPanel : UIBasePanel
{
    /// <summary>
    /// The owner sets these before AddDelegate, which copies their current values into the button
    /// listeners.
    /// </summary>
    public UIEventListener.VoidDelegate OnReady;
    public UIEventListener.VoidDelegate OnChange;
    public UIEventListener.VoidDelegate OnClose;

    UISprite TitleIcon;
    UILabel Title;

    UILabel EnterNum;

    UILabel Tips;

    UILabel LimitLevel;

    UILabel FightForce;

    List<UITCopyPlayerItem> players = new List<UITCopyPlayerItem>();

    UILabel CostNum;

    GameObject ChangeCard;

    GameObject Ready;
    UILabel ReadyBtnText;

    /// <summary>
    /// Backing field; the property setter pushes every change to all player slots.
    /// </summary>
    bool canInvitation;

    private bool CanInvitation
    {
        get { return canInvitation; }
        set
        {
            canInvitation = value;
            for (int i = 0; i < players.Count; i++)
            {
                players[i].SetInvitation(value);
            }
        }
    }
    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Secondary;
    }
    protected override void OnBindPanelElements()
    {
        TitleIcon = GameObjectUtil.FindChildComponent<UISprite>(transform, "Title");
        Title = GameObjectUtil.FindChildComponent<UILabel>(transform, "Title/Label");
        EnterNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Ruchangquan/NumLabel");
        Tips = GameObjectUtil.FindChildComponent<UILabel>(transform, "Ruchangquan/Label");
        LimitLevel = GameObjectUtil.FindChildComponent<UILabel>(transform, "limitLV");
        FightForce = GameObjectUtil.FindChildComponent<UILabel>(transform, "Instruction_guai/Fight");
        Transform playerGrid = transform.Find("Instruction_guai/PlayerGrid");
        for (int i = 0; i < playerGrid.childCount; i++)
        {
            // Slots are named from PART_TeamPlayer0 upward, and slot i shows team member i.
            players.Add(new UITCopyPlayerItem(GameObjectUtil.FindChildGO(playerGrid, "PART_TeamPlayer" + i)));
        }
        CostNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "CostRuchangquan/NumLabel");
        // The change-card and ready buttons are the objects named CreateRoomBtn and JoinRoomBtn.
        ChangeCard = GameObjectUtil.FindChildGO(transform, "CreateRoomBtn");
        Ready = GameObjectUtil.FindChildGO(transform, "JoinRoomBtn");
        ReadyBtnText = GameObjectUtil.FindChildComponent<UILabel>(Ready, "Label");
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(Ready).onClick = OnReady;
        MyEventListener.Get(ChangeCard).onClick = OnChange;
        MyEventListener.Get(GameObjectUtil.FindChildGO(transform, "Closed")).onClick = OnClose;
    }

    protected override void OnShowPanel()
    {
        RefreshPanel();
        // Each show re-enables invitations; any pending cooldown timer was removed in OnHidePanel.
        SetInvitation();
    }

    internal void RefreshPanel()
    {
        UITeamCopyNetVo.TeamVo teamVo = PureSingleton<UITeamCopyDataMgr>.instance.team;
        // With no team the panel keeps whatever it showed before.
        if (teamVo != null)
        {
            TeamCopyCfg cfg = BaseCfgHelper<TeamCopyCfgHelper, TeamCopyCfg>.instance.GetCfg(teamVo.fubenId);
            TitleIcon.spriteName = UITeamCopyUtil.GetTitleIcon(cfg.type);
            Title.text = cfg.FubenName;
            RefreshEnterNum();
            Tips.text = Language.text("ui_teamCopy_time", WorldRule.addCoupon_time);
            LimitLevel.text = Language.text("ui_teamCopy_limitLv", cfg.openLv);
            // Fight power is the sum of totalFight over the current members; for example, 1200,
            // 900 and 1500 show 3600.
            FightForce.text = teamVo.teamMembers.Sum(a => a.totalFight).ToString();
            CostNum.text = cfg.costCoupon.ToString();
            SetPlayer();
            SetBtnType();
        }
    }

    internal void RefreshEnterNum()
    {
        EnterNum.text = UITeamCopyUtil.GetEnterNum();
    }

    private void SetBtnType()
    {
        UITeamCopyNetVo.TeamVo teamVo = PureSingleton<UITeamCopyDataMgr>.instance.team;
        // The creator gets the start button; other members get ready or cancel ready.
        if (teamVo.createPlayerId == PlayerData.playerVo.guid)
        {
            ReadyBtnText.text = Language.text("ui_teamCopy_room_start");
            ColorUtil.Colour(ChangeCard);
            // Start is possible only with exactly three members.
            bool isCan = teamVo.teamMembers.Count == 3;
            if (isCan)
            {
                // Every other member must be ready, while the creator is checked only for
                // providing at least two cards; for example, a creator with 2 cards and one
                // unready member still greys the button.
                for (int i = 0; i < teamVo.teamMembers.Count; i++)
                {
                    if (teamVo.teamMembers[i].playerId != PlayerData.playerVo.guid)
                    {
                        if (!teamVo.teamMembers[i].isReady)
                        {
                            isCan = false;
                            break;
                        }
                    }
                    else
                    {
                        if (teamVo.teamMembers[i].rrovideCards.Count < 2)
                        {
                            isCan = false;
                            break;
                        }
                    }
                }
            }
            if (isCan)
            {
                ColorUtil.Colour(Ready);
            }
            else
            {
                ColorUtil.Gray(Ready, true);
            }
        }
        else
        {
            UITeamCopyNetVo.TeamMemberVo myMember = teamVo.teamMembers.Find(a => a.playerId == PlayerData.playerVo.guid);
            if (myMember == null)
            {
                OutLog.LogError("my member message is null  --- UITCopyRoomPanel.cs");
            }
            else
            {
                // A ready member's change-card button is greyed and the main button turns into
                // cancel ready.
                if (myMember.isReady)
                {
                    ColorUtil.Gray(ChangeCard, true);
                    ReadyBtnText.text = Language.text("ui_teamCopy_room_cancelReady");
                }
                else
                {
                    ColorUtil.Colour(ChangeCard);
                    ReadyBtnText.text = Language.text("ui_teamCopy_room_ready");
                }
                // Fewer than two provided cards greys the ready button whether or not the member
                // is ready.
                if (myMember.rrovideCards.Count < 2)
                {
                    ColorUtil.Gray(Ready, true);
                }
                else
                {
                    ColorUtil.Colour(Ready);
                }
            }
        }
    }

    internal void SetPlayer()
    {
        UITeamCopyNetVo.TeamVo teamVo = PureSingleton<UITeamCopyDataMgr>.instance.team;
        // Slots past the member count are given null, which shows their invite buttons.
        for (int i = 0; i < players.Count; i++)
        {
            if (i < teamVo.teamMembers.Count)
            {
                players[i].UpdateItem(teamVo.teamMembers[i]);
            }
            else
            {
                players[i].UpdateItem(null);
            }
        }
    }

    internal void InvitationSuccess()
    {
        CanInvitation = false;
        // Invitations are greyed for 60000 ms, one minute, after which SetInvitation turns them
        // back on.
        TimerBaseManager<TimerManager>.instance.DoOnce(60000, SetInvitation);
    }

    void SetInvitation()
    {
        CanInvitation = true;
    }

    protected override void OnHidePanel()
    {
        // Removing the pending timer on hide stops it calling back into a hidden panel; the next
        // show re-enables invitations itself.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(SetInvitation);
    }
}
