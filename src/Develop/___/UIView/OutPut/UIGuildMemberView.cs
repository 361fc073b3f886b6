/*
 * Member tab of the guild panel. It fills a single-column loop grid from guildData.unionMenList
 * and owns one floating Management popup shared by all rows. A row's manage click sets
 * OnManagementMember. The setter moves the popup onto that row and colours its buttons from the
 * player's and the member's positions. UpdateData rebuilds the rows and closes the popup. The
 * popup buttons and its backdrop forward to UIGuildPanel handlers.
 */
using UIFramework;
using System.Collections.Generic;
using UnityEngine;

public class UIGuildMemberView : IDispose
{
    internal UIGuildPanel ParentPanel;
    LoopGrid<UIGuildMemberItem> memberGrid;

   
    /// <summary>
    /// The row whose popup is open. Null means the popup is hidden.
    /// </summary>
    UIGuildMemberItem onManagementMember;

    GameObject Management;
    GameObject Btn_PositionUp;
    GameObject Btn_PositionDown;
    GameObject Btn_Transfer;
    GameObject Btn_Kick;
    public UIGuildMemberView(GameObject go, UIGuildPanel parent)
    {
        ParentPanel = parent;
        // The parent is passed so each UIGuildMemberItem can reach this view through the panel's
        // memberView.
        memberGrid = new LoopGrid<UIGuildMemberItem>(GameObjectUtil.FindChild(go,"Grid"), "UI_Guild/PART_member", go.GetComponent<UIScrollView>(),parent);
        memberGrid.SetGridMessage(120f, 125f, 1);

        Management = GameObjectUtil.FindChild(go, "Management");
        Btn_PositionUp = GameObjectUtil.FindChild(Management, "Grid/Btn_PositionUp");
        Btn_PositionDown = GameObjectUtil.FindChild(Management, "Grid/Btn_PositionDown");
        Btn_Transfer = GameObjectUtil.FindChild(Management, "Grid/Btn_Transfer");
        Btn_Kick = GameObjectUtil.FindChild(Management, "Grid/Btn_Kick");
    }

    internal UIGuildMemberItem OnManagementMember
    {
        get { return onManagementMember; }
        set
        {
            onManagementMember = value;
            // The popup's visibility follows the field, so assigning null is how the popup is
            // closed.
            Management.SetActive(onManagementMember != null);
            
            if (onManagementMember!=null)
            {
                // The single popup object is moved to the chosen row's world position instead of
                // one popup per row.
                Management.transform.position = onManagementMember.go.transform.position;
               GuildPosition curMPosition = onManagementMember.CurData.position;
               GuildPosition myPosition = PureSingleton<UIGuildDataMgr>.instance.guildData.myPosition;
                // Btn_Kick is never recoloured here. Every other position greys promote, demote
                // and transfer, which leaves kick as its only coloured action.
                if (myPosition == GuildPosition.PRESIDENT)
                {
                    ColorUtil.Colour(Btn_Transfer);
                    // An elder can only be demoted and anyone else only promoted. For example, a
                    // plain member shows Up coloured and Down grey.
                    if (curMPosition == GuildPosition.ELDERS)
                    {
                        ColorUtil.Gray(Btn_PositionUp, true);
                        ColorUtil.Colour(Btn_PositionDown);
                    }
                    else
                    {
                        ColorUtil.Colour(Btn_PositionUp);
                        ColorUtil.Gray(Btn_PositionDown, true);

                    }
                }
                else
                {
                    ColorUtil.Gray(Btn_PositionUp, true);
                    ColorUtil.Gray(Btn_PositionDown, true);
                    ColorUtil.Gray(Btn_Transfer, true);
                }

            }

        }
    }

    public void UpdateData()
    {
        List<UIGuildNetVo.UnionMeneberVo> dataList = PureSingleton<UIGuildDataMgr>.instance.guildData.unionMenList;
        List<object> datas = new List<object>();
        
        dataList.ForEach(_=>
        {
            datas.Add(_);
        });

        memberGrid.ResetData(datas);
     
        // The rows were just rebuilt, so the popup is closed instead of staying attached to a row
        // built from older data.
        if (OnManagementMember!=null)
        {
            OnManagementMember = null;
        }
    }

    public void AddDelegate(UIGuildPanel parent)
    {
        MyEventListener.Get(Btn_PositionUp).onClick = parent.OnPositionUp;
        MyEventListener.Get(Btn_PositionDown).onClick = parent.OnPositionDown;
        MyEventListener.Get(Btn_Transfer).onClick = parent.OnTransfer;
        MyEventListener.Get(Btn_Kick).onClick = parent.OnKick;
        // Clicking the popup's backdrop forwards to the panel's hide handler.
        MyEventListener.Get(GameObjectUtil.FindChild(Management, "BJ")).onClick = parent.OnHideManagement;
    }



    public void Dispose()
    {
        if (memberGrid!=null)
        {
            memberGrid.Dispose();
        }

        // Also disposes the selected row, which clears that row's icon texture.
        if (onManagementMember!=null)
        {
            onManagementMember.Dispose();
        }
    }
}
