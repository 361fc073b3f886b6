/// <summary>
/// Holds one mining row: its id, a miningNum line threshold, the deep layer it belongs to and its
/// distribution text.
/// </summary>
public class MiningCfg
     : ICfg
{ 
    public int id;

    public int miningNum;

    //层级
    public int deep;

    //石块分布
    public string distribution;

  
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
