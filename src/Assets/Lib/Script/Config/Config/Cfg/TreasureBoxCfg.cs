/// <summary>
/// weight is relative among rows sharing the same type (卡池).
/// </summary>
public class TreasureBoxCfg : ICfg
{
    public int id; //卡池奖励id
    public int type; //卡池类型 Treasure
    public int cardId; //卡牌ID
    public int star; //星级
    public int itemId; //道具ID
    public int number; //数量
    public int weight; //概率权重 角色出现的概率

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
