/// <summary>
/// Holds one team level row keyed by level id, with its exp and ticket values.
/// </summary>
public class TeamExpCfg : ICfg
{
    public int id; //等级
    public int exp; //升级所需经验值
    public int addTicket; //增加经验券
    public int maxTicket; //最大增加经验券


    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
