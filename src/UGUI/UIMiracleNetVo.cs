using UnityEngine;

/// <summary>
/// Message shapes for the miracle feature. SVo types come from the server and CVo types are sent to
/// it.
/// </summary>
public class UIMiracleNetVo
{
    /// 返回-查询BOSS
    public class SearchBossSVo : CommonResult
    {
        /// 是否搜索到
        public bool isSearched;
        /// BOSS编号
        public int bossId;
        /// BOSS名称
        public string bossName;
        /// BOSS头像
        public string bossIcon;
    }

    /// 发送-击杀BOSS
    public class KillBossCVo
    {
        /// 击杀BOSS 否：false 是：true
        public bool isKill;
    }

    /// 返回-击杀BOSS
    public class KillBossSVo : CommonResult
    {
        /// 击杀BOSS 否：false 是：true
        public bool isKill;

        /// 冷却时间
        public long cdTime;
    }

    /// <summary>
    /// restBossNum plus lockBossNum is shown against maxBoss on the battle panel.
    /// </summary>
    public class MiracleInfoSVo
    {
        /// 异界之旅开启 否：false 是：true
        public bool isOpen;
        /// 异界BOSS剩余数量
        public int restBossNum;
        /// 异界BOSS已锁定数量
        public int lockBossNum;
        /// 最先击杀者
        public string fristKillName;
        /// 击杀最多者
        public string killMastName;
        /// 我击杀数量
        public int mykill;
        /// 我当前的BOSS
        public int myCurrBoss;
        /// 我的异界之旅冷却结束时间
        public long cdTime;

        /// <summary>
        /// This is used as the divisor of the progress bar fills, so it must be positive.
        /// </summary>
        public int maxBoss;
    }

    public class PushMiracleStatusSVo
    {
        public bool isOpen;
    }

    public class MiracleBossNumSVo
    {
        /// 异界BOSS剩余数量
        public int restNum;

        /// 异界BOSS已锁定数量
        public int hasLockedNum;

        /// 最先击杀者
        public string fristKillName;
        /// 击杀最多者
        public string mastKillName;
    }
}
