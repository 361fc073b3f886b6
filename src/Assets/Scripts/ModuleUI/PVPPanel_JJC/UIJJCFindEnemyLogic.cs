/*
 * When the panel starts observing, its UpdateMatchingData is subscribed to
 * JJC_Update_Matching_Info messages, and the same method reference is removed when it stops
 * observing.
 */
using UIFramework;

public class UIJJCFindEnemyLogic : UIBaseLogic<UIJJCFindEnemyPanel>
{
    protected override void InitPanel()
    {
        panel.AddObserver = delegate()
        {
            MessageCenter.AddMessage<UIJJCNetVo.MatchingResultSVo>(EMessage.JJC_Update_Matching_Info, panel.UpdateMatchingData);
        };
        panel.RemoveObserver = delegate()
        {
            MessageCenter.RemoveMessage<UIJJCNetVo.MatchingResultSVo>(EMessage.JJC_Update_Matching_Info, panel.UpdateMatchingData);
        };
    }
}
