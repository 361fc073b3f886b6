/// <summary>ID,m 整数 1 ~ x， w 整数 表示图标描述</summary>
public class CritChanceSettingCfg : ICfg
{
    public int id; //整数 1 ~ x
    public int multiple;//表示图标描述CritChanceSetting
    public int weight;
    public string color; //配色

    /// <summary>
    /// The key is multiple, not id, so rows sharing a multiple share one key.
    /// </summary>
    public string GetKey()
    {
        return multiple.ToString();
    }

    public void Init()
    {
    }
}
