/*
 * Shows the redeem-code tab: a description from the activity config at sort 7, a code input and
 * three buttons. The claim button sends the input's current text through
 * UIOperateRequest.GetCodeReward, and the other two open URLs held in WorldRule with
 * Application.OpenURL.
 */
using UnityEngine;

public class UIRedeemCodeView : UIOperateBaseView,IDispose
{
    GameObject GetBtn;
    UILabel Des;
    public UIInput CodeInput;
    public UIRedeemCodeView(GameObject go, UIOperatePanel parent) : base(go, parent)
    {
    }

    public override void OnBindPanelElements()
    {
        Des = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Label");
        GetBtn = GameObjectUtil.FindChildGO(go.transform, "GetBtn");
        CodeInput = GameObjectUtil.FindChildComponent<UIInput>(go.transform, "InputAc");
        MyEventListener.Get(GetBtn).onClick = g =>
         {
             UIOperateRequest.GetCodeReward(CodeInput.value);
         };
        MyEventListener.Get(GameObjectUtil.FindChildGO(go.transform, "weixinBtn")).onClick = g =>
         {
             Application.OpenURL(WorldRule.activity_link_weixin_goto);
         };
        MyEventListener.Get(GameObjectUtil.FindChildGO(go.transform, "taobaoBtn")).onClick = g =>
            {
                Application.OpenURL(WorldRule.activity_link_taobao_goto);
            };
    }

    public override void UpdateView(bool wantReset = true)
    {
        go.SetActive(true);
       // Sort 7 matches tab index 6, where UIOperatePanel places Btn_Code.
       OperActivityCfg cfg= BaseCfgHelper<OperActivityCfgHelper, OperActivityCfg>.instance.GetBySort(7);
        Des.text = cfg.Content;
    }

    public override void HideView()
    {
        go.SetActive(false);
    }

  

    public void Dispose()
    {
    
    }
}
