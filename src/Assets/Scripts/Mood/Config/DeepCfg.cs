/// <summary>
/// Holds one mining layer row keyed by its deep number rather than an id. LandName translates
/// landName on every read.
/// </summary>
public class DeepCfg
    : ICfg
{
    /// <summary>
    /// 层数
    /// </summary>
    public int deep;

    public string landName;

    ///挖石头需要
    public string projIcon;

    ///矿道f icon
    public string landIcon;

    public string LandName { get { return Language.text(landName); } }

    public string GetKey()
    {
        return deep.ToString();
    }

    public void Init()
    {
       
    }
}
