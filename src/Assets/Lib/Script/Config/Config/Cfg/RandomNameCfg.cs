/// <summary>
/// Holds one random-name row keyed by id: a language plus first and second name parts.
/// </summary>
public class RandomNameCfg : ICfg
{
    public int id; //编号
    public SettingInfo.Langulage language; //语言
    public string firstName; //姓
    public string secondName; //名


    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
