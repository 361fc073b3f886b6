/*
 * Data shapes exchanged with the server for mining. Classes ending in CVo carry request fields and
 * those ending in SVo carry replies. Most replies include a result code, either directly or
 * through CommonResult. MiningElementVo describes a single field element and SweepVo describes a
 * running sweep.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiningElementVo
{
    public int index;
    /// <summary>
    /// UIMiningUseBombPanel uses this value as a MiningDropCfg id.
    /// </summary>
    public int status;
    public bool isGet;
    public long finishTime;
}
public class UIMiningNetVo
{
    public class AttackBossCVo
    {
        public int index;
    }
    public class BuyMiningBombCVo
    {
        public int buyNum;
    }
    public class GetSweepRewardCVo
    {
        public int index;
    }
    public class MiningCVo
    {
        public int index;
        public bool isUseBomb;
    }
    public class SweepMiningCVo
    {
        public int index;
        public int sweepId;
    }
    public class AttackBossSVo
    {
        public EResultCode result;
    }
    public class BuyMiningBombSVo
    {
        public EResultCode result;
    }
    public class CancelMiningSVo : CommonResult
    {
        public int index;
    }
    public class GetMiningRewardSVo : CommonResult
    {
        public int index;
        public List<MiningElementVo> addMiningElements = new List<MiningElementVo>();
    }
    public class GetSweepRewardSVo : CommonResult
    {
        public RewardResultVo resultVo;
    }
    public class MiningInfoSVo
    {
        public int nextBossLv;
        public int lastIndex;
        public List<MiningElementVo> miningElementList = new List<MiningElementVo>();
        /// <summary>
        /// Running sweeps. UIMiningProjectPanel matches them to its slots by index, starting at 1.
        /// </summary>
        public List<SweepVo> sweeps = new List<SweepVo>();
        /// <summary>
        /// Ids of bought sweep slots. With exactly one entry, buying the next slot costs the
        /// second-sweep price.
        /// </summary>
        public List<int> hasOpenedSweeps = new List<int>();
    }
    public class MiningSVo
    {
        public EResultCode result;
        public long finishTime;
        public int index;
    }
    public class ResetMiningSVo : CommonResult
    {
        public MiningInfoSVo miningInfo;
    }
    public class SweepMiningSVo : CommonResult
    {
        public UIMiningNetVo.SweepVo sweepVo;
    }
    public class SweepVo
    {
        /// <summary>
        /// 1-based slot index. It is also the value sent when collecting this sweep's reward.
        /// </summary>
        public int index;
        /// <summary>
        /// Id of the MiningSweepCfg that supplies the sweep's depth, icon and name.
        /// </summary>
        public int baseId;
        /// <summary>
        /// Finish moment; its difference from now gives the countdown shown on the slot.
        /// </summary>
        public long finishTime;
    }
    public class PushKilledBossSVo
    {
        public int miningIndex;
        public int nextBossLv;
        public List<MiningElementVo> addMiningElements = new List<MiningElementVo>();
    }

    public class BuySweepCVo
    {
        public int index;
    }
    public class BuySweepSVo : CommonResult
    {
        public int index;
    }

    public class ExplodeBossCVo
    {
        public int index;
    }
    public class ExplodeBossSVo : CommonResult
    {
        public RewardResultVo resultVo;
    }
}
