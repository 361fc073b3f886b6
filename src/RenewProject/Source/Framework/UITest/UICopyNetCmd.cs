/*
 * Defines the request and reply objects for the stage network module. The objects named with CVo
 * are filled and sent by UICopyRequest; the objects named with SVo are parsed from replies by
 * UICopyReception. Several objects also have read-only properties that look up configs by id on
 * every read. FubenInfoSVo holds main-stage progress, and its properties work out the next main
 * stage and its map, first monster and first drop, as well as the price of the next purchase and
 * the next branch refresh time. UICopyDataMgr stores FubenInfoSVo as copyInfo.
 */
using System.Collections.Generic;
using battle;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class UICopyNetVo
{
    public class GetStarRewardCVo
    {
        public int rewardIndex;
    }

    public class GetStarRewardSVo : CommonResult
    {
        public RewardResultVo resultVo;
    }

    //支线
    public class BranchSVo
    {
        public int levelId; // 关卡id
        public int status;  // 状态：0--未完成 1--完成 2--通关
        
        public bool isFinish
        {
            // Only status 2 counts as finished. Status 1 still reads as not finished.
            get { return status == 2; }
        }

        public CopyBranchCfg copyCfg
        {
            get { return BaseCfgHelper<CopyBranchCfgHelper, CopyBranchCfg>.instance.GetCfg(levelId); }
        }

        public MapCfg mapCfg
        {
            get
            {
                return BaseCfgHelper<MapCfgHelper, MapCfg>.instance.GetCfg(copyCfg.mapId);
            }
        }
        
        public MonsterCfg firstMonsterCfg
        {
            get
            {
                // The monster id is the x value of the first entry in enemy group 1, so that group
                // must not be empty.
                int monsterId = copyCfg.GetEnemyGroup1()[0].x;
                return BaseCfgHelper<MonsterCfgHelper, MonsterCfg>.instance.GetCfg(monsterId);
            }
        }
    }
    
    //副本结束请求
    public class PassFubenCVo
    {
        public int levelId;         // 关卡id
        public EBattleType type;        // 副本类型(主线 支线)
        public bool result;         //胜负
    }
    
    //副本开始请求
    public class EnterFuBenCVo
    {
        public int levelId;         // 关卡id
        public EBattleType type;    // 副本类型(主线 支线)
        public bool isSweep;        //	是否为扫荡
        
    }
    
    //返回副本信息
    public class FubenInfoSVo
    {
        public int lastPassMainId;   // 通过关卡id
        public int currFinishNum;    // 当前昨晚副本次数
        public int buyNum;           // 已购买次数
        public int canFinihsNum;      // 还可以完成的次数
        public bool isGetReward1;  // 快B领取（true:已领取
        public bool isGetReward2;  // 快W领取（true:已领取
        public int currStarNum;   //当前星数
        public int currStarRewardId;  //领取过的星数宝箱id
        public List<int> finishedList = new List<int>();  // 已完成副本列表
        
        public int nextPassMainId
        {
            // The next main stage is the last cleared one plus 1. For example, when lastPassMainId
            // is 0, this returns 1, which UICopyReception treats as not having cleared the
            // tutorial stage.
            get { return lastPassMainId + 1; }
        }
        
        //返回购买所需钻石
        public int buyCountDiamon
        {
            get
            {
                // The price comes from the BuyCountCfg of the next purchase. For example, with
                // buyNum 2, the buyCopy value of config 3 is returned. The code assumes that
                // config exists.
                return BaseCfgHelper<BuyCountCfgHelper, BuyCountCfg>.instance.GetCfg(this.buyNum + 1).buyCopy;
            }
        }
        
        //下次重置支线时间
        public string nextRefreshTime
        {
            get
            {
                var cData = TimerUtils.GetServerTime();
                //小于第一个时间，或大于等于第二个时间
                if (cData.Hour < WorldRule.refesh_branch_time1 || cData.Hour >= WorldRule.refesh_branch_time2)
                    return string.Format("{0:D2}", WorldRule.refesh_branch_time1) + ":00";
                else
                    return string.Format("{0:D2}", WorldRule.refesh_branch_time2) + ":00";
            }
        }

        public CopyMainCfg copyCfg
        {
            // This is the config of the next main stage to clear, not the one last cleared.
            get { return BaseCfgHelper<CopyMainCfgHelper, CopyMainCfg>.instance.GetCfg(nextPassMainId); }
        }

        public MapCfg mapCfg
        {
            get
            {
                return BaseCfgHelper<MapCfgHelper, MapCfg>.instance.GetCfg(copyCfg.mapId);
            }
        }
        
        public MonsterCfg firstMonsterCfg
        {
            get
            {
                int monsterId = copyCfg.GetEnemyGroup1()[0].x;
                return BaseCfgHelper<MonsterCfgHelper, MonsterCfg>.instance.GetCfg(monsterId);
            }
        }
        
       
        public ItemCfg firstDropItemCfg
        {
            get
            {
                // This uses the first drop entry of the next main stage, so its OutCfg must not be
                // empty.
                int itemId = copyCfg.rewardCfg.OutCfg[0].itemId;
                return BaseCfgHelper<ItemCfgHelper, ItemCfg>.instance.GetCfg(itemId);
            }
        }
    }
   

    //刷新关卡支线
    public class BranchRefeshSVo
    {
        public EResultCode result;
        public List<BranchSVo> branchs;
        public int refeshNum; // 今日已刷新次数
    }

    //请求进入主线副本返回   
    public class EnterFubenSVo
    {
        public EResultCode result;    
    }

    //副本扫荡
    public class FubenSweepCVo
    {
        public int levelId;  // 关卡id
    }
    
    //重置副本
    public class ResetFubenCVo
    {
        public int fubenId; // 副本id
    }

    //购买副本挑战次数
    public class BuyFubenCountsSVo : CommonResult
    {
        public int currBuyFubenCounts; // =>当前已购买副本挑战次数
        public int canFinishCounts;    // =>当天可完成副本挑战次数
    }
    
    //副本扫荡
    public class FubenSweepSVo : CommonResult
    {
        public RewardResultVo myReward;
        public List<AddCardExpVo> cardList = new List<AddCardExpVo>();  // 卡牌列表
    }

    public class BuyCouponCVo
    {
        public int buyNum;
    }
}
