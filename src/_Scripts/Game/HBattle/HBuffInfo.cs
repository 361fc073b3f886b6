/*
 * Runtime state of one buff on an actor: its id, rounds elapsed, damage already absorbed, and
 * effect transform. Config is fetched through BuffCfgHelper on every cfg access, and the derived
 * properties compare this state with that config.
 */
using System.Linq;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗角色buff信息
    /// </summary>
    public class HBuffInfo : CloneBase
    {
        public int buffId { get; private set; }
        /// <summary>
        /// 逻辑回合
        /// </summary>
        public int round = 0;
        /// <summary>
        /// 表现层
        /// </summary>
        public Transform effectTf;
        public int damageAbsorb = 0;//已吸收伤害
        private string[] _restriction;

        public HBuffInfo(int mBuffId)
        {
            buffId = mBuffId;
        }

        public int canDamageAbsorb
        {
            // Remaining absorption: a config value of 100 with 30 absorbed leaves 70. It goes
            // negative if more was absorbed than the config allows.
            get { return cfg.damageAbsorb - damageAbsorb; }
        }
        /// <summary>
        /// 是否达到持续回合
        /// </summary>
        public bool roundReach
        {
            // With a holdRound of 3, this becomes true once round reaches 3.
            get { return round >= cfg.holdRound; }
        }

        public EBuffRelease releaseCondition
        {
            get { return cfg.releaseCondition; }
        }

        /// <summary>
        /// 是否有
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public bool IsRestriction(EBuffRestriction res)
        {
            // The restriction string is split on '|' once and cached. Matching compares the enum's
            // decimal value as text, so "2|5" matches values 2 and 5.
            if (_restriction == null)
                _restriction = cfg.restriction.Split('|');
            return System.Array.IndexOf(_restriction, ((int)res).ToString()) == -1 ? false : true;
        }

        /// <summary>
        /// 获取属性
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public float GetEmelentAddition(int type)
        {
            // Returns the y of the first element entry whose x equals type, or 0 when there is
            // none.
            return cfg.GetElementAddition().Where((Vector2 vector2) =>
            {
                return vector2.x == type;
            }).Select((Vector2 vector2) =>
            {
                return vector2.y;
            }).FirstOrDefault();
        }

        public BuffCfg cfg
        {
            get { return BuffCfgHelper.instance.GetCfg(buffId); }
        }
    }
}
