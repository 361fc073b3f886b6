using UnityEngine;

public enum EvaluateCmd
{
    /// <summary>
    /// Commands run from 1 to 3, and 0 has no name.
    /// </summary>
    GET_EVALUATE_INFO = 1,   //获取card 评价列表
    EVALUATE_CARD = 2,       //评论卡牌传(传入卡牌参数)	
    LIKE_EVALUATE = 3,     //点赞(传入评价参数)	
}
