/// <summary> 挖矿协议；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum MiningCmd
{
    GET_MINING_INFO = 1,
    MINING = 2,
    CANCEL_MINIG = 3,
    BUY_MINING_BOMB = 4,
    RESET_MINING = 5,
    ATTACK_BOSS = 6,
    SWEEP_MINING = 7,
    GET_MINING_REWARD = 8,
    GET_SWEEP_REWARD = 9,
    BUY_MINING_POWER = 10,
    BUY_MINING_SWEEP = 11,
    EXPLODE_BOSS = 12,
    /// <summary>
    /// The only member at or above 10000; request codes run 1 to 12 with no gaps.
    /// </summary>
    PUSH_KILLED_BOSS = 10001,
}
