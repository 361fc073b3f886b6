/// <summary> 好友界面页签 </summary>
public enum UIFriendView
{
    MyFriend = 0,
    RecommendFriend = 1,
    MyApplication = 2,
    Assist = 3,
}
