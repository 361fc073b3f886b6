/*
 * Main workshop panel that shows either the player's own machines or a friend's, plus a slide-in
 * friend list. Binding creates one UIMachineItem per child of MachineGrid. RefreshMyWorkShop and
 * GoFriendWorkShop fill those slots in index order from the data manager or a friend record, and
 * LeftBtnList shows or hides the owner-only buttons according to isFriend. OpenFriend and
 * CloseFriend play the friend-list tween and fill or clear its grid. Hiding or destroying the
 * panel disposes every slot to stop their timers.
 */
using UnityEngine;
using System.Collections.Generic;
using UIFramework;
public class UIWorkShopPanel :UIBasePanel
    {
        public UIEventListener.VoidDelegate OnShop;
        public UIEventListener.VoidDelegate OnUse;
        public UIEventListener.VoidDelegate OnCooking;
        public UIEventListener.VoidDelegate OnRule;
        public UIEventListener.VoidDelegate OnLog;
        
        /// <summary>
        /// One slot per MachineGrid child; any machine list drawn here must not have more entries
        /// than there are slots.
        /// </summary>
        List<UIMachineItem> MachineList = new List<UIMachineItem>();
        Transform tempPar;
        LoopGrid<UIWorkShopFriendsItem> friendsGrid;
        /// <summary>
        /// Target position of the friend list: friendStartPos when closed, friendsEndPos when open.
        /// </summary>
        public Vector3 pos;
        TweenPosition feiendPart;
        public Vector3 friendStartPos;
        public Vector3 friendsEndPos;
        UILabel helpNum;
        UILabel speedCardNum;
        UILabel name;
        GameObject MakingCook;
        GameObject UseFood;
        GameObject FoodShop;
        GameObject LookLog;
        public UIEventListener.VoidDelegate OnFriend;
        UIWorkShopNetVo.FrientWorkShopVo friendVo;

        protected override void InitPanelProperty()
        {
            m_PanelProperty.bgMode = UIPanelBgMode.IndistinctBg_NotEvent;
            m_PanelProperty.panelType = UIPanelType.First;
        }
        protected override void OnBindPanelElements()
        {
            tempPar = transform.Find("MachineGrid");
            // Children must be named PART_Machine0 up to PART_Machine(n-1), where n is the child
            // count.
            for (int i = 0; i < tempPar.childCount; i++)
            {
                MachineList.Add(new UIMachineItem(tempPar.Find("PART_Machine" + i).gameObject));
            }
            helpNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "HelpTime/Label");
            speedCardNum = GameObjectUtil.FindChildComponent<UILabel>(transform, "Guide_WS_SpeedCard/Label");
            name = GameObjectUtil.FindChildComponent<UILabel>(transform, "BJ/Title/PlayerWSName");
            feiendPart = GameObjectUtil.FindChildComponent<TweenPosition>(transform, "FriendsPart/RightPart");
            friendStartPos = feiendPart.from;
            friendsEndPos = feiendPart.to;
            MakingCook = GameObjectUtil.FindChildGO(transform, "Guide_WS_CookingBtn");
            UseFood = GameObjectUtil.FindChildGO(transform, "UseFoodBtn");
            FoodShop = GameObjectUtil.FindChildGO(transform, "Guide_WS_FoodShopBtn");
            LookLog = GameObjectUtil.FindChildGO(transform, "LookLog"); 
            friendsGrid = new LoopGrid<UIWorkShopFriendsItem>(GameObjectUtil.FindChildGO(transform, "FriendsPart/RightPart/MyFriend/Panel/Grid"), "UI_Workshop/PART_WS_Friends", GameObjectUtil.FindChildComponent<UIScrollView>(transform, "FriendsPart/RightPart/MyFriend/Panel"));
            friendsGrid.parentPanel = this;
            friendsGrid.SetGridMessage(72,72,1);
        }

        protected override void OnShowPanel()
        {
            RefreshMyWorkShop();
        }
        public void RefreshMachineItem(int id)
        {
            // Assumes machine ids start at 1 and follow list order, so id 3 reads machineList[2].
            MachineList.Find((a) => { return a.data.machineId == id; }).UpdateItem(PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.machineList[id - 1]);
        }
        /// <summary>
        /// Both arguments are ignored; every slot is redrawn from the cached friend record.
        /// </summary>
        public void RefreshFriendMachineItem(long playID,int id)
        {
             for (int i = 0; i < friendVo.machineList.Count ; i++)
             {
                MachineList[i].UpdateItem(friendVo.machineList[i]);
             }
        }
        public void ChangeNum()
        {
            speedCardNum.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.workshop_speed_up).ToString();
        }
        public void ChangeHelpTimes()
        {
            helpNum.text = Language.text("UI_WorkShop_Help_Num", PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.restHelpNum);
        }
        /// <summary>
        /// Closes the friend list, caches the record for later refreshes, then redraws the slots;
        /// isFriend is expected to be set already, as the friend cell does before posting.
        /// </summary>
        public void GoFriendWorkShop(UIWorkShopNetVo.FrientWorkShopVo vo)
        {
            CloseFriend();
            friendVo = vo;
            name.text = Language.text("UI_WorkShop_Name",vo.friendName);
            LeftBtnList();
            for (int i = 0; i < vo.machineList.Count; i++)
            {
                MachineList[i].UpdateItem(vo.machineList[i]);
            }
        }
        /// <summary>
        /// Redraws the own workshop; isFriend must already be false, or LeftBtnList keeps the owner
        /// buttons hidden.
        /// </summary>
        public void RefreshMyWorkShop()
        {
            pos = friendStartPos;
            LeftBtnList();
            helpNum.text = Language.text("UI_WorkShop_Help_Num", PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.restHelpNum);
            speedCardNum.text = PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.workshop_speed_up).ToString();
            name.text = Language.text("UI_My_WorkShop");
            for (int i = 0; i < PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.machineList.Count; i++)
            {
                MachineList[i].UpdateItem(PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.machineList[i]);
            }
        }
        protected override void AddDelegate()
        {
            var go = GameObjectUtil.FindChildGO(transform, "FriendsPart/RightPart/FriendEmuBtn");
            MyEventListener.Get(go).onClick = OnFriend;
            go = GameObjectUtil.FindChildGO(transform, "Guide_WS_FoodShopBtn");
            MyEventListener.Get(go).onClick = OnShop;
            go = GameObjectUtil.FindChildGO(transform, "UseFoodBtn");
            MyEventListener.Get(go).onClick = OnUse;
            go = GameObjectUtil.FindChildGO(transform, "Guide_WS_CookingBtn");
            MyEventListener.Get(go).onClick = OnCooking;
            go = GameObjectUtil.FindChildGO(transform, "ExplainBtn");
            MyEventListener.Get(go).onClick = OnRule;
            go = GameObjectUtil.FindChildGO(transform, "LookLog");
            MyEventListener.Get(go).onClick = OnLog;
        }
        /// <summary>
        /// The cooking, use-food, food-shop and log buttons appear only in the own-workshop view.
        /// </summary>
        private void LeftBtnList()
        {
            if (PureSingleton<UIWorkShopDataMgr>.instance.isFriend)
            {
                MakingCook.SetActive(false);
                UseFood.SetActive(false);
                FoodShop.SetActive(false);
                LookLog.SetActive(false);
            }
            else
            {
                MakingCook.SetActive(true);
                UseFood.SetActive(true);
                FoodShop.SetActive(true);
                LookLog.SetActive(true);
            }
        }

        /// <summary>
        /// Resets the tween so it always plays from its start, then loads every friend workshop
        /// into the grid.
        /// </summary>
        public void OpenFriend()
        {
            pos = friendsEndPos;
            feiendPart.ResetToBeginning();
            feiendPart.PlayForward();
            List<object> voList = new List<object>();
            for (int i = 0; i < PureSingleton<UIWorkShopDataMgr>.instance.friendInfo.frientWorkShops.Count; i++)
            {
                voList.Add(PureSingleton<UIWorkShopDataMgr>.instance.friendInfo.frientWorkShops[i]);
            }
            friendsGrid.ResetData(voList);
        }
        /// <summary>
        /// Plays the tween backwards and clears the grid by passing null.
        /// </summary>
        public void CloseFriend()
        {
            pos = friendStartPos;
            feiendPart.PlayReverse();
            friendsGrid.ResetData(null);
        }
        /// <summary>
        /// Disposing the slots removes their TimeChange callbacks, so no hidden slot keeps ticking.
        /// </summary>
        protected override void OnHidePanel()
        {
            base.OnHidePanel();
            MachineList.ForEach((a) => { a.Dispose(); });
        }
        protected override void PanelWillDestroy()
        {
            MachineList.ForEach((a) => { a.Dispose(); });
        }
    }
