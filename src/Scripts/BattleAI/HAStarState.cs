/*
 * Describes one map cell for path search: its occupant type, terrain attribute, altitude and
 * position, and whether a moving actor may enter it from a neighbouring cell.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// A*寻路算法节点
    /// </summary>
    public class HAStarState
    {
        public HAStarState()
        {
        }

        public Vector2 vector2 { get; set; }

        /// <summary>
        /// 节点状态
        /// </summary>
        public NodeType type { get; set; }

        /// <summary>
        /// 地形属性
        /// </summary>
        public EMapAttribute attribute { get; set; }

        /// <summary>
        /// 海拔高度
        /// </summary>
        public float altitude { get; set; }

        /// <summary>
        /// 需要的消耗(地块属性的消耗)
        /// </summary>
        public float consumeMovement
        {
            // Looked up from HMapAttributeMgr by the terrain attribute on every read.
            get { return PureSingleton<HMapAttributeMgr>.instance.GetConsumeMovement(attribute); }
        }

        /// <summary>
        /// 是空位
        /// </summary>
        public bool IsVacancy()
        {
            return type == NodeType.Empty ;
        }

        /// <summary>
        /// 是障碍物
        /// </summary>
        public bool IsBarrier(float lastAltitude,EActorCamp actorCamp, bool ourIsBarrier, float jump)
        {
            float f = Mathf.Abs(altitude - lastAltitude);
            // The height difference is rounded to two decimals before it is compared with jump.
            // For example, a difference of 1.004 with jump 1 becomes 1.00 and does not block.
            float add = float.Parse(string.Format("{0:F2}", f));
            return type == NodeType.Barrier || add > jump || IsBarrier(actorCamp, ourIsBarrier);
        }

        private bool IsBarrier(EActorCamp actorCamp, bool ourIsBarrier)
        {
            // With ourIsBarrier true, an Enemy-camp mover may enter Empty and Enemy cells, and any
            // other camp may enter Empty, Charactor and Friend cells. With it false, only Empty
            // cells can be entered.
            if (ourIsBarrier)
            {
                if (actorCamp == EActorCamp.Enemy)
                {
                    return type != NodeType.Empty && type != NodeType.Enemy ? true : false;
                }
                else
                {
                    return type != NodeType.Empty && type != NodeType.Charactor && type != NodeType.Friend ? true : false;
                }
            }
            else
            {
                return type != NodeType.Empty ? true : false;
            }
        }
    }
}
