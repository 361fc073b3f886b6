/*
 * Holds one operations-activity row with name and content run through Language.text and open and
 * end times parsed from text, plus a helper lookup by sort order.
 */
using System;
using UnityEngine;

public class OperActivityCfg : ICfg
{
    public int id; //活动Id:
    public string openTime;
    public string endTime;
    public string name; //活动名称
    public string content;
    public string actContentImg;
    public string imgName;
    public int sort; //排序
    public int isvisible;

    public DateTime Open
    {
        // Parsed again with DateTime.Parse on every read, so malformed text throws FormatException
        // each time the property is used.
        get { return DateTime.Parse(openTime); }
    }

    public DateTime End
    {
        get { return DateTime.Parse(endTime); }
    }

    public string Name
    {
        get { return Language.text(name); }
    }

    public string Content
    {
        get { return Language.text(content); }
    }

    public bool Isvisible
    {
        get { return isvisible == 1; }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}

public class OperActivityCfgHelper : BaseCfgHelper<OperActivityCfgHelper, OperActivityCfg>
{
    public OperActivityCfgHelper()
    {
        AnalysisConfig(ConfigRule.OperActivity);
    }

    public OperActivityCfg GetBySort(int sort)
    {
        // Returns the first row with that sort value, or null when none matches.
        return GetAllCfg().Find(a => a.sort == sort);
    }
}
