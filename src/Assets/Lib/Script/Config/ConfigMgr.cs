/*
 * Loads the JSON text of every configuration table and then parses a fixed list of tables. Init is
 * a coroutine that treats each public field of ConfigRule as a table key, fetches that table's
 * text from AssetMgr and stores it in the shared jsons dictionary. It yields once per table, so
 * loading spreads over frames. Only after every text is stored does it call AnalysisConfig on the
 * listed helpers, in the order written. GetJson returns a stored text by key.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

//配置表管理：加载所有表的json，构造时不自行解析的helper在此解析
public class ConfigMgr : PureSingleton<ConfigMgr>
{
    Dictionary<string, string> jsons = new Dictionary<string, string>();

    public string GetJson(string key)
    {
        string json;
        // When the key was never loaded, TryGetValue leaves json at its default, so the method
        // returns null.
        jsons.TryGetValue(key, out json);
        return json;
    }

    public static IEnumerator Init()
    {
        // GetFields() with no flags returns only public fields. Each one is read with
        // GetValue(null) and cast to string, so it must be a static or const string.
        foreach (FieldInfo field in typeof(ConfigRule).GetFields())
        {
            string key = (string)field.GetValue(null);
            // A repeated key overwrites the text stored earlier.
            PureSingleton<ConfigMgr>.instance.jsons[key] = AssetMgr.LoadConfig(key);
            yield return null;
        }

        // These calls run only after the loop, once every table text is in jsons.
        BaseCfgHelper<WroldCfgHelper, WorldCfg>.instance.AnalysisConfig(ConfigRule.WorldCfg);
        BaseCfgHelper<LanguageCfgHelper, LanguageCfg>.instance.AnalysisConfig(ConfigRule.LanguageCfg);
        BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.AnalysisConfig(ConfigRule.ItemCfg);
        BaseCfgHelper<CardCfgHelper, CardCfg>.instance.AnalysisConfig(ConfigRule.CardCfg);
        BaseCfgHelper<CardAICfgHelper, CardAICfg>.instance.AnalysisConfig(ConfigRule.CardAICfg);
        BaseCfgHelper<CardExpCfgHelper, CardExpCfg>.instance.AnalysisConfig(ConfigRule.CardExpCfg);
        BaseCfgHelper<BuffCfgHelper, BuffCfg>.instance.AnalysisConfig(ConfigRule.BuffCfg);
        BaseCfgHelper<SkillCfgHelper, SkillCfg>.instance.AnalysisConfig(ConfigRule.SkillCfg);
        BaseCfgHelper<SkillEffectCfgHelper, SkillEffectCfg>.instance.AnalysisConfig(ConfigRule.SkillEffectCfg);
        BaseCfgHelper<SkillUpgradeCfgHelper, SkillUpgradeCfg>.instance.AnalysisConfig(ConfigRule.SkillUpgradeCfg);
        BaseCfgHelper<GuideCfgHelper, GuideCfg.GuideCfg>.instance.AnalysisConfig(ConfigRule.GuideCfg);
        BaseCfgHelper<GuideStepCfgHelper, GuideStepCfg>.instance.AnalysisConfig(ConfigRule.GuideStepCfg);
        BaseCfgHelper<PcsCompoundCfgHelper, PcsCompoundCfg>.instance.AnalysisConfig(ConfigRule.PcsCompoundCfg);
        BaseCfgHelper<PlatformCfgHelper, PlatformCfg>.instance.AnalysisConfig(ConfigRule.PlatformCfg);
        BaseCfgHelper<TeamCopyCfgHelper, TeamCopyCfg>.instance.AnalysisConfig(ConfigRule.TeamCopyCfg);
    }
}
