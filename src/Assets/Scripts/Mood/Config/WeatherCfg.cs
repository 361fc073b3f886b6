/// <summary>
/// Holds one weather row keyed by id, with its icon, its fx text and a name translated on each
/// read.
/// </summary>
public class WeatherCfg : ICfg
{
    public int id;
    public string _name;
    public string icon;
    public string fx;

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
