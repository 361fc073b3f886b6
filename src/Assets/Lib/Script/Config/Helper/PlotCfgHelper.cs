/*
 * Serves plot configs by key, and loads a plot's JSON on demand when none is cached under that
 * key.
 */
using battle;

public class PlotCfgHelper : BaseCfgHelper<PlotCfgHelper, PlotCfg>
{
	public PlotCfgHelper()
	{
	}
	
	public override PlotCfg GetCfg(string key)
	{
		if (Contains(key))
		{
			return base.GetCfg(key);
		}

		return LoadCfg(key);
	}
	
	public PlotCfg GetEditorCfg(string key)
	{
		// Always reloads and replaces any cached copy.
		return LoadCfg(key);
	}

	PlotCfg LoadCfg(string key)
	{
		string json = AssetMgr.LoadPlotConfig(key);
		if (string.IsNullOrEmpty(json))
		{
			return null;
		}

		PlotCfg cfg = Util.ToObject<PlotCfg>(json);
		if (cfg != null)
		{
			// Stored under the config's own id, which can differ from the key that was requested.
			if (cfgDictionary.ContainsKey(cfg.GetKey()))
			{
				cfgDictionary[cfg.GetKey()] = cfg;
			}
			else
			{
				cfgDictionary.Add(cfg.GetKey(), cfg);
			}
		}

		return cfg;
	}
}
