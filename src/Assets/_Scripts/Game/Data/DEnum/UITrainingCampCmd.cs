/// <summary> 训练营协议；值为本客户端的协议编号，>= 10000 为服务器推送 </summary>
public enum UITrainingCampCmd
{
    GET_TRAIN_INFO = 1,
    SET_BATTLE_CARDS = 2,
    BATTLE = 3,
    OPEN_BOX = 4,
    RESET_TRAIN = 5,
    USE_ITEM = 6,
    SWEEP_SETCION = 7,
    /// <summary>
    /// The only value at or above 10000, so the one server-pushed message here.
    /// </summary>
    PUSH_PASS = 10001,
}
