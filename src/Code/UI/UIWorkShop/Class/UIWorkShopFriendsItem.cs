/*
 * Grid cell for one friend in the workshop friend list. It shows the friend's name and at most one
 * badge: steal when a finished machine can still be stolen from, otherwise help when a running
 * machine can be helped. Clicking the cell switches to friend mode and posts a message to open
 * that friend's workshop.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWorkShopFriendsItem : GridPartItem,IDispose
    {
        UILabel name;
        UIWorkShopNetVo.FrientWorkShopVo friendVo;
        GameObject canHelp;
        GameObject canSteal;

        public override void OnBindItemElements(GameObject go, UIFramework.UIBasePanel parent, params object[] initArgs)
        {
            base.OnBindItemElements(go, parent);
            name = GameObjectUtil.FindChildComponent<UILabel>(go.transform, "PlayerName");
            canHelp = GameObjectUtil.FindChildGO(go.transform, "CanHelp");
            canSteal = GameObjectUtil.FindChildGO(go.transform, "CanSteal");
			// isFriend is set before posting, so anything that handles the message already sees
			// friend mode.
			MyEventListener.Get(this.go).onClick =(g) => 
            {
                PureSingleton<UIWorkShopDataMgr>.instance.isFriend = true;
                MessageCenter.PostMessage(EMessage.GoTo_Friend_WorkShop, friendVo);
			};
        }
        public override void UpdateItem(object itemData)
        {
            var data = itemData as UIWorkShopNetVo.FrientWorkShopVo;
            UpdateItem(data);
        }
        /// <summary>
        /// Scans every machine and sets canS and canH; each flag is checked only until it becomes
        /// true.
        /// </summary>
        public void UpdateItem(UIWorkShopNetVo.FrientWorkShopVo vo)
        {
            friendVo = vo;
            canHelp.SetActive(false);
            canSteal.SetActive(false);
            bool canS = false;
            bool canH = false;
            name.text = vo.friendName;
            for (int i = 0; i < vo.machineList.Count; i++)
            {
                // A machine counts as finished when serviceTime has reached finishTime (>= 0), and
                // it can be stolen from only with fewer than two steals.
                if (vo.machineList[i].status == 1 && TimerManager.serviceTime - vo.machineList[i].currProductVo.finishTime >= 0)//这是已经生产完成的机器
                {
                    if (vo.machineList[i].stealedCounts < 2 && !canS)
                    {
                        canS = CheckSteal(vo.machineList[i].stealedPlayerList);
                    }
                }
                else if (vo.machineList[i].status == 1 && TimerManager.serviceTime - vo.machineList[i].currProductVo.finishTime < 0 && PureSingleton<UIWorkShopDataMgr>.instance.workShopInfo.restHelpNum > 0 && !canH)
                {
                    canH = CheckHelp(vo.machineList[i].helpedPlayerList);
                }
            }
            // Steal takes priority, so both badges are never shown together.
            if (canS)
            {
                canSteal.SetActive(canS);
            }
            else if (canH)
            {
                canHelp.SetActive(canH);
            }
        }
        /// <summary>
        /// Returns false only when the local player's guid is already in the list; an empty list
        /// returns true.
        /// </summary>
        public bool CheckSteal(List<long> list)
        {
            //检查所有偷的人是不是本人
            if (list.Count == 0)
            {
                //没有人偷，可以偷
                return true;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == PlayerData.playerVo.guid)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Same rule as CheckSteal, applied to the list of helpers.
        /// </summary>
        public bool CheckHelp(List<long> list)
        {
            //检查所有帮助的人是不是本人
            if (list.Count == 0)
            {
                //没有人帮助，可以帮助
                return true;
            }
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == PlayerData.playerVo.guid)
                {
                    return false;
                }
            }
            return true;
        }

        public void Dispose()
        {
            
        }
    }
