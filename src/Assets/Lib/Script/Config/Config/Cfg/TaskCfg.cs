public class TaskCfg : ICfg
{
    public int id;
    public string name;
    public TaskType type; //日常(循环) 累计(不循环) 成就
    public int reset; //每日0点重置,1=每日重置   0不重置
    public ConditionType conditionType; //等级 序列号 
    public string condition; //条件 服务器根据这个推送数值
    public int rewardId; //奖励id
    public string script; //跳转地址
    public string args; //参数
    public int preTaskId; //前置任务id

    public string Name
    {
        get { return Language.text(name); }
    }

    /// <summary>
    /// Looked up by rewardId on every access; the result is not stored.
    /// </summary>
    public RewardCfg reward
    {
        get { return RewardCfgHelper.instance.GetCfg(rewardId); }
    }

    public string GetKey()
    {
        return id.ToString();
    }

    public void Init()
    {
    }
}
