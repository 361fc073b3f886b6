/// <summary>
/// Reports whether a language was chosen, loading system settings first if none are loaded.
/// </summary>
public class UISelectLanguageMgr : PureSingleton<UISelectLanguageMgr> {

    public bool IsSelect()
    {
		if (SettingData.setting == null)
			SettingData.InitSystemSet();
        return SettingData.setting.langulage != SettingInfo.Langulage.none;
    }
}
