/// <summary>技能特效配置</summary>
public class SkillEffectCfg : ICfg
{
    public int id;
    public string startSelfAnim; //施放方动作
    public string startSelfFx; //施放方特效
    public string startTargetAnim; //被施放方动作
    public string startTargetFx; //被施放方特效
    public int fly; //是否有飞行动画
    public string flyFx; //飞行动画
    public double flyTriggerTime; //播放后%时间(0-1f)触发伤害
    public double flySpeed; //飞行速度
    public string flyExplosionFx; //飞行爆炸动画
    public int hitAnim; //是否有受击动画
    public double damageTriggerTime; //播放后%时间(0-1f)触发掉血和怒
    public double evaTriggerTime; //播放后%时间(0-1f)显示闪
    public double evaInterval; //显示闪的间隔时间
    public double hitTriggerTime; //播放后%时间(0-1f)显示击中
    public double hitInterval; //显示击中的间隔时间
    public string hitFx; //同一动画时显示击中动画的名字
    public string startSound; //起始音效
    public string hitSound; //击中音效
    public double preSkillInterval; //施放技能前的停顿
    public double postSkillInterval; //施放技能后的停顿
    public string cameraAnim; //摄像机动画
    public string weapon1; //武器1
    public string skeleton1; //骨骼1
    public string weapon2; //武器2
    public string skeleton2; //骨骼2

    /// <summary>
    /// Only 1 means the skill flies; any other value means it does not.
    /// </summary>
    public bool isFly
    {
        get { return fly == 1; }
    }

    /// <summary>
    /// Only hitAnim == 1 plays a hit animation.
    /// </summary>
    public bool hasHit
    {
        get { return hitAnim == 1; }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
