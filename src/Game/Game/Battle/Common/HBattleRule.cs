namespace battle
{
    /// <summary>
    /// 战斗规则
    /// </summary>
    public class HBattleRule
    {
        // 战斗中最大回合数
        static public int BATTLE_MAX_ROUND = 30;
        ///地图总的节点数量
        static public int NODE_MAX = 32;
    }
}
