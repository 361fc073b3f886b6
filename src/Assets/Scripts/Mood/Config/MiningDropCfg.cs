/// <summary>
/// Holds one mining drop row keyed by id, with its waitTime, bombCost and dropId.
/// </summary>
public class MiningDropCfg
    : ICfg
{
    public int id;

    public int waitTime;

    public int bombCost;

    public int dropId;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

       
    }
}
