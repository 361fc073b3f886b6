/*
 * Modal dialog panel showing a localized message, up to two buttons, an optional close button and
 * an optional countdown. Its content arrives as a UIDialogData through InitData; when the panel
 * shows, OnShowPanel writes the text, lets the overridable SetBtn lay out the buttons, then starts
 * the countdown. Each button click hides the panel first and only then runs the matching callback,
 * and a finished countdown also hides it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UIFramework;

public class UIDialogPanel : UIBasePanel
{
    UIDialogData data;
    UILabel labelText;
    UILabel counter;
    UIButton btnclose;
    protected GameObject[] Buttons = new GameObject[2];
    protected UILabel[] ButtonsLab = new UILabel[2];
    
    protected EventDelegate.Callback onBtnClick;
    EventDelegate.Callback onCancelClick;

    UIGrid grid;

    #region abstract function

    protected override void InitPanelProperty()
    {
        this.m_PanelProperty.panelType = UIPanelType.Dialog;
        this.m_PanelProperty.bgMode = UIPanelBgMode.NotTransparentBg_Event;
    }
    protected override void OnBindPanelElements()
    {
        labelText = transform.Find("Label").GetComponent<UILabel>();
        counter = transform.Find("Counter").GetComponent<UILabel>();
        btnclose = transform.Find("Close").GetComponent<UIButton>();
        grid = transform.Find("Grid").GetComponent<UIGrid>();
        // One button slot is bound per child of Grid, looked up by the names Btn_0, Btn_1 and so
        // on.
        for (int i = 0, count = grid.transform.childCount; i < count; i++)
        {
            Buttons[i] = transform.Find("Grid/Btn_" + i).gameObject;
            ButtonsLab[i] = Buttons[i].GetComponentInChildren<UILabel>();
        }
    }
    protected override void AddDelegate()
    {
        MyEventListener.Get(Buttons[0]).onClick = OnClickButton;
        // The cancel handler is attached only when a second button slot was found.
        if(Buttons.Length > 1 && Buttons[1] != null)
            MyEventListener.Get(Buttons[1]).onClick = OnCancelClick;
        MyEventListener.Get(btnclose.gameObject).onClick = OnClickScreen;
    }
    public override void InitData(PanelData panelData)
    {
        data = panelData.data as UIDialogData;
    }

    #endregion

    #region virtual

    protected virtual void SetBtn(UIDialogData data)
    {
        onBtnClick = data.onOKClick;
        onCancelClick = data.onCancelClick;
        // With no confirm label both buttons are hidden and the text is centred; the close button
        // and the root click handler are left as they were.
        if (string.IsNullOrEmpty(data.Btn_Yes))
        {
            labelText.pivot = UIWidget.Pivot.Center;
            for (int i = 0; i < 2; i++)
                Buttons[i].gameObject.SetActive(false);
            return;
        }
        Buttons[0].gameObject.SetActive(true);
        ButtonsLab[0].text = Language.text(data.Btn_Yes);
        // The cancel button shows only when a cancel label is given, but its label text is set
        // either way.
        Buttons[1].gameObject.SetActive(!string.IsNullOrEmpty(data.Btn_No));
        ButtonsLab[1].text = Language.text(data.Btn_No);

        // The close button appears only when the confirm label equals the localized sweep button
        // text.
        btnclose.gameObject.SetActive(data.Btn_Yes == Language.text("ui_按钮_扫荡"));
        grid.repositionNow = true;
        MyEventListener.Get(gameObject).onClick = null;
    }
    
    void OnClickButton(GameObject go)
    {
        Hide();
        if (onBtnClick != null)
            onBtnClick();
    }
    void OnCancelClick(GameObject go)
    {
        Hide();
        if (onCancelClick != null)
            onCancelClick();
    }
    void OnClickScreen(GameObject go)
    {
        Hide();
    }

    #region counter

    public void SetCounter(int time = 0)
    {
        if (time <= 0)
        {
            counter.gameObject.SetActive(false);
            return;
        }
        StartCoroutine(_SetConter(time));
    }


    /// <summary>
    /// Shows the remaining seconds once per second: a start of 3 displays 3, 2, 1, then 0, and
    /// hides the panel 0.2 seconds later.
    /// </summary>
    IEnumerator _SetConter(int time)
    {
        counter.gameObject.SetActive(true);
        while (time > 0)
        {
            counter.text = "" + time;
            yield return new WaitForSeconds(1);
            time--;
        }
        counter.text = "" + time;
        yield return new WaitForSeconds(0.2f);
        Hide();
    }
    #endregion

    #endregion

    /// <summary>
    /// Background clicks close the dialog only when it has neither an OK nor a cancel callback, so
    /// a dialog that expects an answer needs a button press.
    /// </summary>
    public override void BgClickEvent()
    {
        if(onBtnClick == null && onCancelClick == null)
            base.BgClickEvent();
    }

    protected override void OnShowPanel()
    {
        labelText.text = Language.text(data.Text);
        SetBtn(data);
        SetCounter(data.Counter);
    }
}

public class UIDialogData
{
    public string Text;
    public string Btn_Yes;
    public string Btn_No;
    public EventDelegate.Callback onOKClick;
    public EventDelegate.Callback onCancelClick;
    public int Counter;

    public UIDialogData()
    { }
    /// <summary>
    /// Counter defaults to 0, which makes SetCounter hide the countdown label.
    /// </summary>
    public UIDialogData(string text, string btn_yes, string btn_no, EventDelegate.Callback OKclick, EventDelegate.Callback cancelClick,int counter = 0)
    {
        this.Text = Language.text(text);
        Btn_Yes = Language.text(btn_yes);
        Btn_No = Language.text(btn_no);
        onOKClick = OKclick;
        onCancelClick = cancelClick;
        Counter = counter;
    }

   
}
