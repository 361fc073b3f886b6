/// <summary> 卡牌 AI 类型：自动战斗时选择靠近的目标 </summary>
public enum EAIType
{
    RecentlyEnemy = 1,     //最近的敌人
    EnemyMinHp = 2,        //血量最少的敌人
    EnemyMaxFighting = 3,  //战力最高的敌人
    EnemyMinFighting = 4,  //战力最低的敌人
    OurMinHp = 5,          //血量低于60%的友方
}
