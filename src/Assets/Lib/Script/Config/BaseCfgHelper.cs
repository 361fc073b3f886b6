/*
 * Keeps one lazily created instance per helper type. Subclass constructors call AnalysisConfig, so
 * the first read of instance loads that helper's JSON table. Entries are kept both in a list in
 * file order and in a dictionary under each entry's GetKey string.
 */
using System.Collections.Generic;

public class BaseCfgHelper<THelper, TCfg> where THelper : BaseCfgHelper<THelper, TCfg>, new() where TCfg : ICfg
{
    static THelper _instance;

    public static THelper instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new THelper();
            }
            return _instance;
        }
    }

    protected List<TCfg> cfgList = new List<TCfg>();

    protected Dictionary<string, TCfg> cfgDictionary = new Dictionary<string, TCfg>();

    public Dictionary<string, TCfg> cfgs
    {
        get { return cfgDictionary; }
    }

    public int CfgCount
    {
        get { return cfgList.Count; }
    }

    public virtual void AnalysisConfig(string jsonKey)
    {
        List<TCfg> list = PureSingleton<ConfigMgr>.instance.GetJson(jsonKey).ToObject<List<TCfg>>();
        list.ForEach(cfg =>
        {
            cfg.Init();
            cfgList.Add(cfg);
            // Assigning through the indexer lets a duplicate key replace the earlier entry in the
            // dictionary while both entries stay in the list, so CfgCount can exceed cfgs.Count.
            cfgDictionary[cfg.GetKey()] = cfg;
        });
        // Runs after every entry has been added, so an override sees the complete table.
        Init();
    }

    protected virtual void Init()
    {
    }

    public virtual TCfg GetCfg(int key)
    {
        // Integer keys match GetKey strings built with id.ToString(); for example, 1001 looks up
        // "1001".
        return GetCfg(key.ToString());
    }

    public virtual TCfg GetCfg(string key)
    {
        TCfg cfg;
        // A missing key gives default(TCfg), which is null for class configs, instead of throwing.
        cfgDictionary.TryGetValue(key, out cfg);
        return cfg;
    }

    public List<TCfg> GetAllCfg()
    {
        // Returns the list itself, not a copy, so changing it changes the table.
        return cfgList;
    }

    public bool Contains(int key)
    {
        return Contains(key.ToString());
    }

    public bool Contains(string key)
    {
        return cfgDictionary.ContainsKey(key);
    }
}
