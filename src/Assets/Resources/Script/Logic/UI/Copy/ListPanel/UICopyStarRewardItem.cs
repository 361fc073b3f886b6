/*
 * One star reward chest. UpdateItem stores the star threshold and the reward, and shows Normal or
 * Selected depending on whether the reward at index has been claimed. It also turns on the
 * particle effect only when the reward is unclaimed and reachable. A click either shows a
 * not-enough-stars dialog or, if the reward is unclaimed, sends GetStarReward(index). A long press
 * shows the parent's instruction box with this reward at the chest's position.
 */
using UnityEngine;

public class UICopyStarRewardItem {

    UICopyStarRewardView parentPanel;
    internal GameObject go;
    GameObject Normal;
    GameObject Selected;
    UILabel StarNum;
    GameObject Eff;


    int needStar;
    RewardCfg reward;
    /// <summary>
    /// The value the view passes in (1 or 2) is used both for the claimed check and for the
    /// request.
    /// </summary>
    internal int index;
    public UICopyStarRewardItem(GameObject go,int currentIndex , UICopyStarRewardView parent)
    {
        parentPanel = parent;
        this.go = go;
        index = currentIndex;
        Normal = GameObjectUtil.FindChild(go, "Normal");
        Selected = GameObjectUtil.FindChild(go, "Selected");
        StarNum = GameObjectUtil.FindChildComponent<UILabel>(go, "Star/Label");
        Eff = GameObjectUtil.FindChild(go, "Particle System");
        MyEventListener.Get(go).onClick = delegate(GameObject g)
        {
            if (needStar > PureSingleton<UICopyDataMgr>.instance.copyInfo.currStarNum)
            {
                UIDialog.Show("ui_copy_StarTips");
                return;
            }
            // Reaching here means there are enough stars, so the outcome depends only on the
            // claimed flag. A claimed chest ignores the click.
            if (needStar <= PureSingleton<UICopyDataMgr>.instance.copyInfo.currStarNum && !PureSingleton<UICopyDataMgr>.instance.CheckStarRewardIsGet(index))
            {
                UICopyRequest.GetStarReward(index);
            }
        };
        MyEventListener.Get(go).AddDelayPress(delegate(GameObject g, bool b)
        {
            parent.InstructionBox.go.SetActive(b);
            if (b) parent.InstructionBox.UpdateData(reward, this.go.transform.localPosition);
        }, 300);
    }


    public void UpdateItem(int needStar, RewardCfg reward)
    {
        this.needStar = needStar;
        this.reward = reward;
        bool isGeted = PureSingleton<UICopyDataMgr>.instance.CheckStarRewardIsGet(index);
        Normal.SetActive(!isGeted);
        Selected.SetActive(isGeted);
        StarNum.text = needStar.ToString();

        // For example, needStar 10 with 12 current stars and no claim shows the effect; once
        // claimed, it is hidden.
        Eff.SetActive(!isGeted && needStar <= PureSingleton<UICopyDataMgr>.instance.copyInfo.currStarNum);
    }
}
