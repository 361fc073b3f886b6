//厨神机器配置
public class MachineCfg : ICfg
{

    public int id;
    //解锁玩家等级
    public int needLv;
    //解锁Vip等级
    public int needVip;


    /// <summary>
    /// Rows are keyed by id as decimal text, e.g. id 12 gives "12".
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
