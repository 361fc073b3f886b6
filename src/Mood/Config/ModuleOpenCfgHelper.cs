/// <summary>
/// Checks whether a module is open by comparing the player's level and VIP level with the module's
/// row, which is looked up by its enum name. The level check runs first, so a player below both
/// minimums gets Low_Level. With wantTips, a translated message that carries the required value is
/// also shown. For example, minLevel 10 with player level 8 returns Low_Level. GetCfgByLevel
/// returns the first row whose minLevel equals the given level exactly.
/// </summary>
public class ModuleOpenCfgHelper : BaseCfgHelper<ModuleOpenCfgHelper, ModuleOpenCfg>
{
    public ModuleOpenCfgHelper()
    {
        AnalysisConfig(ConfigRule.ModuleOpenCfg);
    }

    /// <summary>
    /// 开启标志
    /// </summary>
    /// <param name="mt"></param>
    /// <param name="wantTips">是否需要提示</param>
    /// <returns></returns>
    public OpenFlag CheackOpenFlag(ModuleType mt, bool wantTips = false)
    {
        ModuleOpenCfg cfg = GetCfg(mt.ToString());
        int playerLevel = PlayerData.playerVo.level;
        int vipLevel = PlayerData.playerVo.vipLevel;
        if (playerLevel < cfg.minLevel)
        {
            if (wantTips) 
            {
                UIDialog.JustShowText(Language.text("ui_module_level", cfg.minLevel));  
            }
            return OpenFlag.Low_Level;
        }
        else if(vipLevel < cfg.minVip)
        {
            if (wantTips)
            {
                UIDialog.JustShowText(Language.text("ui_module_vipLevel", cfg.minVip));   
            }
            return OpenFlag.Low_VipLevel;
        }
        return OpenFlag.Open;
    }

    public ModuleOpenCfg GetCfgByLevel(int level)
    {
        return cfgList.Find(a=>a.minLevel == level);
    }

    private int trash;

    public int Trash
    {
        get
        {
            if (trash == 0)
            {
                return 0;
            }
            return trash;
        }
    }
}
