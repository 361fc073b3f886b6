/*
 * Shows one tutorial step, a GuideStepCfg, as an overlay: a mask with a spotlight circle over a
 * target button or map point, or a dimmed centre when the step has neither, plus a text box placed
 * relative to the mask. InitData takes the step, publishes its target name to UIGuideUtil, sets
 * the mask alpha and text, and positions once. OnShowPanel then starts a per-frame timer that
 * re-runs CheckPosition, so the overlay follows a target that moves or appears late, and schedules
 * OnHandClick after the step's delayTime. Clicks on the circle or the mask also call OnHandClick,
 * and OnHidePanel removes both timers.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;

public class UIGuidePanel : UIBasePanel
{

    /// <summary>
    /// Invoked by both click handlers and by the delayTime timer; it must be assigned before the
    /// panel is clicked or the timer fires, since a null delegate call throws.
    /// </summary>
    public Handler OnHandClick;

    #region  字段及属性 

    /// <summary>
    /// Set by InitData and read by every other method, so InitData has to run before the panel is
    /// shown.
    /// </summary>
    internal GuideStepCfg curStep;

    GameObject Gukuang;
    UILabel CurText;

    Transform CenterBlack;
    Transform CenterCircle;
    Transform Mask;

    public Transform targetObject;

    internal bool CanClick;
    /// <summary>
    /// Remaining CheckPosition calls before the per-frame check unregisters itself.
    /// </summary>
    int CheckTime;
    /// <summary>
    /// The six mask textures whose alpha is set together from the step config.
    /// </summary>
    List<UITexture> allMark = new List<UITexture>();

    #endregion

    protected override void InitPanelProperty()
    {
        m_PanelProperty.bgMode = UIPanelBgMode.TransparentBg_NotEvent;
        m_PanelProperty.panelType = UIPanelType.Guide;
    }

    protected override void OnBindPanelElements()
    {
        Gukuang = GameObjectUtil.FindChildGO(transform, "Gukuang");
        CurText = GameObjectUtil.FindChildComponent<UILabel>(transform, "Gukuang/Label");
        CenterBlack = transform.Find("Mask/CenterBlack");
        CenterCircle = transform.Find("Mask/CenterCircle");
        Mask = transform.Find("Mask");

        allMark.Add(GameObjectUtil.FindChildComponent<UITexture>(Mask, "CenterBlack"));
        allMark.Add(GameObjectUtil.FindChildComponent<UITexture>(Mask, "Right"));
        allMark.Add(GameObjectUtil.FindChildComponent<UITexture>(Mask, "Left"));
        allMark.Add(GameObjectUtil.FindChildComponent<UITexture>(Mask, "Top"));
        allMark.Add(GameObjectUtil.FindChildComponent<UITexture>(Mask, "Bottom"));
        allMark.Add(GameObjectUtil.FindChildComponent<UITexture>(Mask, "CenterCircle/Circle"));
    }

    public override void InitData(PanelData panelData)
    {
        curStep = (GuideStepCfg)panelData.data;
        // Publishes the target name to UIGuideUtil before the first positioning pass.
        UIGuideUtil.CurButtonName = curStep.targetObject;

        // The config stores alpha as 0 to 255 while the textures take 0 to 1; for example 128
        // gives about 0.502.
        float alpha = curStep.Alpha / 255f;
        allMark.ForEach(a => a.alpha = alpha);

        CurText.text = curStep.Text;

        // Positions once right away so the overlay is placed before the first timer tick; this
        // first call already uses one count.
        CheckTime = 1000;
        CheckPosition();
    }

    void CheckPosition()
    {
        // Starting from 1000, the InitData call and the frame calls run while the decremented
        // value is 999 down to 1, so 999 passes place the overlay; the next call unregisters the
        // loop and the overlay stays where it was last put.
        CheckTime--;
        if (CheckTime <= 0)
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(CheckPosition));
            return;
        }
        SetGuideStyle();
        SetPositon();
        // For these four targets Guide_MainBarToRight is posted on every pass, i.e. each frame
        // while the check runs.
        if(curStep.targetObject != null)
        {
            if(curStep.targetObject.CompareTo("Guide_Main_Husong") == 0 || curStep.targetObject.CompareTo("Guide_Main_TrainCopy") == 0 || curStep.targetObject.CompareTo("Guide_Main_CrystalCopy") == 0 || curStep.targetObject.CompareTo("Guide_Main_TeamCopy") == 0)
            {
                MessageCenter.PostMessage(EMessage.Guide_MainBarToRight);
            }
        }
    }

    protected override void AddDelegate()
    {
        // Both the spotlight and the mask forward to OnHandClick; the mask's BoxCollider is
        // enabled only in centred mode, so the mask catches clicks only then.
        MyEventListener.Get(CenterCircle.gameObject).onClick = (go) =>
        {
            OnHandClick();
        };

        MyEventListener.Get(Mask.gameObject).onClick = (go) =>
        {
            OnHandClick();
        };
    }

	protected override void OnShowPanel ()
	{
		// A delayClick of 0 allows clicks at once; otherwise CanClick turns true after that delay
		// through SetCanClick.
		if(curStep.delayClick == 0)
        {
            CanClick = true;
        }
        else
        {
            CanClick = false;
            TimerBaseManager<TimerManager>.instance.DoOnce(curStep.delayClick, new Handler(SetCanClick));
        }
        // A frame loop of 1 re-runs CheckPosition every frame until its count runs out or the
        // panel hides.
        TimerBaseManager<TimerManager>.instance.DoFrameLoop(1, new Handler(CheckPosition));
        // The step advances by itself after delayTime even without a click, unless the panel is
        // hidden first.
        TimerBaseManager<TimerManager>.instance.DoOnce(curStep.delayTime, OnHandClick);
	}

    void SetCanClick()
    {
        CanClick = true;
    }

    void SetGuideStyle()
    {
        // The text box is visible only when the step has text.
        Gukuang.SetActive(!string.IsNullOrEmpty(curStep.Text));
        // Centred mode means the step names neither a target object nor a position.
        if(string.IsNullOrEmpty(curStep.targetObject) && string.IsNullOrEmpty(curStep.position))
        {
            CenterBlack.gameObject.SetActive(true);
            CenterCircle.gameObject.SetActive(false);

            Mask.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            CenterBlack.gameObject.SetActive(false);
            CenterCircle.gameObject.SetActive(true);

            Mask.GetComponent<BoxCollider>().enabled = false;
        }
    }

    void SetPositon()
    {
        //居中显示
        if (string.IsNullOrEmpty(curStep.targetObject) && string.IsNullOrEmpty(curStep.position))
        {
            // The local assignment comes last and wins, centring the mask in its parent.
            Mask.position = Vector3.zero;
            Mask.localPosition = Vector3.zero;
        }
        else if(string.IsNullOrEmpty(curStep.targetObject))//手动设置
        {
            // Manual position: the battle camera is asked to focus on positionVec, the map point
            // is converted to world space, projected to the screen with Camera.main, its depth
            // dropped, and unprojected with the UI camera.
            MessageCenter.PostMessage(EMessage.Battle_Camera_Focus, curStep.positionVec);
            Vector3 world = battle.HBattleMapPositionUtil.GetPosition(curStep.positionVec);
            Vector3 scr = Camera.main.WorldToScreenPoint(world);
            scr.z = 0;

            Vector3 pos = UICamera.mainCamera.ScreenToWorldPoint(scr);
            Mask.position = pos;
        }
        else//按钮
        {
            // Button mode: the mask goes to the button's world position, then offsetVec is added
            // in local space.
            GameObject button = UIGuideUtil.GetButtonByName(curStep.targetObject);
            if (button)
            {
                Mask.position = button.transform.position;
                Mask.localPosition += curStep.offsetVec;
            }
            else
            {
                // A missing target reports the failure to UIGuidePlayMgr, hides the panel and
                // returns before the text box is placed; because this runs every frame, any frame
                // where the lookup fails ends the step.
                PureSingleton<UIGuidePlayMgr>.instance.PlayFailed("未找到目标对象：" + curStep.targetObject);
                Hide();
                return;
            }
        }
        // The text box is offset 200 units vertically and 400 horizontally from the mask; for
        // example Right_Top with the mask at (100, 50) puts it at (500, 250), and unlisted types
        // leave it where it is.
        switch (curStep.positionType)
        {
            case PositionType.Top:
                Gukuang.transform.localPosition = Mask.localPosition + Vector3.up * 200;
                break;
            case PositionType.Bottom:
                Gukuang.transform.localPosition = Mask.localPosition + Vector3.down * 200;
                break;
            case PositionType.Left:
                Gukuang.transform.localPosition = Mask.localPosition + Vector3.left * 400;
                break;
            case PositionType.Right:
                Gukuang.transform.localPosition = Mask.localPosition + Vector3.right * 400;
                break;
            case PositionType.Left_Top:
                Gukuang.transform.localPosition = Mask.localPosition + Vector3.up * 200 + Vector3.left * 400;
                break;
            case PositionType.Left_Bottom:
                Gukuang.transform.localPosition = Mask.localPosition + Vector3.down * 200 + Vector3.left * 400;
                break;
            case PositionType.Right_Top:
                Gukuang.transform.localPosition = Mask.localPosition + Vector3.up * 200 + Vector3.right * 400;
                break;
            case PositionType.Right_Bottom:
                Gukuang.transform.localPosition = Mask.localPosition + Vector3.down * 200 + Vector3.right * 400;
                break;
            default:
                break;
        }
    }

	protected override void OnHidePanel()
	{
        // Stops the repositioning loop and the auto-advance so neither acts on a hidden panel.
        TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(CheckPosition));
        TimerBaseManager<TimerManager>.instance.RemoveHandler(OnHandClick);
	}
    
}
