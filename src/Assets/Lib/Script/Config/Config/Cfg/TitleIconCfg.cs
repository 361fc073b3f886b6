/// <summary>
/// Holds one title row keyed by id: an icon, a linked item id and a name run through Language.text.
/// </summary>
public class TitleIconCfg : ICfg
{
    public int id;
    public string icon;
    public int pointItemId;
    public string _name;

    public string name
    {
        get { return Language.text(_name); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
