/*
 * Draws one row of the join-application list, showing the applicant's icon, name and level. The
 * refuse and agree buttons send UIGuildRequest.AcceptApply for the player last passed to
 * UpdateItem.
 */
using UnityEngine;
using UIFramework;

public class UIGuildApplyItem : GridPartItem, IDispose
{
    OtherInfoVo curData;
    UITexture memberIcon;
    UILabel memberName;
    UILabel memberLV;

    public UIGuildApplyItem() { }
    /// <summary>
    /// Binds straight to an existing object with no parent panel.
    /// </summary>
    public UIGuildApplyItem(GameObject go) : base()
    {
        OnBindItemElements(go, null);
    }


    public override void OnBindItemElements(GameObject go, UIBasePanel parent, params object[] initArgs)
    {
        base.OnBindItemElements(go, parent);
        memberIcon = GameObjectUtil.FindChildComponent<UITexture>(go, "memberIcon");
        memberName = GameObjectUtil.FindChildComponent<UILabel>(go, "memberName");
        memberLV = GameObjectUtil.FindChildComponent<UILabel>(go, "memberLV");

        // The handlers read curData when clicked, so they always act on the data from the latest
        // UpdateItem call.
        MyEventListener.Get(GameObjectUtil.FindChild(go, "Btn_Refuse")).onClick = delegate (GameObject g)
        {
            UIGuildRequest.AcceptApply(curData.playerId, false);
        };
        MyEventListener.Get(GameObjectUtil.FindChild(go, "Btn_Agree")).onClick = delegate (GameObject g)
        {
            UIGuildRequest.AcceptApply(curData.playerId, true);
        };

    }

    /// <summary>
    /// Casts with as, so data of any other type reaches the typed overload as null.
    /// </summary>
    public override void UpdateItem(object itemData)
    {
        OtherInfoVo data = itemData as OtherInfoVo;
        UpdateItem(data);
    }

    public void UpdateItem(OtherInfoVo data)
    {
        // The row is activated whenever data is shown.
        go.SetActive(true);
        curData = data;
        memberIcon.mainTexture = AssetMgr.LoadIcon(data.icon);
        memberName.text = data.name;
        memberLV.text = data.level.ToString();
    }


    /// <summary>
    /// The if relies on Unity's object truth test, which also fails for destroyed components; it
    /// only drops the texture reference.
    /// </summary>
    public void Dispose()
    {
        if( memberIcon )
        {
            memberIcon.mainTexture = null;
        }
    }
}
