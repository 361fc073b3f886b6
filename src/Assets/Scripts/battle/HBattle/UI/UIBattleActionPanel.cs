/*
 * Drives the battle action button panel for the current acting actor, whose data it always reads
 * through HBattleDataMgr instead of caching it. The constructor looks up the child buttons, adds a
 * UIActionToggle to each skill or move button, and wires click and long-press callbacks. A click
 * switches HActorActionMgr to the matching EActorAction. A press opens or hides a skill tip panel.
 * OnActionStateChange, CheckBtnState and OnActivityActorChange refresh icons, disabled states, the
 * highlighted toggle and the merge button's show or hide animation. Highlighting is not done here:
 * it is posted as a Battle_Action_Toggle_Change message that carries the toggle.
 */
using UnityEngine;
using battle;
using UIFramework;

public class UIBattleActionPanel
{
    private UIButton idleBtn;                 /*退出移动状态*/
    private UIButton backBtn;                 /*悔棋*/
    private UIActionToggle moveToggle;        /*移动状态切换*/
    private UIActionToggle attackSkillToggle; /*攻击技能状态切换*/
    private UIActionToggle activeSkillToggle; /*主动技能状态切换*/
    private UIActionToggle superSkillToggle;  /*必杀技能状态切换*/
    private UIActionToggle mergeSkillToggle;  /*组合技能状态切换*/
    private UIActionToggle spiritSkill1Toggle;  /*精灵技能状态切换*/
    private UIActionToggle spiritSkill2Toggle;  /*精灵技能状态切换*/

    /// <summary>
    /// Animation on the merge skill button; PlayMergeAnimation plays it forward to show the button
    /// and in reverse before hiding it.
    /// </summary>
    public Animation mergeAnimation;
    public Animation actionAnimation;
    private bool spritSkillState = false;

    private Transform transform;

    /// <summary>
    /// The transform must contain every child path searched below; a missing path makes Find return
    /// null and the following GetComponent call throws.
    /// </summary>
    public UIBattleActionPanel(Transform transform)
    {
        this.transform = transform;

        mergeAnimation = transform.Find("Guide_MergeSkillBtn").GetComponent<Animation>();//聚气动画
        actionAnimation = transform.Find("BJD").GetComponent<Animation>();

        idleBtn = transform.Find("BJD/Guide_IdleBtn").gameObject.GetComponent<UIButton>();
        backBtn = transform.Find("BJD/Button/Guide_BackBtn").gameObject.GetComponent<UIButton>();

        // Every toggle gets the same two callbacks, so OnToggleClick and OnTogglePress tell the
        // buttons apart by comparing references with these fields.
        moveToggle = transform.Find("BJD/Button/Guide_MoveBtn").gameObject.AddComponent<UIActionToggle>().SetCallback(OnToggleClick, OnTogglePress);
        attackSkillToggle = transform.Find("BJD/3Battom/Guide_AttackSkillBtn").gameObject.AddComponent<UIActionToggle>().SetCallback(OnToggleClick, OnTogglePress);
        activeSkillToggle = transform.Find("BJD/3Battom/Guide_ActiveSkillBtn").gameObject.AddComponent<UIActionToggle>().SetCallback(OnToggleClick, OnTogglePress);
        superSkillToggle = transform.Find("BJD/3Battom/Guide_SuperSkillBtn").gameObject.AddComponent<UIActionToggle>().SetCallback(OnToggleClick, OnTogglePress);
        mergeSkillToggle = transform.Find("Guide_MergeSkillBtn").gameObject.AddComponent<UIActionToggle>().SetCallback(OnToggleClick, OnTogglePress);
        spiritSkill1Toggle = transform.Find("BJD/Button/Guide_SpiritSkill1").gameObject.AddComponent<UIActionToggle>().SetCallback(OnToggleClick, OnTogglePress);
        spiritSkill2Toggle = transform.Find("BJD/Button/Guide_SpiritSkill2").gameObject.AddComponent<UIActionToggle>().SetCallback(OnToggleClick, OnTogglePress);

        // The undo button starts hidden; OnBackMove later shows either it or the move toggle.
        backBtn.gameObject.SetActive(false);

        // The move toggle is posted as the initial selection; OnActionStateChange can then replace
        // it with the toggle for the current actor's action.
        MessageCenter.PostMessage(EMessage.Battle_Action_Toggle_Change, moveToggle);
        OnActionStateChange();

        MyEventListener.Get(backBtn.gameObject).onClick = (GameObject go) =>
            {
                // The undo only acts while the data manager's actorActive flag is false: it clears
                // the quads and sends a CardMove request with the actor's cloned path list.
                if (!HBattleDataMgr.instance.actorActive)
                {
                    HBattleQuadMgr.instance.ClearAll();
                    HBattleRequest.CardMove(curActorInfo.groupId, curActorInfo.cardId, curActor.actorMove.clonePathList, false);
                }

            };

        MyEventListener.Get(idleBtn.gameObject).onClick = OnSwitchIdle;
    }

    public void OnShowPanel()
    {
        // Reactivates the panel and refreshes it for whoever is acting now, since the actor may
        // have changed while the panel was hidden.
        transform.gameObject.SetActive(true);
        OnActivityActorChange(HBattleDataMgr.instance.curActivityActor);
    }

    public void OnHidePanel()
    {
        transform.gameObject.SetActive(false);
    }

    // UI点击按钮
    private void OnToggleClick(UIActionToggle toggle)
    {
        // Each branch also needs a current actor, so clicks made while no actor is active are
        // ignored; a toggle that matches no branch does nothing either.
        if (toggle == moveToggle && curActor != null)
        {
            HActorActionMgr.instance.SwitchState(EActorAction.Move);
        }
        else if (toggle == attackSkillToggle && curActor != null)
        {
            HActorActionMgr.instance.SwitchState(EActorAction.Attack);
        }
        else if (toggle == activeSkillToggle && curActor != null)
        {
            HActorActionMgr.instance.SwitchState(EActorAction.Active);
        }
        else if (toggle == superSkillToggle && curActor != null)
        {
            HActorActionMgr.instance.SwitchState(EActorAction.Super);
        }
        else if (toggle == mergeSkillToggle && curActor != null)
        {
            HActorActionMgr.instance.SwitchState(EActorAction.Merge);
        }
        else if (toggle == spiritSkill1Toggle && curActor != null)
        {
            HActorActionMgr.instance.SwitchState(EActorAction.ActiveSpirit1);
        }
        else if (toggle == spiritSkill2Toggle && curActor != null)
        {
            HActorActionMgr.instance.SwitchState(EActorAction.ActiveSpirit2);
        }



    }

    // UI长按按钮
    private void OnTogglePress(UIActionToggle toggle, bool isPress)
    {
        // Only the attack, active, super, merge and first spirit toggles produce a tip; for any
        // other toggle tipsVo stays null and the press is ignored.
        SkillTipsVo tipsVo = null;
        if (toggle == attackSkillToggle)
        {
            tipsVo = new SkillTipsVo(curActorInfo.attackSkill, toggle.transform.UIPosition(), Vector2.zero);
        }
        else if (toggle == activeSkillToggle)
        {
            tipsVo = new SkillTipsVo(curActorInfo.activeSkill, toggle.transform.UIPosition(), Vector2.zero);
        }
        else if (toggle == superSkillToggle)
        {
            tipsVo = new SkillTipsVo(curActorInfo.superSkill, toggle.transform.UIPosition(), Vector2.zero);
        }
        else if (toggle == mergeSkillToggle)
        {
            tipsVo = new SkillTipsVo(curActorInfo.mergeSkill, toggle.transform.UIPosition(), Vector2.zero);
        }
        else if (toggle == spiritSkill1Toggle)
        {
            tipsVo = new SkillTipsVo(curActorInfo.activeSpiritSkill1, toggle.transform.UIPosition(), Vector2.zero);
        }

        if (tipsVo != null)
        {
            // Pressing opens the SkillTips panel at the toggle's UI position and releasing hides
            // it, so the tip lasts only as long as the press.
            if (isPress)
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.SkillTips, new PanelData(tipsVo));
            }
            else
            {
                MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.SkillTips);
            }
        }
    }

    // 行动状态变化
    public void OnActionStateChange()
    {
        // Enemy actors get no refresh, so the buttons keep showing the last friendly actor's
        // state.
        if (curActor == null || curActorInfo.isEnemy)
            return;

        SetButtonIcon();
        // curActor is an HBattleActor, so this resolves to the private overload that also checks
        // the actor is the active one.
        CheckBtnState(curActor);

        // 刷新按钮动画
        switch (curActorInfo.curAction)
        {
            // Whatever the actor's current action is, the matching toggle is posted as the
            // selected one; an action outside these cases posts nothing.
            case EActorAction.Move:
                MessageCenter.PostMessage(EMessage.Battle_Action_Toggle_Change, moveToggle);
                break;
            case EActorAction.Attack:
                MessageCenter.PostMessage(EMessage.Battle_Action_Toggle_Change, attackSkillToggle);
                break;
            case EActorAction.Active:
                MessageCenter.PostMessage(EMessage.Battle_Action_Toggle_Change, activeSkillToggle);
                break;
            case EActorAction.Super:
                MessageCenter.PostMessage(EMessage.Battle_Action_Toggle_Change, superSkillToggle);
                break;
            case EActorAction.Merge:
                MessageCenter.PostMessage(EMessage.Battle_Action_Toggle_Change, mergeSkillToggle);
                break;
            case EActorAction.ActiveSpirit1:
                MessageCenter.PostMessage(EMessage.Battle_Action_Toggle_Change, spiritSkill1Toggle);
                break;
            case EActorAction.ActiveSpirit2:
                MessageCenter.PostMessage(EMessage.Battle_Action_Toggle_Change, spiritSkill2Toggle);
                break;
        }
    }

    // 检测行动状态
    public void CheckBtnState(HBattleActorInfo mActorInfo)
    {
        // Only the current actor's info is applied; a refresh for any other actor is dropped.
        if (mActorInfo != HBattleDataMgr.instance.curActorInfo)
            return;

        PlayMergeAnimation();

        // Every toggle except merge is re-enabled first and then disabled by its End flag, so a
        // flag cleared since the last refresh enables the button again. The merge button is
        // handled by PlayMergeAnimation instead.
        moveToggle.disabled = false;
        attackSkillToggle.disabled = false;
        activeSkillToggle.disabled = false;
        spiritSkill1Toggle.disabled = false;
        spiritSkill2Toggle.disabled = false;
        superSkillToggle.disabled = false;

        if (curActorInfo.moveEnd)
            moveToggle.disabled = true;
        if (curActorInfo.attackSkillEnd)
            attackSkillToggle.disabled = true;
        if (curActorInfo.activeSkillEnd)
            activeSkillToggle.disabled = true;
        if (curActorInfo.activeSpiritSkill1End)
            spiritSkill1Toggle.disabled = true;
        if (curActorInfo.activeSpiritSkill2End)
            spiritSkill2Toggle.disabled = true;
        if (curActorInfo.superSkillEnd)
            superSkillToggle.disabled = true;
    }

    // 检测行动状态
    private void CheckBtnState(HBattleActor mActor)
    {
        // Guards against null and against an actor that is not the current activity actor before
        // delegating to the info overload.
        if (mActor == null || mActor != HBattleDataMgr.instance.curActivityActor)
            return;

        CheckBtnState(mActor.actorInfo);
    }

    // 设置技能按钮图标
    private void SetButtonIcon()
    {
        // A null skill falls back to a fixed placeholder icon and attack type 1, so each button
        // always shows something; the two spirit buttons share the same placeholder.
        attackSkillToggle.SetIcon(curActorInfo.attackSkill.IsNull == false ? curActorInfo.attackSkill.cfgSkill.icon : "icon_skill_996");
        attackSkillToggle.SetType(curActorInfo.attackSkill.IsNull == false ? curActorInfo.attackSkill.cfgSkill.attackType : 1);

        activeSkillToggle.SetIcon(curActorInfo.activeSkill.IsNull == false ? curActorInfo.activeSkill.cfgSkill.icon : "icon_skill_997");
        activeSkillToggle.SetType(curActorInfo.activeSkill.IsNull == false ? curActorInfo.activeSkill.cfgSkill.attackType : 1);

        superSkillToggle.SetIcon(curActorInfo.superSkill.IsNull == false ? curActorInfo.superSkill.cfgSkill.icon : "icon_skill_999");
        superSkillToggle.SetType(curActorInfo.superSkill.IsNull == false ? curActorInfo.superSkill.cfgSkill.attackType : 1);

        mergeSkillToggle.SetIcon(curActorInfo.mergeSkill.IsNull == false ? curActorInfo.mergeSkill.cfgSkill.icon : "icon_skill_998");
        mergeSkillToggle.SetType(curActorInfo.mergeSkill.IsNull == false ? curActorInfo.mergeSkill.cfgSkill.attackType : 1);

        spiritSkill1Toggle.SetIcon(curActorInfo.activeSpiritSkill1.IsNull == false ? curActorInfo.activeSpiritSkill1.cfgSkill.icon : "icon_skill_995");
        spiritSkill1Toggle.SetType(curActorInfo.activeSpiritSkill1.IsNull == false ? curActorInfo.activeSpiritSkill1.cfgSkill.attackType : 1);

        spiritSkill2Toggle.SetIcon(curActorInfo.activeSpiritSkill2.IsNull == false ? curActorInfo.activeSpiritSkill2.cfgSkill.icon : "icon_skill_995");
        spiritSkill2Toggle.SetType(curActorInfo.activeSpiritSkill2.IsNull == false ? curActorInfo.activeSpiritSkill2.cfgSkill.attackType : 1);

        // Only the spirit buttons show a name; a missing spirit skill shows an empty label.
        spiritSkill1Toggle.SetName(curActorInfo.activeSpiritSkill1.IsNull == false ? curActorInfo.activeSpiritSkill1.cfgSkill.name : string.Empty);
        spiritSkill2Toggle.SetName(curActorInfo.activeSpiritSkill2.IsNull == false ? curActorInfo.activeSpiritSkill2.cfgSkill.name : string.Empty);
    }

    // 自动化辅助改变悔棋按钮状态
    public void OnBackMove()
    {
        // Exactly one of the undo button and the move toggle is visible at a time, chosen by the
        // auto manager's canBackMove flag.
        if (HBattleAutoMgr.instance.canBackMove)
        {
            backBtn.gameObject.SetActive(true);
            moveToggle.gameObject.SetActive(false);
        }
        else
        {
            backBtn.gameObject.SetActive(false);
            moveToggle.gameObject.SetActive(true);
        }
    }

    // 当前行动者发生变化
    public void OnActivityActorChange(HBattleActor mActor)
    {
        if (mActor == null)
            return;

        // 检测是否拥有组合技
        HSkillMergeMgr.instance.CheckMergeSkill(mActor.actorInfo);

        // The second spirit button is shown only when the actor has a second spirit skill.
        spiritSkill2Toggle.gameObject.SetActive(!mActor.actorInfo.activeSpiritSkill2.IsNull);

        CheckBtnState(mActor);
    }

    /// <summary>
    /// 播放组合技动画
    /// </summary>
    public void PlayMergeAnimation()
    {
        // The show path runs only when merge is possible and the button is hidden; the hide path
        // runs only in the opposite case, so repeated refreshes in a steady state do nothing.
        if (curActorInfo.isCanMerge && mergeSkillToggle.gameObject.activeSelf == false)
        {
            AnimationState animState = mergeAnimation[mergeAnimation.clip.name];
            // Cancels any pending hide from an earlier reverse play, which would otherwise
            // deactivate the button that is being shown again.
            HBattleMap.scaleTimeMgr.RemoveHandler(AnimationHideMerge);
            mergeSkillToggle.gameObject.SetActive(true);
            mergeAnimation.Play();
            animState.time = 0;
            animState.speed = 1;
        }
        else if (curActorInfo.isCanMerge == false && mergeSkillToggle.gameObject.activeSelf)
        {
            // Plays the clip backwards from its end, e.g. a 0.5 length gives speed -1 from time
            // 0.5, and schedules AnimationHideMerge after time times 1000, 500 here, so the button
            // is deactivated once the reverse play has run.
            AnimationState animState = mergeAnimation[mergeAnimation.clip.name];
            mergeAnimation.Play();
            animState.time = animState.length;
            animState.speed = -1;

            HBattleMap.scaleTimeMgr.DoOnce((int)(animState.time * 1000), AnimationHideMerge);
        }
    }


    //隐藏组合技
    private void AnimationHideMerge()
    {
        // Called only by the timer set in PlayMergeAnimation.
        mergeSkillToggle.gameObject.SetActive(false);
    }

    /// <summary>	
    /// 退出待机状态
    /// </summary>
    private void OnSwitchIdle(GameObject go)
    {
        HBattleAutoMgr.instance.SwitchIdleState();
    }

    //--------------------------------------------------------------------------
    public HBattleActorInfo curActorInfo
    {
        // Read fresh on each access, so every method sees the data manager's current value.
        get { return HBattleDataMgr.instance.curActorInfo; }
    }

    public HBattleActor curActor
    {
        get { return HBattleDataMgr.instance.curActivityActor; }
    }
}
