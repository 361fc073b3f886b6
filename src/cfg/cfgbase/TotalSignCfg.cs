//累计签到
public class TotalSignCfg : ICfg
{

    public int id;
    public int firstRaw;
    public int count;


    /// <summary>
    /// Rows are keyed by id as decimal text, e.g. id 7 gives "7".
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
