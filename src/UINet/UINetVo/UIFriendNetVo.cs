using System.Collections.Generic;

/// <summary>
/// One friend-list entry. When isAcceptStrength is true, UIFriendItem grays the give-strength
/// button and ignores clicks on it.
/// </summary>
public class FriendInfo
{
    public OtherInfoVo playerInfoVo;
    public bool isAcceptStrength;
}

public class UIFriendNetVo
{
    public class FriendAddCVo
    {
        /// <summary> 对方ID </summary>
        public long playerId;
    }
    public class FriendGiveStrengthCVo
    {
        /// <summary> 向谁赠送 </summary>
        public long playerId;
    }
    public class FriendListSyncCVo { }
    public class FriendRecommendCVo { }
    public class FriendRemoveCVo
    {
        /// <summary> 被移除的玩家id </summary>
        public long playerId;
    }
    public class FriendSearchPlayerCVo
    {
        /// <summary> 玩家名字 </summary>
        public string playerName;
    }
    public class ReplyAskCVo
    {
        /// <summary> 玩家id </summary>
        public long playerId;
        /// <summary> 是否可以接受 </summary>
        public bool agree;
    }
    public class FriendPkCVo
    {
        /// <summary> 请求对方id </summary>
        public long playerId;
    }
    public class HandlePkCVo
    {
        /// <summary> 打不打 </summary>
        public bool isAccept;
        /// <summary> 请求对方id </summary>
        public long playerId;
    }
    public class AssistCardCVo
    {
        /// <summary> 助战卡id，-1为取消 </summary>
        public long cardId;
    }

    public class AccListSVo
    {
        public List<OtherInfoVo> acceptFriendList;
    }
    public class FriendAddSVo
    {
        public EResultCode error;
        public long playerId;
    }
    /// <summary>
    /// Unlike the other replies, this one gets its result from CommonResult rather than from its
    /// own EResultCode field.
    /// </summary>
    public class FriendGiveStrengthSVo : CommonResult
    {
        public int giveNum;
        public long playerId;
    }
    public class FriendListSVo
    {
        public List<FriendInfo> friendList;
        public int acceptNum;
        public int giveNum;
    }
    public class FriendRecommendSVo
    {
        public List<OtherInfoVo> recommendPlayers;
    }
    public class FriendRemoveSVo
    {
        /// <summary> 结果 0-成功，1-有待审批的请求 </summary>
        public EResultCode result;
        public long playerId;
    }
    public class FriendSearchPlayerSVo
    {
        /// <summary> 0-成功(搜到),1=没有搜到 </summary>
        public EResultCode result;
        public OtherInfoVo player;
    }
    public class OneKeyGiveSVo
    {
        /// <summary> 结果 0-成功，1-赠送列表中没id </summary>
        public EResultCode result;
        public List<long> giveSuccessIds;
        /// <summary> 赠送的数量 </summary>
        public int giveNum;
    }

    public class PushRemovedSVo
    {
        public OtherInfoVo removePlayer;
    }
    /// <summary>
    /// isAgree is an int where 0 means agreed and 1 means refused. Compare it with 0; do not read
    /// it as a true/false flag.
    /// </summary>
    public class PushReplySVo
    {
        /// <summary> 受邀请方的信息 </summary>
        public OtherInfoVo rePlayerInfoVo;

        /// <summary> 邀请的答复 0=同意,1=拒绝 </summary>
        public int isAgree;
    }
    public class ReplyAskSVo
    {
        /// <summary> 0-成功 2-主动方的列表已满 </summary>
        public EResultCode result;
        public long playerId;
    }

    public class PushAddAskSVo
    {
        /// <summary> 申请邀请方的信息 </summary>
        public OtherInfoVo askPlayerVo;
    }
    public class PushAddFriendSVo
    {
        public FriendInfo friendInfo;
    }
    public class PushPkSVo
    {
        /// <summary> 挑战请求方的信息 </summary>
        public OtherInfoVo requestPlayer;
    }

    public class AssistCardVo
    {
        /// <summary> 卡信息 </summary>
        public CardVo assistCard;
        /// <summary> 助战者id </summary>
        public long playerId;
        /// <summary> 助战者名字 </summary>
        public string playerName;
    }
    /// <summary>
    /// The list starts empty, so a newly constructed instance never has a null assistList.
    /// </summary>
    public class GetAssistCardSVo
    {
        /// <summary> 助战卡数据 </summary>
        public List<AssistCardVo> assistList = new List<AssistCardVo>();
    }
    /// <summary>
    /// Here cardId 0 means no card, while AssistCardCVo sends -1 to cancel, so each message has its
    /// own sentinel. UIFriendPanel divides friendMoneyLimit by WorldRule.friend_money_limit_days to
    /// fill the assist progress bar.
    /// </summary>
    public class GetMyAssistCardSVo
    {
        /// <summary> 当前助战卡id，0 表示空的 </summary>
        public long cardId;
        /// <summary> 已自动领取金币数量 </summary>
        public int currFriendMoney;
        /// <summary> 每日自动领取金币数量（次数） </summary>
        public int friendMoneyLimit;
    }
}
