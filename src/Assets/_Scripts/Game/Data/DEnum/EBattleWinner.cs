/// <summary> 战斗胜方 </summary>
public enum EBattleWinner
{
}
