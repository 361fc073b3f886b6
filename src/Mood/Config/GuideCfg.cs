using System.Collections.Generic;
using UnityEngine;


namespace GuideCfg
{
/// <summary>
/// The class has the same name as its namespace, so outside code must write GuideCfg.GuideCfg.
/// </summary>
public class GuideCfg : ICfg
{
    /// <summary>
    /// 指引ID
    /// </summary>
    public int id;

    /// <summary>
    /// 指引备注
    /// </summary>
    public string name;

    /// <summary>
    /// 触发类型
    /// </summary>
    public GuideTrigger trigger;

    /// <summary>
    /// 触发等级
    /// </summary>
    public int level;

    /// <summary>
    /// 触发成就
    /// </summary>
    public int achievementId;

    /// <summary>
    /// 触发场景
    /// </summary>
    public string levelID;

    /// <summary>
    /// 限制等级
    /// </summary>
    public int limitLevel;

    /// <summary>
    /// 指引步骤
    /// </summary>
    public List<int> guideStep;

    /// <summary>
    /// 指引内完成事件
    /// </summary>
    public int finishedStep;

    /// <summary>
    /// 续起点ID
    /// </summary>
    public int latterGuide;

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {

    }
}
}
