/*
 * LoginNoticeMgr downloads the login notice text once with a coroutine and keeps it.
 * UILoginNoticeLogic opens the notice panel only when that text is present and the notice was not
 * suppressed for today. On confirm, it stores the player's "no prompt" choice. UpdateNotice must
 * have finished successfully before Show, or Show returns without opening anything.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

//登录界面的公告
public class LoginNoticeMgr : PureSingleton<LoginNoticeMgr>
{
    public string noticeData
    {
        get;
        private set;
    }

    public bool loadFinish = false;

    /// <summary>
    /// 获取公告信息
    /// </summary>
    /// <returns></returns>
    public static System.Collections.IEnumerator UpdateNotice()
    {
        // The language setting, cast to an int, is sent as the type query value.
        string url = PathRule.ServerRootPath + "GetNotice?type=" + (int)SettingData.setting.langulage;
        Debug.Log("---请求公告" + url);
        WWW www = new WWW(url);
        yield return www;
        // On a request error, the coroutine ends without setting noticeData or loadFinish and
        // without posting Update_Log_Finish.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogWarning("Load Notice Failed " + www.error);
            yield break;
        }

        // The text and the finished flag are set before the event is posted, so listeners that
        // read them see the new values.
        PureSingleton<LoginNoticeMgr>.instance.noticeData = www.text;
        PureSingleton<LoginNoticeMgr>.instance.loadFinish = true;
        MessageCenter.PostMessage(EMessage.Update_Log_Finish);

        www.Dispose();
    }
}

public class UILoginNoticeLogic : UIBaseLogic<UiLoginNoticePanel>
{
    public override void Show(UIFramework.EPanelID mPanelId, UIFramework.PanelData mData = null)
    {
        // This compares only the day of the month. For example, if lastShowDay is 14, Show returns
        // early on any day numbered 14. An empty notice also prevents the panel from opening.
        if (System.DateTime.Now.Day == SettingData.setting.lastShowDay || StringUtil.isEmpty(PureSingleton<LoginNoticeMgr>.instance.noticeData))
            return;
        base.Show(mPanelId, mData);
    }

    protected override void InitPanel()
    {

        panel.OnConfirmClick = delegate (GameObject a)
        {
            if (panel.noPromptToggle.value)
                SettingData.setting.lastShowDay = System.DateTime.Now.Day;
            else
                SettingData.setting.lastShowDay = 0;
            Hide();
        };

        panel.OnNoPromptToggle = new EventDelegate(() =>
        {
        });

    }
}
