/*
 * Shows one reward slot in the box-opening sequence. UpdateItem fills it with a card or an item,
 * plays the reveal animation, and one frame later reads the clip length to schedule two steps: the
 * ring effect 200 ms before the end and the scale tween at the end. For cards, UpdateItem clears
 * parent.isWantNext. PlayTween then adds a flash effect after 200 ms and, after 400 ms, starts the
 * card showcase and sets the flag back, letting the panel reveal the next reward. Effect prefabs
 * are loaded on first use and cached per slot, and at most one ring and one flash instance live on
 * it at a time.
 */
using System;
using GameFramework;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 充值专区开宝箱，逐一显示项
/// </summary>
public class UITopupChoukaItem
{
    internal GameObject go;
    private UILabel ItemName;
    private UIBagItem Part_Item;

    private Animator ani;
    private TweenScale ts;
    private UISprite Border;

    private UITopupChoukaPanel parent;
    private GameObject FX_chouka;
    private GameObject FX_chouka2;
    private GameObject FX_shan;

    private GameObject curFX;
    private GameObject curShan;

    public UITopupChoukaItem(GameObject go, UITopupChoukaPanel parent)
    {
        this.go = go;
        this.parent = parent;

        Border = go.GetComponent<UISprite>();
        ani = go.GetComponent<Animator>();
        ts = go.GetComponent<TweenScale>();
        ItemName = GameObjectUtil.FindChildComponent<UILabel>(go, "Name/Label");
        Part_Item = new UIBagItem(GameObjectUtil.FindChild(go, "PART_Item"));
    }

    public bool IsShowing
    {
        // Counts as showing only while the slot is active, its animator is enabled and the first
        // pass of the clip is unfinished; PlayTween disables the animator, so a slot stops
        // counting once its tween starts.
        get { return go.activeSelf && ani.enabled && ani.GetCurrentAnimatorStateInfo(0).normalizedTime < 1; }
    }

    public void UpdateItem(int itemID, int itemNum, bool isCard = false)
    {
        go.SetActive(true);

        if (curFX != null)
        {
            UnityEngine.Object.Destroy(curFX);
            curFX = null;
        }

        if (curShan != null)
        {
            UnityEngine.Object.Destroy(curShan);
            curShan = null;
        }

        if (isCard)
        {
            ItemName.text = BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(itemID).name;
            Part_Item.UpdateCard(itemID, itemNum);
            Border.spriteName =
                BagItemUtil.GetChoukaBackground(BaseCfgHelper<CardCfgHelper, CardCfg>.instance.GetCfg(itemID)
                    .cardMinType);

            // Holds the panel back from revealing another reward until the card showcase scheduled
            // in PlayTween sets this back to true.
            parent.isWantNext = false;
        }
        else
        {
            ItemName.text = BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetItemName(itemID);
            Part_Item.UpdateItem(itemID, itemNum);
            Border.spriteName = BagItemUtil.GetChoukaBackground(1);
        }

        ani.enabled = true;
        ani.Play("UI_choukadaoju_Anim");

        // Waits one frame so the animator has entered the new state before its length is read.
        TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, () =>
        {
            // Example: a 1.5 s clip gives time 1500, so the ring effect appears at 1300 ms and the
            // tween starts at 1500 ms.
            int time = Mathf.CeilToInt(ani.GetCurrentAnimatorStateInfo(0).length*1000);
            TimerBaseManager<TimerManager>.instance.DoOnce(time, PlayTween);

            TimerBaseManager<TimerManager>.instance.DoOnce(time - 200, CreateFX);
        });
    }

    public void HideItem()
    {
        go.SetActive(false);
    }

    /// <summary>
    /// 强制结束动画
    /// </summary>
    public void SetAnimationFinish()
    {
        // A normalized time of 2 jumps past the end of the clip; the ring is created now and the
        // pending timed calls are removed, so neither CreateFX nor PlayTween runs a second time.
        ani.Play("UI_choukadaoju_Anim", 0, 2);

        CreateFX();
        TimerBaseManager<TimerManager>.instance.RemoveHandler(CreateFX);
        TimerBaseManager<TimerManager>.instance.RemoveHandler(PlayTween);

        TimerBaseManager<TimerManager>.instance.DoFrameOnce(1, PlayTween);
    }

    public void PlayTween()
    {
        ani.enabled = false;
        ts.ResetToBeginning();
        ts.PlayForward();

        // Only card rewards get the flash effect and the showcase; item rewards end with the
        // tween.
        if (Part_Item.card != null)
        {
            TimerBaseManager<TimerManager>.instance.DoOnce(200, () =>
            {
                if (FX_shan == null)
                {
                    FX_shan = AssetMgr.LoadFx("FX_shan");
                }
                // 销毁前一次创建的
                if (curShan != null)
                {
                    UnityEngine.Object.Destroy(curShan);
                    curShan = null;
                }
                curShan = GameObjectUtil.AddChild(go, FX_shan);
            });

            TimerBaseManager<TimerManager>.instance.DoOnce(400, () =>
            {
                PureSingleton<UIGetCardMgr>.instance.ShowTreasureCard(Part_Item.card.id);
                parent.isWantNext = true;
            });
        }
    }

    /// <summary>
    /// 创建光圈特效
    /// </summary>
    public void CreateFX()
    {
        // Any earlier ring is destroyed first, so a forced finish followed by the timed call never
        // leaves two rings on the slot.
        if (curFX != null)
        {
            UnityEngine.Object.Destroy(curFX);
            curFX = null;
        }

        if (Part_Item.card != null)
        {
            if (FX_chouka2 == null)
            {
                FX_chouka2 = AssetMgr.LoadFx("FX_chouka2");
            }
            curFX = GameObjectUtil.AddChild(go, FX_chouka2);
        }
        else
        {
            if (FX_chouka == null)
            {
                FX_chouka = AssetMgr.LoadFx("FX_chouka");
            }
            curFX = GameObjectUtil.AddChild(go, FX_chouka);
        }

        curFX.AddComponent<EffectControl>().m_target = ItemName;
    }
}
