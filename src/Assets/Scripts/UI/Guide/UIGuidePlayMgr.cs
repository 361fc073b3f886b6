/*
 * Plays one guide at a time as a queue of step ids. StartGuide copies the config's step list and
 * subscribes to two messages: battle actor action end runs DoNextStep, and Guide_On_Click runs
 * FinishedStep. DoNextStep pops the front id and runs it in a coroutine, which opens either a
 * battle course panel or the guide panel for that step. FinishedStep advances the saved progress,
 * carries out the step's action and moves on. PlayFinish ends playback once the queue is empty or
 * a step config is missing, unsubscribing and hiding the guide panel.
 */
using System.Collections;
using System.Collections.Generic;
using battle;
using GuideCfg;
using UIFramework;
using UnityEngine;

public class UIGuidePlayMgr : PureSingleton<UIGuidePlayMgr>
{
    public battle.HBattleActorInfo curActorInfo
    {
        get
        {
            return PureSingleton<battle.HBattleDataMgr>.instance.curActorInfo;
        }
    }

    /// <summary>
    /// 当前引导
    /// </summary>
    private GuideCfg.GuideCfg CurGuide;
    /// <summary>
    /// 当前步骤
    /// </summary>
    private GuideStepCfg step;
    /// <summary>
    /// 剩余步骤Id
    /// </summary>
    private List<int> CurSteps;

    /// <summary>
    /// Set by StartGuide and cleared by PlayFinish; while it is true, further StartGuide calls are
    /// ignored.
    /// </summary>
    internal bool _isGuidePlaying = false;

    /// <summary>
    /// 开始播放引导
    /// </summary>
    public void StartGuide(GuideCfg.GuideCfg CurGuide)
    {
        if (isSkipGuide)
            return;
        if (_isGuidePlaying)
            return;
        #region 引导log
        TDGAMission.OnBegin(CurGuide == null ? string.Empty : CurGuide.name);
        #endregion
        _isGuidePlaying = true;
        this.CurGuide = CurGuide;
        // The list is copied so that removing ids from the queue leaves the config's guideStep
        // untouched.
        CurSteps = new List<int>(CurGuide.guideStep);
        AddObserver();
        DoNextStep();
    }
    /// <summary>
    /// 增加监听事件
    /// </summary>
    private void AddObserver()
    {
        MessageCenter.AddMessage(EMessage.Battle_Actor_Action_End, new Handler(DoNextStep));
        MessageCenter.AddMessage(EMessage.Guide_On_Click, new Handler(FinishedStep));
    }

    /// <summary>
    /// 删除监听事件
    /// </summary>
    private void RemoveObserver()
    {
        MessageCenter.RemoveMessage(EMessage.Battle_Actor_Action_End, new Handler(DoNextStep));
        MessageCenter.RemoveMessage(EMessage.Guide_On_Click, new Handler(FinishedStep));
    }

    /// <summary>
    /// 开始下一步
    /// </summary>
    private void DoNextStep()
    {
        // While a guide panel is open, a step is still in progress, so the queue does not advance.
        if (UIManager.Instance.IsOnShowing(EPanelID.Guide))
            return;
        if (CurSteps == null || CurSteps.Count == 0)
        {
            PlayFinish();
            return;
        }

        // Remove deletes the first matching id, which is index 0, so repeated ids in the list are
        // each played in order.
        int nextID = CurSteps[0];
        CurSteps.Remove(nextID);
        Engine.Instance.StartCoroutine(ExcuteStep(nextID));
    }
    /// <summary>
    /// 执行一步
    /// </summary>
    private IEnumerator ExcuteStep(int stepID)
    {
        // Kept in a field because FinishedStep acts on the step most recently started.
        step = BaseCfgHelper<GuideStepCfgHelper, GuideStepCfg>.instance.GetCfg(stepID);
        if (step != null)
        {
            if (step.triggerCourse > 0) //教导课程
            {
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.BattleCourse, new PanelData(step.triggerCourse));
                // A course step does not wait for a click; FinishedStep is scheduled after a fixed
                // 200 on the timer.
                TimerBaseManager<TimerManager>.instance.DoOnce(200, new Handler(FinishedStep));
            }
            else
            {
                if (!string.IsNullOrEmpty(step.targetObject))
                {
                    // Waits one frame at a time until the target object exists, and keeps waiting
                    // for as long as it is absent.
                    while (UIGuideUtil.GetButtonByName(step.targetObject) == null)
                        yield return null;
                }
                MessageCenter.PostMessage(EMessage.Open_View, EPanelID.Guide, new PanelData(step));
            }
        }
        else
        {
            // A step id with no config aborts the whole guide through PlayFailed, which also runs
            // PlayFinish.
            PlayFailed("获取引步骤数据为空，name:" + (CurGuide == null ? string.Empty : CurGuide.name) + " stepId:" + stepID);
        }
    }
    /// <summary>
    /// 执行下一步
    /// </summary>
    private void FinishedStep()
    {
        if (step != null)
        {
            // Once a step at or past finishedStep is reached, progress moves to latterGuide, but
            // only if the saved guide is this one, so replays do not move it again.
            if (step.id >= CurGuide.finishedStep)
            {
                int curNextID = 0;
                int.TryParse(PlayerData.playerVo.currGuide, out curNextID);
                if (curNextID == CurGuide.id)
                {
                    PlayerData.playerVo.currGuide = CurGuide.latterGuide.ToString();
                    UIRoleRequest.SaveGuide(CurGuide.latterGuide.ToString());
                }
            }
            if (string.IsNullOrEmpty(step.targetObject) && string.IsNullOrEmpty(step.position))
            {
                // A step with neither target nor position is informational, so the next step
                // follows directly.
                DoNextStep();
            }
            else if (!string.IsNullOrEmpty(step.targetObject))
            {
                // Fakes a click on the target object before moving on.
                UIGuideUtil.ExcuteButtonFuntion(step.targetObject);
                DoNextStep();
            }
            else if (step.positionVec != Vector2.zero)
            {
                // This branch does not call DoNextStep; the next step comes when the battle actor
                // action end message arrives.
                PureSingleton<HActorActionMgr>.instance.ExecuteAction(curActorInfo.curAction, step.positionVec);
            }
        }
    }

    /// <summary>
    /// 引导失败
    /// </summary>
    public void PlayFailed(string cause)
    {
        #region 引导log
        TDGAMission.OnFailed(CurGuide == null ? string.Empty : CurGuide.name, cause);
        #endregion
        PlayFinish();
    }
    /// <summary>
    /// 引导完成
    /// </summary>
    public void PlayFinish()
    {
        #region 引导log
        TDGAMission.OnCompleted(CurGuide == null ? string.Empty : CurGuide.name);
        #endregion
        // Cleared before the listeners are removed and the panel is hidden, so a new StartGuide is
        // accepted from this point on.
        _isGuidePlaying = false;
        RemoveObserver();
        UIGuideUtil.CurButtonName = string.Empty;
        MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.Guide);
    }

    public bool isSkipGuide = false;
    public bool isGuidePlaying
    {
        get
        {
            return _isGuidePlaying;
        }
    }
}
