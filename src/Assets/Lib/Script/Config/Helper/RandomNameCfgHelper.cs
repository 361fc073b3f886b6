/*
 * Helper for random-name rows; GetByLanguage lists the rows matching the current setting language,
 * checked again on each call.
 */
using System.Collections.Generic;

public class RandomNameCfgHelper : BaseCfgHelper<RandomNameCfgHelper, RandomNameCfg>
{
    public RandomNameCfgHelper()
    {
        AnalysisConfig(ConfigRule.RandomName);
    }

    public List<RandomNameCfg> GetByLanguage()
    {
        return cfgList.FindAll(a => a.language == SettingData.setting.langulage);
    }
}
