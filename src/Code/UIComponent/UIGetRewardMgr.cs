/*
 * Holds one reward result for the reward panel to read and opens that panel; null results are
 * ignored.
 */
using UIFramework;

public class UIGetRewardMgr : PureSingleton<UIGetRewardMgr>
{
    internal RewardResultVo WaitShowData;

    public UIGetRewardMgr()
    { 
    }

    public void ShowReward(RewardResultVo data)
    {
        if (data == null) return;
        WaitShowData = data;
        MessageCenter.PostMessage(EMessage.Open_View, EPanelID.GetReward);
    }
}
