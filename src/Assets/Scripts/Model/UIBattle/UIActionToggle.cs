/*
 * Runs one action button on the battle UI as a small state machine of Normal, Selected and
 * Disabled, and shows the matching sprites for each state. Awake finds the sprites, subscribes to
 * the Battle_Action_Toggle_Change message and hooks the click and delayed-press events. A click
 * that passes its guards selects this toggle and calls the click callback given through
 * SetCallback. When the broadcast message arrives, the named toggle becomes Selected and every
 * other non-disabled receiver drops back to Normal.
 */
using UnityEngine;
using UIFramework;

namespace battle
{
/// <summary>
/// 战斗UI，行为Toggle
/// </summary>
public class UIActionToggle : MonoBehaviour
{
	private UISprite lockSprite;
	private UISprite normalSprite;
	private UISprite selectedSprite;

    public enum ToggleState
    {
        None,
        Normal,
        Selected,
        Disabled,
    }

    public delegate void HActionToggleClick(UIActionToggle curToggle);
    public delegate void HActionTogglePress(UIActionToggle curToggle, bool isPress);
    private HActionToggleClick _onClick;
    private HActionTogglePress _onPress;

    void Awake()
    {
		// LockSprite is optional. When it is absent, lockSprite stays null and ChangeState skips
		// it.
		if (transform.Find ("LockSprite"))
		{
			lockSprite = transform.Find("LockSprite").GetComponent<UISprite>();
		}
		normalSprite = transform.Find ("NormalSprite").GetComponent<UISprite>();
		selectedSprite = transform.Find ("SelectedSprite").GetComponent<UISprite>();

		MessageCenter.AddMessage<UIActionToggle>(EMessage.Battle_Action_Toggle_Change, OnToggleChange);
        MyEventListener.Get(gameObject).onClick = OnThisClick;
        // Press handling goes through a delayed-press handler registered with a value of 300,
        // separate from the click handler.
        MyEventListener.Get(gameObject).AddDelayPress(OnDelayPress, 300);
    }

    /// <summary>
    /// Returns this so the call can be chained. A null callback simply means that event is not
    /// forwarded.
    /// </summary>
    public UIActionToggle SetCallback(HActionToggleClick mOnClick, HActionTogglePress mOnPress)
    {
        _onClick = mOnClick;
        _onPress = mOnPress;
        return this;
    }

    private void OnDelayPress(GameObject go, bool isPress)
    {
        if (_onPress != null)
        {
            _onPress(this, isPress);
        }
    }

    private void OnThisClick(GameObject go)
    {
        // Clicks are ignored while Disabled or already Selected, and while HBattleDataMgr's autoAI
        // or actorActive flag or HBattleMoveUtil.isGetMove is set. In those cases neither the
        // state nor the callback fires.
        if (toggleState == ToggleState.Disabled || toggleState == ToggleState.Selected || HBattleDataMgr.instance.autoAI || HBattleDataMgr.instance.actorActive || HBattleMoveUtil.isGetMove)
        {
            return;
        }

        // The state is set before the callback runs, so the callback already sees Selected.
        toggleState = ToggleState.Selected;
        if (_onClick != null)
        {
            _onClick(this);
        }
    }

	/// <summary>
	/// A toggle named by the message becomes Selected even if disabled. Others go to Normal unless
	/// Disabled, so a disabled toggle keeps its locked look.
	/// </summary>
	private void OnToggleChange(UIActionToggle toggle)
    {
        if (toggle == this)
        {
            toggleState = ToggleState.Selected;
        }
        else
        {
            if (toggleState != ToggleState.Disabled)
            {
                toggleState = ToggleState.Normal;
            }
        }
    }

    private bool _disabled;
    /// <summary>
    /// Setting true forces Disabled, even over Selected. Setting false returns to Normal unless the
    /// toggle is currently Selected. Assigning the current value does nothing.
    /// </summary>
    public bool disabled
    {
        get { return _disabled; }
        set
        {
            if (_disabled == value) return;
            _disabled = value;
            if (_disabled)
            {
                toggleState = ToggleState.Disabled;
            }
            else
            {
                if (toggleState != ToggleState.Selected)
                {
                    toggleState = ToggleState.Normal;
                }
            }
        }
    }

    private ToggleState _toggleState = ToggleState.None;
    /// <summary>
    /// The setter is private, so state changes come only from clicks, the broadcast message and
    /// disabled. Assigning the same state returns early, so sprites are redrawn only on an actual
    /// change.
    /// </summary>
    public ToggleState toggleState
    {
        get { return _toggleState; }
        private set
        {
            if (_toggleState == value) return;
            _toggleState = value;
            ChangeState(_toggleState);
        }
    }

    private void ChangeState(ToggleState state)
    {
        // While the GameObject is inactive, or before Awake has bound the sprites, the state is
        // stored but no sprite changes. A later assignment of that same state will not redraw,
        // because the setter returns early.
        if (!gameObject.activeSelf || normalSprite == null)
        {
            return;
        }

        switch (state)
        {
            case ToggleState.Normal:
                if (lockSprite)
                {
                    lockSprite.gameObject.SetActive(false);
                }
                selectedSprite.gameObject.SetActive(false);
                normalSprite.gameObject.SetActive(true);
                normalSprite.color = new Color(1f, 1f, 1f);
                break;
            case ToggleState.Selected:
                if (lockSprite)
                {
                    lockSprite.gameObject.SetActive(false);
                }
                normalSprite.gameObject.SetActive(false);
                selectedSprite.gameObject.SetActive(true);
                selectedSprite.color = new Color(1f, 1f, 1f);
                break;
            case ToggleState.Disabled:
				if (lockSprite)
				{
					lockSprite.gameObject.SetActive(true);
				}
				selectedSprite.gameObject.SetActive(false);
				normalSprite.gameObject.SetActive(true);
				// Disabled reuses the normal sprite tinted black and shows the lock sprite. Normal
				// and Selected restore a white tint.
				normalSprite.color = new Color(0f, 0f, 0f);
                break;
        }
    }

    public void SetIcon(string value)
    {
        transform.Find("SpiritIcon").GetComponent<UITexture>().mainTexture = HBattleResCache.LoadIcon(value);
    }

    public void SetName(string value)
    {
        transform.Find("Label").GetComponent<UILabel>().text = value;
    }

    public void SetType(int type)
    {
        // skillType is optional. Without it, the computed group is simply not applied.
        var skillType = GameObjectUtil.FindChildComponent<UISprite>(transform, "skillType");
        // Raw types fall into four groups: 0, 1 and 6 give 1; 2 to 5 give 2; 7 and 8 give 3;
        // anything else, including negatives, gives 4. For example, type 5 selects the sprite
        // whose name is the fixed prefix followed by 2.
        switch (type)
        {
            case 0:
            case 1:
            case 6:
                type = 1;
                break;
            case 2:
            case 3:
            case 4:
            case 5:
                type = 2;
                break;
            case 7:
            case 8:
                type = 3;
                break;
            default:
                type = 4;
                break;
        }

        if (skillType)
        {
            skillType.spriteName = "技能底" + type;
        }
    }
}

}
