/// <summary>
/// Holds one dan row keyed by id, with its star counts and reward ids kept as plain fields. name
/// and description pass the stored ids through Language.text on every read, so they follow the
/// language setting that is current at that moment.
/// </summary>
public class DanCfg :ICfg
{
    public int id;

    public string _name;

    public string _description;

    public string icon;

    public EDan danType;

    /// <summary>
    /// 1:百人盛宴分阶
    /// </summary>
    public int danChildType;

    public string name
    {
        get { return Language.text(_name); }
    }

    public string description
    {
        get { return Language.text(_description); }
    }

    public int winStar;

    public int continueWinStar;

    public int fialStar;

    public int promotedStar;

    public int winReward;

    public int dogfallReward;

    public int dayReward;

    public int competitionReward;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
