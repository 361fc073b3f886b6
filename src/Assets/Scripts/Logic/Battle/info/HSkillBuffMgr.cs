/*
 * Keeps each battle actor's buff dictionary and the effect objects attached for those buffs in
 * step. Public calls change buffs through the private Add and Remove, then post
 * Battle_Update_Show_Buff once so listeners refresh. Add skips buffs already present or without
 * config; Remove destroys the effect before dropping the entry.
 */
using System.Collections.Generic;
using System.Linq;

namespace battle
{
    /// <summary>
    /// 战斗单位的Buff（数据在HBattleActorInfo.buffDic，特效挂在角色身上）
    /// </summary>
    public class HSkillBuffMgr : PureSingleton<HSkillBuffMgr>
    {
        /// <summary>
        /// 按服务端的buff列表同步角色身上的buff
        /// </summary>
        public void CheckBuffFxGo(HBattleActor actor, List<int> buffList)
        {
            if (actor == null || buffList == null) return;
            // Keys are copied by ToList before any Remove runs, because removing from buffDic
            // while enumerating its keys would throw.
            actor.actorInfo.buffDic.Keys.Where(buffId => !buffList.Contains(buffId)).ToList()
                .ForEach(buffId => Remove(actor.actorInfo, buffId));
            // Ids already held are skipped inside Add, so only new buffs get an effect.
            buffList.ForEach(buffId => Add(actor, buffId));
            MessageCenter.PostMessage(EMessage.Battle_Update_Show_Buff);
        }

        public void AddBuff(HBattleActor actor, int buffId)
        {
            Add(actor, buffId);
            MessageCenter.PostMessage(EMessage.Battle_Update_Show_Buff);
        }

        public void RemoveBuff(HBattleActorInfo actorInfo, int buffId)
        {
            Remove(actorInfo, buffId);
            MessageCenter.PostMessage(EMessage.Battle_Update_Show_Buff);
        }

        public void RemoveAllBuff(HBattleActorInfo actorInfo)
        {
            actorInfo.buffDic.Keys.ToList().ForEach(buffId => Remove(actorInfo, buffId));
            MessageCenter.PostMessage(EMessage.Battle_Update_Show_Buff);
        }

        private void Add(HBattleActor actor, int buffId)
        {
            if (actor.actorInfo.buffDic.ContainsKey(buffId) || BuffCfgHelper.instance.GetCfg(buffId) == null) return;
            HBuffInfo buffInfo = new HBuffInfo(buffId);
            // The effect is parented to the actor's transform and its Transform is kept so Remove
            // can destroy it.
            buffInfo.effectTf = PureSingleton<HSkillFxMgr>.instance.PlayFx(buffInfo.cfg.fx, actor.transform);
            actor.actorInfo.buffDic[buffId] = buffInfo;
        }

        private void Remove(HBattleActorInfo actorInfo, int buffId)
        {
            HBuffInfo buffInfo;
            if (!actorInfo.buffDic.TryGetValue(buffId, out buffInfo)) return;
            GameObjectUtil.Destroy(buffInfo.effectTf);
            actorInfo.buffDic.Remove(buffId);
        }
    }
}
