/// <summary>
/// Holds one module unlock row keyed by the module enum's name. It carries a level range, a minimum
/// VIP level and a translated Name.
/// </summary>
public class ModuleOpenCfg : ICfg
{

    public ModuleType module;

    public int minLevel;

    public int maxLevel;

    public int minVip;

    public string name;

    public string Name { get { return Language.text(name); } }

    public string GetKey()
    {
        return module.ToString();
    }

    public void Init()
    {

    }
}
