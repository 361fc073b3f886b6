/*
 * Shows one dialogue step. 卡牌对话 uses the left box for our side's actor and the right box
 * otherwise. 剧情旁白 picks left or right by isLeft when it has a narrator name, and the narratage box
 * when it has none. Text is localized, background and alpha come from the step, and the panel
 * hides on a background click or after five seconds. Hiding runs the step's handler once and
 * unloads unused assets.
 */
using UnityEngine;
using battle;

/// <summary>
/// 剧情对话界面
/// </summary>
public class UIPlotDialoguePanel : UIFramework.UIBasePanel 
{
    private PlotDialogueVo dialogueVo;
    private GameObject leftGo;
    private GameObject rightGo;
    private GameObject narratageGo;
    private UITexture Bg;
    
	protected override void InitPanelProperty()
    {
		m_PanelProperty.panelType = UIFramework.UIPanelType.Fixed;
		m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.None;
	}

	protected override void OnBindPanelElements ()
	{	
        leftGo = transform.Find("Left").gameObject;
        rightGo = transform.Find("Right").gameObject;
        narratageGo = transform.Find("Narratage").gameObject;
        Bg = transform.FindChildComponent<UITexture>("Bg");

        MyEventListener.Get(transform.Find("Bg").gameObject).onClick = (GameObject go) =>{
            Hide();
        };
	}

	public override void InitData(UIFramework.PanelData panelData) 
    {
        dialogueVo = (PlotDialogueVo)panelData.data;
	}

	protected override void OnShowPanel()
    {
        // Without data from InitData, nothing is shown and no auto-hide timer is set.
        if (dialogueVo == null)
        {
            return;
        }

        leftGo.SetActive(false);
        rightGo.SetActive(false);
        narratageGo.SetActive(false);

        // 播放卡牌对话
        if (dialogueVo.cfgStep.plotType == EPlotType.卡牌对话)
        {
            if (dialogueVo.actorInfo.isOur)
            {
                leftGo.SetActive(true);
            }
            else
            {
                rightGo.SetActive(true);
            }
        }
        else if (dialogueVo.cfgStep.plotType == EPlotType.剧情旁白)
        {
            if (dialogueVo.cfgStep.HasNarratageName())
            {
                if (dialogueVo.cfgStep.isLeft)
                {
                    leftGo.SetActive(true);
                }
                else
                {
                    rightGo.SetActive(true);
                }
            }
            else
            {
                narratageGo.SetActive(true);
            }
        }

        // At most one of left and right is active. Narration takes name and icon from the step,
        // and card dialogue takes them from actorInfo. For any other plotType all three stay
        // hidden, and only the narratage label text is filled.
        if (leftGo.activeSelf || rightGo.activeSelf)
        {
            GameObject go = leftGo.activeSelf ? leftGo : rightGo;

            if (dialogueVo.cfgStep.plotType == EPlotType.剧情旁白)
            {
                go.transform.Find("LabelText").GetComponent<UILabel>().text = Language.text(dialogueVo.cfgStep.value);
                go.transform.Find("LabelName/Label").GetComponent<UILabel>().text = Language.text(dialogueVo.cfgStep.narratageName);
                go.transform.Find("SpriteIcon").GetComponent<UITexture>().mainTexture = HBattleResCache.LoadIcon(dialogueVo.cfgStep.narratageIcon);
            }
            else 
            {
                go.transform.Find("LabelText").GetComponent<UILabel>().text = Language.text(dialogueVo.cfgStep.value);
                go.transform.Find("LabelName/Label").GetComponent<UILabel>().text = Language.text(dialogueVo.actorInfo.Name());
                go.transform.Find("SpriteIcon").GetComponent<UITexture>().mainTexture = HBattleResCache.LoadIcon(dialogueVo.actorInfo.HalfBody());
            }
        }
        else
        {
            narratageGo.transform.Find("LabelText").GetComponent<UILabel>().text = Language.text(dialogueVo.cfgStep.value);
        }

        Bg.mainTexture = AssetMgr.LoadTexture(dialogueVo.cfgStep.background);
        // An alpha of 0 counts as unset and becomes fully opaque.
        Bg.alpha = dialogueVo.cfgStep.alpha == 0 ? 1 : dialogueVo.cfgStep.alpha;

        TimerManager.instance.DoOnce(5000, Hide); // 最大个5秒，防止Boss战时卡机问题
	}

	protected override void OnHidePanel()
    {
        // Cancels the auto-hide when the panel closes early through a click.
        TimerManager.instance.RemoveHandler(new Handler(Hide));

		if(dialogueVo.handler != null)
		{
			// Cleared before calling, so the handler runs once per shown step.
			Handler handler = dialogueVo.handler;
			dialogueVo.handler = null;
			handler();
		}

        Resources.UnloadUnusedAssets();
	}
}
