/*
 * Star progress bar with two reward chests, baoxiang1 and baoxiang2, given indices 1 and 2.
 * UpdateView looks up the StarRewardCfg for currStarRewardId and does nothing if there is none.
 * The label and bar measure current stars against needStar2, and each chest gets its own threshold
 * and reward.
 */
using UnityEngine;
using System.Collections.Generic;


public class UICopyStarRewardView {


    internal UITrainingCampInstructionBox InstructionBox;
    UILabel StarLabel;
    UISprite jindutiao;
    List<UICopyStarRewardItem> RewardBoxs = new List<UICopyStarRewardItem>();

    public UICopyStarRewardView(GameObject go) {
        InstructionBox = new UITrainingCampInstructionBox(GameObjectUtil.FindChild(go, "Instruction_bao"));
        StarLabel = GameObjectUtil.FindChildComponent<UILabel>(go, "StarLabel");
        jindutiao = GameObjectUtil.FindChildComponent<UISprite>(go, "jindu/jindutiao");
        for (int i = 1; i <= 2; i++)
        {
            RewardBoxs.Add(new UICopyStarRewardItem(GameObjectUtil.FindChild(go, "baoxiang" + i), i, this));
        }
    }

    public void UpdateView()
    {
        StarRewardCfg cfg = BaseCfgHelper<StarRewardCfgHelper, StarRewardCfg>.instance.GetCfg(PureSingleton<UICopyDataMgr>.instance.copyInfo.currStarRewardId);
        if (cfg == null) return;
        int needStar = cfg.needStar2;
        StarLabel.text = TextUtil.GetProgressText(PureSingleton<UICopyDataMgr>.instance.copyInfo.currStarNum, needStar, false);
        // The float multiply avoids integer division; for example, 6 stars of 12 gives 0.5.
        jindutiao.fillAmount = PureSingleton<UICopyDataMgr>.instance.copyInfo.currStarNum * 1.0f / needStar;

        RewardBoxs[0].UpdateItem(cfg.needStar, cfg.RewardCfg);
        RewardBoxs[1].UpdateItem(cfg.needStar2, cfg.RewardCfg2);
    }

}
