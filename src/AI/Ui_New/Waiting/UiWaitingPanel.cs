/*
 * Waiting overlay with two clocks. One counts down the time given in its data and calls
 * GameConnect.Relogin once at zero. The other counts up from show and reveals the loading
 * animation only after WorldRule.ui_waiting_time has passed.
 */
using UIFramework;
using UnityEngine;

public class UiWaitingPanel : UIBasePanel
{
    private float timer;
    private float showAnimTimer;
    private GameObject animRoot;
    private bool notifyRelogin;

    #region override
    protected override void OnBindPanelElements()
    {
        animRoot = transform.Find("SE_Loading").gameObject;
    }

    protected override void InitPanelProperty()
    {
        m_PanelProperty.panelType = UIFramework.UIPanelType.Waiting;
        m_PanelProperty.bgMode = UIFramework.UIPanelBgMode.TransparentBg_NotEvent;
    }

    public override void InitData(UIFramework.PanelData panelData)
    {
        if (panelData != null)
        {
            // The data must be a boxed float, as UIWaiting sends. Unboxing any other type throws.
            timer = (float)panelData.data;
        }
        animRoot.SetActive(false);
    }
    protected override void OnShowPanel()
    {
        showAnimTimer = 0f;
        notifyRelogin = false;
    }

    protected override void OnUpdate()
    {
        // RealTime is used for the step, so both clocks advance by its per-frame delta. With 15
        // seconds given, the relogin fires after 15 seconds measured that way.
        timer -= RealTime.deltaTime;
        showAnimTimer += RealTime.deltaTime;
        if (showAnimTimer > WorldRule.ui_waiting_time && !animRoot.activeSelf)
        {
            this.animRoot.SetActive(true);
        }

        if (timer <= 0 && !notifyRelogin)
        {
            GameConnect.Relogin();
            // Makes the relogin happen only once per showing. OnShowPanel clears the flag.
            notifyRelogin  = true;
        }
    }

    #endregion
}
