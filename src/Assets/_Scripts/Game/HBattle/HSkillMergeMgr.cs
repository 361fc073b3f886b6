/*
 * Finds the living cards on the same side as a given card that sit next to it and whose base name
 * equals one of its two fetter names. CheckMergeSkill stores them for GetAttackList, sets whether
 * the card may launch its merge skill, and posts an MP-change message. Each call replaces the
 * stored list, so GetAttackList reflects only the latest check.
 */
using System.Collections.Generic;

namespace battle
{
    /// <summary>
    /// 组合技：与释放者相邻的羁绊卡牌一起出手
    /// </summary>
    public class HSkillMergeMgr : PureSingleton<HSkillMergeMgr>
    {
        private List<HBattleActor> attackList = new List<HBattleActor>();

        /// <summary>
        /// 参与组合技的羁绊卡牌（不含发起者）
        /// </summary>
        public List<HBattleActor> GetAttackList()
        {
            return attackList;
        }

        public void CheckMergeSkill(HBattleActorInfo actorInfo)
        {
            List<HBattleActor> camp = actorInfo.isOur ? PureSingleton<HBattleActorMgr>.instance.roleList : PureSingleton<HBattleActorMgr>.instance.enemyList;
            attackList = camp.FindAll(actor => actor.actorInfo != actorInfo && !actor.actorInfo.isDeath
                && (IsFetter(actor.actorInfo, actorInfo.Fetters1()) || IsFetter(actor.actorInfo, actorInfo.Fetters2()))
                && VectorUtil.AbsSum(actor.actorInfo.vector2 - actorInfo.vector2) == 1);
            // Both meetMerge and at least one partner are needed, so an empty list clears
            // isCanMerge even when meetMerge is true.
            actorInfo.isCanMerge = actorInfo.meetMerge && attackList.Count > 0;
            MessageCenter.PostMessage(EMessage.Battle_Mp_Change, actorInfo);
        }

        private static bool IsFetter(HBattleActorInfo actorInfo, string fetter)
        {
            // A null or empty fetter never matches, so a missing second fetter can't pair with any
            // card.
            return !string.IsNullOrEmpty(fetter) && actorInfo.BaseName() == fetter;
        }
    }
}
