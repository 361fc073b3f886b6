using System.Collections.Generic;

/// <summary>
/// Plain data holder for another player's profile. It has no constructor, so oftenCardList stays
/// null until something assigns it.
/// </summary>
public class OtherInfoVo
{
    /// <summary>
    /// 玩家ID
    /// </summary>
    public long playerId;
    /// <summary>
    /// 玩家姓名
    /// </summary>
    public string name;
    /// <summary>
    /// 头像
    /// </summary>
    public string icon;
    /// <summary>
    /// 称号
    /// </summary>
    public string title;
    /// <summary>
    /// vip等级
    /// </summary>
    public int vipLevel;
    /// <summary>
    /// 等级
    /// </summary>
    public int level;
    /// <summary>
    /// 是否在线
    /// </summary>
    public bool isOnline;
    /// <summary>
    /// 离线时间
    /// </summary>
    public long leaveGameTime;
    /// <summary>
    /// 工会名字
    /// </summary>
    public string unionName;
    /// <summary>
    /// 交互过的卡牌列表
    /// </summary>
    public List<CardVo> oftenCardList;
}
