/*
 * Keeps the language table as an id-to-entry dictionary and returns the column for the language
 * setting read on each call. Its own constructor loads nothing, so entries come only from the
 * overriding AnalysisConfig.
 */
using System.Collections.Generic;


public class LanguageCfgHelper : BaseCfgHelper<LanguageCfgHelper, LanguageCfg>
{
    public LanguageCfgHelper() 
    {
    }

    /// <summary>
    /// Rows go straight into cfgDictionary, and only there. A repeated id replaces the earlier row,
    /// so the last one wins and no duplicate-key exception is raised.
    /// </summary>
    public override void AnalysisConfig(string jsonKey)
    {
        string json = PureSingleton<ConfigMgr>.instance.GetJson(jsonKey);

        List<LanguageCfg> list = json.ToObject<List<LanguageCfg>>();
        list.ForEach(cfg =>
        {
            if (cfgDictionary.ContainsKey(cfg.GetKey()))
            {
                cfgDictionary[cfg.GetKey()] = cfg;
            }
            else
            {
                cfgDictionary.Add(cfg.GetKey(), cfg);
            }
        });
    }

    public string GetText(string id)
    {
        LanguageCfg langCfg = GetCfg(id);
        if (langCfg != null)
        {
            // Any language value without its own case falls back to the simplified Chinese column.
            switch (SettingData.setting.langulage)
            {
                case SettingInfo.Langulage.english:
                    return langCfg.english;
                case SettingInfo.Langulage.simplified_chinese:
                    return langCfg.simplified_chinese;
                case SettingInfo.Langulage.traditional_chinese:
                    return langCfg.traditional_chinese;
                case SettingInfo.Langulage.Japanese:
                    return langCfg.japanese;
                default://简体
                    return langCfg.simplified_chinese;
            }
        }
        // An id with no entry returns itself. A found entry with an empty column returns that
        // empty value, and Language.text then turns it back into the id.
        return id;
    }
}
