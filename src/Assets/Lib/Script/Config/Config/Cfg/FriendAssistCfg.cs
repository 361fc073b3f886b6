//可以好友助战的战斗类型
public class FriendAssistCfg : ICfg
{
    /// <summary>
    /// Stored as the battle type itself; GetKey turns it into its integer text.
    /// </summary>
    public battle.EBattleType id;

    public string GetKey()
    {
        return ((int)id).ToString();
    }

    public void Init()
    {
    }
}

public class FriendAssistCfgHelper : BaseCfgHelper<FriendAssistCfgHelper, FriendAssistCfg>
{
    public FriendAssistCfgHelper()
    {
        AnalysisConfig(ConfigRule.FriendAssistCfg);
    }

    public bool GetIsOpen(battle.EBattleType battleType)
    {
        // A battle type counts as open only when the table has an entry for it; no field of that
        // entry is read.
        return Contains((int)battleType);
    }
}
