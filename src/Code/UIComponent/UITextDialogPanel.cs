/*
 * Shows floating text tips that fade and drift, one per InitData call, several at once if calls
 * overlap. Finished tips return to a pool, and once no tip is still playing the panel posts a hide
 * message for itself.
 */
using System.Collections.Generic;
using UIFramework;
using UnityEngine;

public class UITextDialogPanel : UIBasePanel
{
   internal List<UITextItem> DoingLabel = new List<UITextItem>();
   GameObject Part_TextItem;
    Queue<UITextItem> manyLabel = new Queue<UITextItem>();

   protected override void InitPanelProperty()
   {
       m_PanelProperty.bgMode = UIPanelBgMode.None;
       m_PanelProperty.panelType = UIPanelType.Waiting;
   }
   public override void InitData(PanelData panelData)
   {
       string tips = (string)panelData.data;
       UITextItem text = GetTextItem();
       DoingLabel.Add(text);
       text.UpdateItem(tips);
   }

   
    
   UITextItem GetTextItem()
   {
       if (manyLabel.Count > 0)
           return manyLabel.Dequeue();
       if (Part_TextItem == null)
           Part_TextItem = AssetMgr.LoadUIPrefab("UI_Common/Part_TextItem");
       GameObject go = GameObjectUtil.AddChild(gameObject, Part_TextItem);
       UITextItem retTip = new UITextItem(go); 
       // The callback is attached once when the tip is created and fires at the end of each
       // position tween, so a pooled tip keeps it across reuses.
       retTip.SetCallBack(() =>
       {
           retTip.go.SetActive(false);
           manyLabel.Enqueue(retTip);
           DoingLabel.Remove(retTip);
           if (DoingLabel.Count == 0)
           {
               MessageCenter.PostMessage(EMessage.Hide_View, EPanelID.LabDialog);
           }
       });
       return retTip;
   }
}

public class UITextItem
{
    internal GameObject go;
    UILabel text;
    TweenAlpha text_TA;
    TweenPosition text_TP;

    public UITextItem(GameObject go)
    { 
         this.go = go;
        text = go.GetComponent<UILabel>();
        text_TA = go.GetComponent<TweenAlpha>();
        text_TP = go.GetComponent<TweenPosition>();
    }
    public void SetCallBack(EventDelegate.Callback callback )
    {
        text_TP.AddOnFinished(callback);
    }
    public void UpdateItem(string tips)
    {
        // Activation is needed because finished tips are deactivated before going back to the
        // pool.
        go.SetActive(true);
        text.text = Language.text(tips);
        // Both tweens are reset so a reused tip restarts from its initial alpha and position.
        text_TA.ResetToBeginning();
        text_TP.ResetToBeginning();
        text_TA.PlayForward();
        text_TP.PlayForward();
    }
    
}
