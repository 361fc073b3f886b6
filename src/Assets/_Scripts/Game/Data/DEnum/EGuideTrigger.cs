public enum GuideTrigger
{
    /// <summary>
    /// Triggers run from 1 to 5, and an unset value of 0 matches none of them.
    /// </summary>
    Level = 1,          //角色达到多少级触发
    Achievement = 2,    //完成成就触发
    IntoLevel = 3,      //进入关卡
    PassLevel = 4,      //通关
    PassLevelAndBackMainCity=5, //通关并返回主城

}
