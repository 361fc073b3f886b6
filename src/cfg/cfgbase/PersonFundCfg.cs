//个人基金
public class PersonFundCfg : ICfg
{

    public int id;
    //领取等级
    public int needLv;
    public int rewardNum;



    /// <summary>
    /// Rows are keyed by id as decimal text, e.g. id 4 gives "4".
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
