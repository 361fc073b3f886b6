/*
 * Drives one taste row, made of a progress bar with value text, a floating add-value label and an
 * add effect object. SetAdd shows a static preview of the gain a food would give. SetAddEffect
 * shows that gain scaled by the feel's multiplier and plays an animation. UpdateItem sets the bar
 * from the card's current value against its threshold.
 */
using UnityEngine;

public class UICardTasteItem
{
    private UnityEngine.GameObject FX_Add;
    private UnityEngine.GameObject AddValue;
    private TweenScale AddValue_TS;
    private UILabel AddValue_Text;
    private UISprite ProBar;
    private UILabel ProValue;

    public UICardTasteItem(GameObject go)
    {
        this.FX_Add = GameObjectUtil.FindChild(go, "FX_Add");
        this.AddValue = GameObjectUtil.FindChild(go, "AddValue");
        this.AddValue_TS = this.AddValue.GetComponent<TweenScale>();
        // The add label hides itself when its scale tween finishes, so each played effect clears
        // on its own.
        this.AddValue_TS.AddOnFinished(() => this.AddValue.SetActive(false));
        this.AddValue_Text = this.AddValue.GetComponent<UILabel>();
        this.ProBar = GameObjectUtil.FindChildComponent<UISprite>(go, "Valuejindu/tiao");
        this.ProValue = GameObjectUtil.FindChildComponent<UILabel>(go, "Valuejindu/ValueLabel");
        this.FX_Add.SetActive(false);
        this.AddValue.SetActive(false);
    }

    public void SetAdd(int addNum)
    {
        // The tween is reset and disabled so the preview stays static and visible, and the finish
        // handler doesn't hide it.
        this.AddValue_TS.ResetToBeginning();
        this.AddValue_TS.enabled = false;
        this.AddValue.SetActive(addNum != 0);
        if (addNum > 0)
        {
            this.AddValue_Text.text = "+" + addNum;
        }
        else if (addNum < 0)
        {
            this.AddValue_Text.text = addNum.ToString();
        }
        else
        {
            this.AddValue_Text.text = string.Empty;
        }
    }

    internal void SetAddEffect(int addNum, int feel = 2)
    {
        // Turning the effect off first makes it restart when it is turned on again. A zero gain
        // leaves the effect off and the label untouched.
        this.FX_Add.SetActive(false);
        if (addNum != 0)
        {
            this.FX_Add.SetActive(true);
            EatProbCfg cfg = BaseCfgHelper<EatProbCfgHelper, EatProbCfg>.instance.GetCfg(feel);
            // The gain is scaled by the feel's effect multiplier and truncated toward zero, so 15
            // with a multiplier of 1.5 becomes 22. If the scaled gain is 0, the label keeps its
            // previous text.
            addNum = (int) (addNum * cfg.effect);
            if (addNum > 0)
            {
                this.AddValue_Text.text = "+" + addNum;
            }
            else if (addNum < 0)
            {
                this.AddValue_Text.text = addNum.ToString();
            }
            this.AddValue_TS.ResetToBeginning();
            this.AddValue_TS.PlayForward();
        }
    }

    internal void UpdateItem(int talent, ECareerType cardCareer, FoodValueInfo info)
    {
        int num;
        // Satiety uses a fixed maximum of 100 instead of a threshold for the talent level, so a
        // value of 40 fills the bar to 0.4.
        if (info.type == FoodType.Satiety)
        {
            num = 100;
        }
        else
        {
            EatFoodCfg cfg = BaseCfgHelper<EatFoodCfgHelper, EatFoodCfg>.instance.GetCfg(talent, info.type, cardCareer);
            num = cfg.foodParamValue;
        }
        this.ProBar.fillAmount = ((float) info.value) / ((float) num);
        this.ProValue.text = TextUtil.GetProgressText(info.value, num, false);
    }
}
