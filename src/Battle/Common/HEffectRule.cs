/// <summary>
/// String constants naming the card death and appearance effects, plus one battle key.
/// </summary>
public class HEffectRule
{
    public const string Card_xiaoshi = "FX_xiaoshi";//死亡特效
    public const string Card_chuxian = "FX_chuxian";//出现特效

    public const string BattleToTarget = "BattleToTarget";
}
