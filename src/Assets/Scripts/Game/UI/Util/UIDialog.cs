/*
 * Static entry points for dialogs and floating text. Every Show and ShowTwoBtn overload funnels
 * into the private Show, which wraps its arguments in UIDialogData and opens the Dialog panel;
 * ShowOneBtn opens the OneBtnDialog panel the same way. JustShowText queues messages while the
 * text panel still has labels in progress, and a looping timer calling CheckText releases them one
 * per tick.
 */
using System.Collections.Generic;
using UIFramework;

public class UIDialog
{
	private static Handler dialogHandle;

	private static Handler textHandle;

	/// <summary>
	/// Passes empty button texts and no callbacks; only the text and counter are set.
	/// </summary>
	public static void Show(string text, int counter)
	{
		UIDialog.Show(text, string.Empty, string.Empty, null, null, counter);
	}

	public static void Show(string text)
	{
		UIDialog.Show(text, string.Empty, string.Empty, null, null, 0);
	}

	public static void ShowOneBtn(string text, string btn_yes, EventDelegate.Callback click)
	{
		UIDialogData data = new UIDialogData(text, btn_yes, string.Empty, click, null, 0);
		UIManager.Instance.ShowPanel<UIOneBtnDialogPanel>(EPanelID.OneBtnDialog, new PanelData(data), null);
	}

	public static void ShowOneBtn(string text)
	{
		UIDialog.ShowOneBtn(text, "ui_yes", null);
	}

	public static void ShowOneBtn(string text, string btn_yes)
	{
		UIDialog.ShowOneBtn(text, btn_yes, null);
	}

	public static void ShowOneBtn(string text, EventDelegate.Callback click)
	{
		UIDialog.ShowOneBtn(text, "ui_yes", click);
	}

	public static void ShowTwoBtn(string text, string btn_yes = "ui_yes", string btn_no = "ui_no", EventDelegate.Callback OKclick = null, EventDelegate.Callback CancelClick = null, int counter = 0)
	{
		UIDialog.Show(text, btn_yes, btn_no, OKclick, CancelClick, counter);
	}

	public static void ShowTwoBtn(string text, EventDelegate.Callback click, EventDelegate.Callback CancelClick, int counter)
	{
		UIDialog.ShowTwoBtn(text, "ui_yes", "ui_no", click, CancelClick, counter);
	}

	public static void ShowTwoBtn(string text, EventDelegate.Callback OKclick = null, EventDelegate.Callback CancelClick = null)
	{
		UIDialog.ShowTwoBtn(text, "ui_yes", "ui_no", OKclick, CancelClick, 0);
	}

	private static void Show(string text, string btn_yes, string btn_no, EventDelegate.Callback OKclick, EventDelegate.Callback CancelClick, int counter)
	{
		UIDialogData data = new UIDialogData(text, btn_yes, btn_no, OKclick, CancelClick, counter);
		UIManager.Instance.ShowPanel<UIDialogPanel>(EPanelID.Dialog, new PanelData(data), null);
	}

	/// <summary>
	/// Pending messages shared by JustShowText, CheckText and RemoveAllText.
	/// </summary>
	private static Queue<string> TextQueue = new Queue<string>();

	/// <summary>
	/// With the text panel open and labels still in progress, the text is queued and a looping
	/// timer with interval 500 runs CheckText; otherwise the panel shows the text at once.
	/// </summary>
	public static void JustShowText(string text)
	{
		UIBasePanel panel = UIManager.Instance.GetPanel(EPanelID.LabDialog);
		if (panel != null)
		{
			UITextDialogPanel uITextDialogPanel = panel as UITextDialogPanel;
			if (uITextDialogPanel.DoingLabel.Count > 0)
			{
				UIDialog.TextQueue.Enqueue(text);
				TimerBaseManager<TimerManager>.instance.DoLoop(500, new Handler(UIDialog.CheckText), true, new object[0]);
				return;
			}
		}
		UIManager.Instance.ShowPanel<UITextDialogPanel>(EPanelID.LabDialog, new PanelData(text), null);
	}

	/// <summary>
	/// Each tick shows one queued message. Once the queue is empty, the timer is removed only when
	/// the open text panel has no labels left; with the panel closed it is not removed here.
	/// </summary>
	public static void CheckText()
	{
		if (UIDialog.TextQueue.Count == 0)
		{
			UIBasePanel panel = UIManager.Instance.GetPanel(EPanelID.LabDialog);
			if (panel != null)
			{
				UITextDialogPanel uITextDialogPanel = panel as UITextDialogPanel;
				if (uITextDialogPanel.DoingLabel.Count == 0)
				{
					TimerBaseManager<TimerManager>.instance.RemoveHandler(new Handler(UIDialog.CheckText));
				}
			}
			return;
		}
		UIManager.Instance.ShowPanel<UITextDialogPanel>(EPanelID.LabDialog, new PanelData(UIDialog.TextQueue.Dequeue()), null);
	}

	/// <summary>
	/// Drops pending messages; the timer keeps running until CheckText removes it.
	/// </summary>
	public static void RemoveAllText()
	{
		if (UIDialog.TextQueue != null)
		{
			UIDialog.TextQueue.Clear();
		}
	}

	/// <summary>
	/// Closes only the Dialog panel, not the one-button or text panels.
	/// </summary>
	public static void Hide()
	{
		UIManager.Instance.ClosePanel(EPanelID.Dialog);
	}
}
