/// <summary>
/// 活动排行成员数据
/// </summary>
public class UIActivityScoreRankVo
{
    /// <summary>
    /// 排名
    /// </summary>
    public int rank;
    /// <summary>
    /// 玩家名字
    /// </summary>
    public string playerName;
    /// <summary>
    /// 积分
    /// </summary>
    public int score;
}
