//厨神经验表
public class CookLevelCfg : ICfg
{

    public int id;
    //比上级经验多的值
    public int needExp;
    //成功率
    public int successrate;


    /// <summary>
    /// Rows are keyed by id as decimal text, e.g. id 3 gives "3".
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
