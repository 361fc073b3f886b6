/*
 * Black-screen text panel. InitData splits the step value on '|' into lines, and OnShowPanel
 * queues one UIPlotBlackSceneItem per line and shows the first. NextShowText reveals the next line
 * every 2.5 seconds or on a click. When the queue is empty the panel hides, and OnHidePanel runs
 * the step's completion handler once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using battle;

public class UIPlotBlackSceneLogic : UIBaseLogic<UIPlotBlackScenePanel>
{
	protected override void InitPanel ()
	{	

	}
}

public class UIPlotBlackScenePanel : UIFramework.UIBasePanel 
{
	private GameObject dialoguePrefab;
    private PlotDialogueVo dialogueVo;
    private string[] dialogueTexts;

    private UIGrid grid;
    private UITexture Black;
    private Queue<UIPlotBlackSceneItem> items = new Queue<UIPlotBlackSceneItem>();
    private UIPlotBlackSceneItem curItem;
    private bool finallyClick = false;

	protected override void InitPanelProperty()
    {
		m_PanelProperty.panelType = UIFramework.UIPanelType.Fixed;
		m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.None;
	}

	protected override void OnBindPanelElements ()
	{	
		grid = transform.Find("Grid").GetComponent<UIGrid>();
		dialoguePrefab = AssetMgr.LoadUIPrefab("UI_Battle/Plot/DialogueText");
        Black = transform.FindChildComponent<UITexture>("BlackScene");
	}

	public override void InitData(UIFramework.PanelData panelData) 
	{
        dialogueVo = (PlotDialogueVo)panelData.data;
        // A value of "a|b|c" gives three lines, so three items are queued.
        dialogueTexts = dialogueVo.cfgStep.value.Split('|');
	}

    protected override void AddDelegate()
    {
		// 点击下一段
		MyEventListener.Get(transform.Find("BlackScene").gameObject).onClick = (GameObject go) =>{
            ClickNext();
		};
    }

	protected override void OnShowPanel()
	{
		grid.transform.DestroyChildren();
		
        Black.mainTexture = AssetMgr.LoadTexture(dialogueVo.cfgStep.background);
        Black.alpha = dialogueVo.cfgStep.alpha;
        for (int i = 0; i < dialogueTexts.Length; i++)
        {
            items.Enqueue(grid.gameObject.AddChild(dialoguePrefab).AddComponent<UIPlotBlackSceneItem>().SetText(dialogueTexts[i]));
        }

		TimerManager.instance.DoFrameOnce(2, () => {  // 需等两帧，等UIGrid完成
            grid.repositionNow = true;
        });

        NextShowText();
	}

    // 点击
    private void ClickNext()
    {
        if (curItem)
        {
            curItem.AdvanceFinish();
        }

        if (finallyClick)
        {
            NextShowText();
        }
        else
        {
			if (items.Count == 0)
            {
                finallyClick = true;
                // The first click after the last line waits one second before hiding; a second
                // click hides at once.
                TimerManager.instance.DoOnce(1000, NextShowText);
            }
			else
			{
				NextShowText();
			}
        }
    }

	// 显示下一段文字
	private void NextShowText()
	{
        // Cancels any pending auto-advance so a click and the timer don't both advance; each shown
        // line then schedules its own 2.5 second timer.
        TimerManager.instance.RemoveHandler(new Handler(NextShowText));
		if (items.Count == 0)
		{
			Hide();
			return;
		}
		curItem = items.Dequeue();
		curItem.StartPlay();

		TimerManager.instance.DoOnce(2500, NextShowText);
	}

	protected override void OnHidePanel()
	{
		curItem = null;
        finallyClick = false;
        TimerManager.instance.RemoveHandler(new Handler(Hide));
        if (dialogueVo.handler != null)
        {
            // The handler is cleared before it runs, so a later hide cannot call it again.
            Handler handler = dialogueVo.handler;
            dialogueVo.handler = null;
            handler();
        }
	}
}
