/*
 * Runs the cooking minigame. After a countdown, a per-frame timer fills the progress bar until
 * cook time runs out, then posts WorkShop_MakeFood. Meanwhile, dragging moves the pan within a
 * clamped box, and a fast upward drag followed by a fast downward one counts as a flip. A flip
 * plays the pan animation, pauses the trigger tween and, by where the trigger stopped, adds to
 * addExp or addPercent.
 */
using System;
using UnityEngine;

public class UICookingView : UIBaseView {
    private GameObject Time_OBJ;
    BitmapFont font;
    int CoolDownTime;
    UISprite proBar;
    TweenPosition Trigger;
    Animator PANPart;

    UILabel AddPoit;
    UITweener[] AddPoitTweens;

    bool wasUp;
    /// <summary>
    /// True while a flip animation runs; OnDrag ignores flips until the timer set in PlayAnimator
    /// clears it.
    /// </summary>
    bool isPlaying;
    Vector2 offset;

    float cookTimes;
    bool rePlay;

    internal int addExp;
    internal int addPercent;

    GameObject Tips;

    public UICookingView(GameObject go)
        : base(go)
    {
        proBar = GameObjectUtil.FindChildComponent<UISprite>(go, "Cookjindu/tiao");

        Trigger = GameObjectUtil.FindChildComponent<TweenPosition>(go, "TriggerLine/Trigger");
        PANPart = GameObjectUtil.FindChildComponent<Animator>(go, "PANPart");

        AddPoit = GameObjectUtil.FindChildComponent<UILabel>(go, "PANPart/AddPoit");
        Tips = GameObjectUtil.FindChild(go, "PANPart/PAN/Tips");
        AddPoitTweens = GameObjectUtil.FindChild(go, "PANPart/AddPoit").GetComponents<UITweener>();

        Time_OBJ = GameObjectUtil.FindChild(go, "Time");
        font = GameObjectUtil.FindChildComponent<BitmapFont>(go, "Time/BitmapFont");
        var listener = MyEventListener.Get(GameObjectUtil.FindChild(go, "PANPart/PAN"));
        listener.onDrag = new UIEventListener.VectorDelegate(OnDrag);
        listener.onPress = (g, b) =>
        {
            Tips.SetActive(!b);
        };
    }

    public override void UpdateView()
    {
        go.SetActive(true);
        AddPoit.text = string.Empty;
        Trigger.ResetToBeginning();
        Trigger.PlayForward();
        addExp = 0;
        addPercent = 0;
        cookTimes = WorldRule.workshop_cook_time;
        CoolDownTime = 3;
        font.text = CoolDownTime.ToString();
        // SetCoolDown runs once per second: starting from 3, the label reads 2, 1, 0 on the first
        // three ticks, and the fourth tick clears it and starts the cook timer.
        TimerBaseManager<TimerManager>.instance.DoLoop(1000, new Handler(SetCoolDown));
        proBar.fillAmount = 0;
        PANPart.enabled = false;
        offset = Vector2.zero;
    }

    void SetCoolDown()
    {
        if (CoolDownTime == 0)
        {
            font.text = string.Empty;
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(SetCoolDown));
            TimerBaseManager<TimerManager>.instance.DoFrameLoop(1, new Handler(CookTimer));
        }
        else
        {
            CoolDownTime--;
            font.text = CoolDownTime.ToString();
        }
    }

    void CookTimer()
    {
        // deltaTime is in seconds, so it is scaled to milliseconds; with a cook time of 10000,
        // after 2500 ms the fill is (10000 - 7500) / 10000 = 0.25.
        cookTimes -= UnityEngine.Time.deltaTime * 1000;
        proBar.fillAmount = (WorldRule.workshop_cook_time - cookTimes) / WorldRule.workshop_cook_time;
        if (cookTimes <= 0)
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(CookTimer));
            MessageCenter.PostMessage(EMessage.WorkShop_MakeFood);
            Trigger.enabled = false;
        }
    }

    void OnDrag(GameObject go, Vector2 delta)
    {
        // The pan follows the finger at 1.5 times the drag delta and stays within ±moveX and
        // ±moveY of its start, even during the countdown.
        offset += delta * 1.5f;
        offset.Set(Mathf.Clamp(offset.x, -WorldRule.workshop_cook_moveX, WorldRule.workshop_cook_moveX), Mathf.Clamp(offset.y, -WorldRule.workshop_cook_moveY, WorldRule.workshop_cook_moveY));
        go.transform.localPosition = new Vector3(offset.x, offset.y);

        // Flips count only after the countdown, outside a running flip animation and before cook
        // time runs out.
        if (CoolDownTime > 0 || isPlaying || cookTimes <= 0)
            return;

        if (delta.y >= WorldRule.workshop_cooking_upSpeed && !wasUp)
        {
            wasUp = true;
        }
        if (delta.y <= WorldRule.workshop_cooking_downSpeed && wasUp)
        {
            MessageCenter.PostMessage(EMessage.WorkShop_TrunPot);
            wasUp = false;
            PlayAnimator();
            OnFinished();
        }
    }
    void OnFinished()
    {
        // A flip is a hit when the trigger stopped within successBar of zero on y; Random.Range
        // with int bounds excludes 2, so a hit gives exp or percent with equal odds.
        if (Mathf.Abs(Trigger.value.y) <= WorldRule.workshop_cook_successBar)
        {
            if (UnityEngine.Random.Range(0, 2) == 1)
            {
                addExp += WorldRule.workshop_weigh_exp;
                AddPoit.text = Language.text("ui_workshop_addEXP", "+" + WorldRule.workshop_weigh_exp);
            }
            else
            {
                addPercent += WorldRule.workshop_weigh_ratio;
                // Ratios are kept in hundredths, so a weigh ratio of 250 shows as 2.5, and the
                // message carries the running total on the same scale.
                AddPoit.text = Language.text("ui_workshop_addPercent", WorldRule.workshop_weigh_ratio / 100.0f);
                MessageCenter.PostMessage(EMessage.WorkShop_Cook_AddPercent, addPercent / 100.0f);
            }
        }
        else
        {
            addExp += WorldRule.workshop_trunPotFail_exp;
            // A miss amount may be negative; only non-negative values get a plus sign, as
            // negatives already print with a minus.
            AddPoit.text = Language.text("ui_workshop_addEXP", WorldRule.workshop_trunPotFail_exp >= 0 ? "+" + WorldRule.workshop_trunPotFail_exp : WorldRule.workshop_trunPotFail_exp.ToString());
        }
        AddPoitTweens.ForEach(a =>
        {
            a.ResetToBeginning();
            a.PlayForward();
        });
    }

    void PlayAnimator()
    {
        // The first flip only enables the Animator; later flips toggle the replay parameter so its
        // value changes on every flip.
        if (!PANPart.enabled)
        {
            PANPart.enabled = true;
        }
        else
        {
            rePlay = !rePlay;
            PANPart.SetBool("replay", rePlay);
        }
        Trigger.enabled = false;
        isPlaying = true;

        TimerBaseManager<TimerManager>.instance.DoOnce(WorldRule.workshop_cook_turnPotTime, new Handler(() =>
        {
            isPlaying = false;
            Trigger.enabled = true;
        }));
    }
}
