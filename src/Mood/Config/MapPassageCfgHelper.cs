/*
 * Loads each map's grid config by name on its first request and caches the result for later calls.
 */
using System.Collections.Generic;

public class MapPassageCfgHelper : PureSingleton<MapPassageCfgHelper>
{
    private Dictionary<string, MapPassageCfg> _dictionary = new Dictionary<string, MapPassageCfg>();

    public MapPassageCfg GetCfg(string mapName)
    {
        if (!_dictionary.ContainsKey(mapName))
        {
            string json = AssetMgr.LoadMapConfig(mapName);
            // A missing or empty config is cached as null, so it is never reloaded and every later
            // call returns null for that map.
            if (StringUtil.isEmpty(json))
            {
                _dictionary.Add(mapName, null);
            }
            else
            {
                MapPassageCfg cfg = json.ToObject<MapPassageCfg>();
                _dictionary.Add(mapName, cfg);
            }
        }

        return _dictionary[mapName];
    }
}
