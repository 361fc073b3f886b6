/*
 * On confirm, the selected item's language config id is stored as the setting and saved. The panel
 * is then hidden and the Login scene is loaded. If no item is selected, the click does nothing.
 */
using UnityEngine;
using UIFramework;

public class UISelectLanguageLogic : UIBaseLogic<UISelectLanguagePanel>
{
    protected override void InitPanel()
    {
        panel.OnConfirm = delegate(GameObject g)
        {
            if (panel.OnSelect == null)
                return;

            SettingData.setting.langulage = panel.OnSelect.CurCfg.id;
            SettingData.SaveUserSetting();
            MessageCenter.PostMessage(EMessage.Hide_View, UIFramework.EPanelID.SelectLanguage);
            UnityEngine.SceneManagement.SceneManager.LoadScene("Login");
        };
    }
}
