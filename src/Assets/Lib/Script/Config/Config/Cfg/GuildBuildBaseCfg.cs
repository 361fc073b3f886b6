//公会建筑等级
public class GuildBuildBaseCfg : ICfg
{
    public int id;
    public string icon;
    public int needHonor;
    public int unionLevel;

    /// <summary>
    /// The row key is the id written as decimal text.
    /// </summary>
    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
