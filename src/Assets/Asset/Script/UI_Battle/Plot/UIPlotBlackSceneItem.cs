/*
 * One line of black-screen text. It is hidden on Awake and gets localized text through chainable
 * SetText. StartPlay fades it in over two seconds, and AdvanceFinish snaps it to full opacity.
 */
using UnityEngine;

/// <summary>
/// 黑场对话
/// </summary>
public class UIPlotBlackSceneItem : MonoBehaviour 
{
    private UILabel textLabel;
    private TweenAlpha alpha;

    private void Awake()
    {
        textLabel = transform.Find("Text").GetComponent<UILabel>();
        textLabel.gameObject.SetActive(false);
    }

	public UIPlotBlackSceneItem SetText(string value)
	{
		textLabel.text = Language.text(value);
        return this;
	}

    public void StartPlay()
    {
        textLabel.alpha = 0f;
        alpha = TweenAlpha.Begin(textLabel.gameObject, 2f, 1f);
        textLabel.gameObject.SetActive(true);
    }

	/// <summary>
	/// Needs StartPlay first, which creates the tween stopped here.
	/// </summary>
	public void AdvanceFinish()
	{
        textLabel.alpha = 1f;
        alpha.enabled = false;
	}

	private void Update()
	{

	}
}
