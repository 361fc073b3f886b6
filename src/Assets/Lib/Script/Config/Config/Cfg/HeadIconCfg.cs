/// <summary>
/// Head icon row, keyed by id as decimal text.
/// </summary>
public class HeadIconCfg : ICfg
{
    public int id;
    public string icon;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
