/// <summary>
/// Holds one VIP level row keyed by id: the exp needed, a description run through Language.text,
/// and per-level allowances such as daily gold purchases, extra bag slots and battle speed. Init
/// does nothing.
/// </summary>
public class VIPCfg : ICfg
{
    public int id;
    public int needExp;
    public string _description;
    public int buy_gold_everyday; //每日购买金币
    public int num_branch_everyday; //每日购买军徽次数
    public int add_equbag_num; //增加装备背包格子数量
    public int reset_train_everyday; //每日重置修罗场次数
    public int mopping_up_star; //扫荡关卡星级
    public int battle_speed; //战斗速度
    public int convoy_team_num; //三国速递额外阵容数量
    public int buy_copyActivity; //购买每日已完成副本

    public string description
    {
        get { return Language.text(_description); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
