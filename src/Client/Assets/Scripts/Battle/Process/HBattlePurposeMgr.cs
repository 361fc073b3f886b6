/*
 * Builds the battle objective text from a map config: a kill-all line that includes the round
 * limit, then a newline and an extra line for the map's win condition. A condition with no case in
 * the switch adds an empty string, which leaves the text ending in a newline.
 */
using battle;


public class HBattlePurposeMgr : PureSingleton<HBattlePurposeMgr> {

    public HBattlePurposeMgr()
	{
	}

    public string GetPurposeDes(MapCfg cfg) 
    {
        string desc = Language.text("battle_kill_all_enemy", cfg.maxRound) + "\n" + GetPurposeByType(cfg.winCondition);
        return desc;
    }


    private string GetPurposeByType(EWinCondition condition) 
    {
        switch (condition) 
        {
            case EWinCondition.KillSpecific:
                return Language.text("battle_kill_specific_enemy");
            case EWinCondition.ProtectAthanasy:
                return Language.text("battle_protect_specific");
            case EWinCondition.ReachPoint:
                return Language.text("battle_to_target_point");
            case EWinCondition.WeHaveALive:
                return Language.text("battle_We_Have_a_live");
        }
        return string.Empty;
    
    }

    public HBattleMapInfo mapInfo 
    {
        get { return HBattleDataMgr.instance.mapInfo; }
    }

}
