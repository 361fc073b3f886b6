/*
 * Drives one machine slot in the workshop view, for the player's own workshop or a friend's. The
 * constructor finds the child widgets and wires the click handlers. UpdateItem picks one visual
 * state for a machine record: locked, empty, producing or finished. While production runs,
 * TimeChange is registered as a looping timer callback that advances the progress bar and switches
 * to the finished state once the finish time passes. The click handlers read the stored record, so
 * UpdateItem must run before any click, and Dispose removes the timer callback.
 */
using UnityEngine;

public class UIMachineItem :IDispose
    {
        /// <summary>
        /// Machine record from the last UpdateItem call; every click handler reads its playerId and
        /// machineId.
        /// </summary>
        internal UIWorkShopNetVo.MachineVo  data;
        UITexture itemIcon;
        UILabel des;
        GameObject Item;
        GameObject NullFood;
        GameObject Making;
        GameObject Complate;
        GameObject Locked;
        GameObject canHelp;
        GameObject addSpeed;
        UISprite jinduTiao;
        UILabel time;
        UILabel num;
        GameObject canSteal;
        /// <summary>
        /// Total production duration, productionTime * 1000, on the same scale as finishTime minus
        /// serviceTime; TimeChange uses it as the progress denominator.
        /// </summary>
        long fishTime;
        /// <summary>
        /// Set to true only after a machine passes the lock checks in UpdateItem; the empty-slot
        /// click needs it before opening the material view.
        /// </summary>
        public bool open=false;
        /// <summary>
        /// Remaining time (finishTime - serviceTime) computed on the latest TimeChange tick.
        /// </summary>
        internal long needTime;
        ProductionCfg proCfg;
        public UIMachineItem(GameObject go)
        {
            itemIcon = GameObjectUtil.FindChildComponent<UITexture>(go.transform, "Item/Texture");
            des = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "NullFood/Label");
            num = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Item/NumLabel");
            Item = GameObjectUtil.FindChildGO(go.transform, "Item");
            NullFood = GameObjectUtil.FindChildGO(go.transform, "NullFood");         
            Making = GameObjectUtil.FindChildGO(go.transform, "Making");         
            Complate = GameObjectUtil.FindChildGO(go.transform, "Complete");         
            canHelp = GameObjectUtil.FindChildGO(go.transform, "Making/CanHelp");       
            addSpeed = GameObjectUtil.FindChildGO(go.transform, "Making/AddSpeed");           
            jinduTiao = GameObjectUtil.FindChildComponent<UISprite>(go.transform, "Making/jindu/tiao");  
            time = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "Making/jindu/jinduLabel");  
            canSteal = GameObjectUtil.FindChildGO(go.transform, "Complete/CanSteal");         
            Locked = GameObjectUtil.FindChildGO(go.transform, "NullFood/Closed");    
			// Speed-up button: with at least one speed-up card in the bag, a request is sent only
			// in the own-workshop view; with none, the purchase flow opens whichever workshop is
			// shown.
			MyEventListener.Get(addSpeed).onClick =(g) => 
            {  
                if (PureSingleton<UIBagDataMgr>.instance.GetItemNum(WorldRule.workshop_speed_up) > 0)
                {
                    if (!PureSingleton<UIWorkShopDataMgr>.instance.isFriend)
                        UIWorkShopRequest.AddSpead(data.playerId, data.machineId);
                }
                else
                {
                    //购买加速
                    UIBagUtil.BuyAccSpead();
                }

			};
			// Empty-slot click in the own workshop: the machine id is stored in the data manager
			// so the material panel's production button knows which machine to use, then the
			// Material view is opened.
			MyEventListener.Get(NullFood).onClick =(g) => 
            {
                if (!PureSingleton<UIWorkShopDataMgr>.instance.isFriend&&open)
                {
                    PureSingleton<UIWorkShopDataMgr>.instance.MachineID = data.machineId;
                    MessageCenter.PostMessage (EMessage.Open_View, UIFramework.EPanelID.Material);
                }

			};
            // Pick-up needs the own view, status 1 and a finish time strictly in the past; a
            // finish time equal to serviceTime is not picked up here.
            MyEventListener.Get(Item).onClick =(g) => 
            {
                if (!PureSingleton<UIWorkShopDataMgr>.instance.isFriend && data.status == 1 && TimerManager.serviceTime - data.currProductVo.finishTime > 0)
                {
                    UIWorkShopRequest.PickUp(data.playerId, data.machineId);
                }
			};
            // Help and steal clicks send requests without further checks; CheckHelp and CheckSteal
            // decide whether these buttons are visible at all.
            MyEventListener.Get(canHelp).onClick =(g) => 
            {
                
                
                UIWorkShopRequest.AddSpead(data.playerId, data.machineId);
			};
            MyEventListener.Get(canSteal).onClick =(g) => 
            {
                UIWorkShopRequest.PickUp(data.playerId, data.machineId);
			};
        }
        /// <summary>
        /// Resets the slot and shows the state for vo; a missing machine config leaves the slot
        /// fully hidden.
        /// </summary>
        public void UpdateItem(UIWorkShopNetVo.MachineVo vo)
        {
            // HideAll runs first so every call starts from the same state; Locked stays visible
            // until the unlock checks below pass.
            HideAll();
            data = vo;
            MachineCfg item = BaseCfgHelper<MachineCfgHelper, MachineCfg>.instance.GetCfg(vo.machineId);
            if (item == null)
            {
                OutLog.Log("MachineCfg Is Null,ID" + vo.machineId);
                return;
            }
            // A level lock applies only to machines with needVip 0, and the own view compares
            // against the local player's level and shows the required level.
            if (item.needLv > PlayerData.playerVo.level && item.needVip == 0 &&!PureSingleton<UIWorkShopDataMgr>.instance.isFriend)
            {
                NullFood.SetActive(true);
                des.gameObject.SetActive(true);
                des.text =  Language.text("ui_module_level", item.needLv);
                open = false;
                return;
            }
            // In a friend's workshop the record's own level is compared, the description is hidden
            // and open keeps its previous value.
            if (PureSingleton<UIWorkShopDataMgr>.instance.isFriend && vo.level < item.needLv && item.needVip == 0 ) 
            {
                NullFood.SetActive(true);
                des.gameObject.SetActive(false);
                return;
            }
            // A VIP lock applies only to machines with needLv 0, so a machine that needs both a
            // level and a VIP level passes both lock checks.
            if (item.needVip > PlayerData.playerVo.vipLevel && item.needLv == 0 && !PureSingleton<UIWorkShopDataMgr>.instance.isFriend)
            {
                NullFood.SetActive(true);
                des.gameObject.SetActive(true);
                des.text = Language.text("ui_module_vipLevel", item.needVip);
                open = false;
                return;
            }
            if (PureSingleton<UIWorkShopDataMgr>.instance.isFriend && vo.vipLevel < item.needVip && item.needLv == 0 ) 
            {
                NullFood.SetActive(true);
                des.gameObject.SetActive(false);
                return;
            } 
            des.gameObject.SetActive(false);
            Locked.SetActive(false);
            open = true;
            // Status 0 is an empty, unlocked slot that can accept materials.
            if (vo.status == 0)
            {
                NullFood.SetActive(true);
            }
            else
            {
                Item.SetActive(true);
                
                num.gameObject.SetActive(false);
                proCfg = BaseCfgHelper<ProductionCfgHelper, ProductionCfg>.instance.GetByproductioItemID(vo.currProductVo.productioItemId);
                // A negative difference means production has not finished yet; zero or more goes
                // to the finished branch.
                if (TimerManager.serviceTime - vo.currProductVo.finishTime < 0)
                {
                    Making.SetActive(true);
                    // Only the owner can speed up, so the button is hidden in a friend's view.
                    addSpeed.SetActive(!PureSingleton<UIWorkShopDataMgr>.instance.isFriend);
                    if (proCfg == null)
                    {
                        OutLog.Log("ProductionCfg Is Null,ID" + vo.currProductVo.productioItemId);
                        return;
                    }
                    // The help button can appear only in a friend's view while the player still
                    // has help uses left.
                    if (PureSingleton<UIWorkShopDataMgr>.instance.isFriend && PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.restHelpNum > 0)
                    {
                        CheckHelp();
                    }
                    itemIcon.mainTexture = AssetMgr.LoadIcon(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(proCfg.itemId).icon);

                    // For example, productionTime 60 gives fishTime 60000, matching the
                    // millisecond difference used in TimeChange.
                    fishTime = proCfg.productionTime * 1000;
                    // TimeChange runs once immediately so the bar is right before the first loop
                    // tick at interval 1000.
                    TimeChange();
                    TimerBaseManager<TimerManager>.instance.DoLoop(1000, TimeChange);
                }
                else
                {
                    // Finished state: the label shows productioItemNum/originalItemNum, for
                    // example 3 of 5 left gives "3/5".
                    Complate.SetActive(true);
                    itemIcon.mainTexture = AssetMgr.LoadIcon(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(proCfg.productioItemId).icon);
                    num.text =  vo.currProductVo.productioItemNum + "/" + vo.currProductVo.originalItemNum;
                    num.gameObject.SetActive(true);
                    // In a friend's view, stealing is offered only while fewer than two steals
                    // have happened.
                    if (PureSingleton<UIWorkShopDataMgr>.instance.isFriend && vo.stealedCounts < 2)
                    {
                        CheckSteal();
                    }
                }   
            }
        }
        /// <summary>
        /// Hides every state object and shows the lock overlay, the baseline UpdateItem builds on.
        /// </summary>
        private void HideAll()
        {
            Item.SetActive(false);
            NullFood.SetActive(false);
            Making.SetActive(false);
            Complate.SetActive(false);
            canHelp.SetActive(false);
            addSpeed.SetActive(false);
            canSteal.SetActive(false);
            Locked.SetActive(true);
        }
        /// <summary>
        /// Timer callback: updates the remaining time and progress, and when time runs out switches
        /// the slot to the finished state and unregisters itself.
        /// </summary>
        public void TimeChange()
        {
            // A record with no current product stops the loop at once.
            if (data.currProductVo == null)
            {
                TimerBaseManager<TimerManager>.instance.RemoveHandler(TimeChange);
                return;
            }
            needTime = data.currProductVo.finishTime - TimerManager.serviceTime ;
            if (needTime > 0)
            {
                // For example, fishTime 60000 and needTime 15000 give fill (60000 - 15000) / 60000
                // = 0.75, and the label shows 15 seconds.
                jinduTiao.fillAmount = (float)(fishTime - needTime) / (float)fishTime;
                time.text = TimerUtils.toTimeString((needTime / 1000));
            }
            else
            {
                // Same finished-state setup as in UpdateItem, but the steal check here does not
                // look at stealedCounts.
                Making.SetActive(false);
                Complate.SetActive(true);
                itemIcon.mainTexture = AssetMgr.LoadIcon(BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(proCfg.productioItemId).icon);
                num.text = data.currProductVo.productioItemNum + "/" + data.currProductVo.originalItemNum;
                TimerBaseManager<TimerManager>.instance.RemoveHandler(TimeChange);
                if (PureSingleton<UIWorkShopDataMgr>.instance.isFriend)
                {
                    CheckSteal();
                }
            }
        }
        /// <summary>
        /// Shows the help button unless the local player's guid is already in helpedPlayerList; an
        /// empty list shows it.
        /// </summary>
        private void CheckHelp()
        {
            //检查所有帮助的人是不是本人
            if (data.helpedPlayerList.Count == 0)
            {
                //没有人帮助
                canHelp.SetActive(true);
                return;
            }
            for (int i = 0; i < data.helpedPlayerList.Count; i++)
            {
                if (data.helpedPlayerList[i] == PlayerData.playerVo.guid)
                {
                    canHelp.SetActive(false);
                    return;
                }
                else
                {
                    canHelp.SetActive(true);
                }
            }
        }
        /// <summary>
        /// Shows the steal button unless the local player's guid is already in stealedPlayerList;
        /// an empty list shows it.
        /// </summary>
        private void CheckSteal()
        {
            if (data.stealedPlayerList.Count == 0)
            {
                canSteal.SetActive(true);
                return;
            }
            for (int i = 0; i < data.stealedPlayerList.Count; i++)
            {
                if (data.stealedPlayerList[i] == PlayerData.playerVo.guid)
                {
                    canSteal.SetActive(false);
                    return;
                }
                else
                {
                    canSteal.SetActive(true);
                }
            }
        }
        /// <summary>
        /// Unregisters TimeChange so a hidden or destroyed panel stops ticking this slot.
        /// </summary>
        public void Dispose() 
        {
            TimerBaseManager<TimerManager>.instance.RemoveHandler(TimeChange);
        }
    }
