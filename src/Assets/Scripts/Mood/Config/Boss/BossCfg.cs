/// <summary>
/// Holds one boss row keyed by its id. Init does nothing, so every field stays as loaded.
/// </summary>
public class BossCfg : ICfg
{
    public int id;

    public int lv;

    public int map;

    public string monsters;

    public int dropId;

    public int explodeCost;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    
    }
}
