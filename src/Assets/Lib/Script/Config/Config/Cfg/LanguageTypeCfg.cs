public class LanguageTypeCfg : ICfg
{
    public SettingInfo.Langulage id; //语言类型
    public string description; //语言描述

    /// <summary>
    /// The key is the enum's integer value, not its name, e.g. "1" rather than the member name.
    /// </summary>
    public string GetKey()
    {
        return ((int) id).ToString();
    }

    public void Init()
    {
    }
}
