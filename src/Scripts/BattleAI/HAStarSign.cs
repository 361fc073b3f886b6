/*
 * Holds one search node linked to its parent, with g, h and f scores and a movement total summed
 * along the parent chain.
 */
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 路径节点
    /// </summary>
    public class HAStarSign
    {
        public HAStarSign(int mIx,int mIy,int _ng,int _nh,HAStarState _state,HAStarSign mP = null)
        {
            ix = mIx;
            iy = mIy;
            p = mP;
            // A root node (no parent) keeps g, h and f at 0 and ignores _ng and _nh. Otherwise g
            // is the parent's g plus _ng, and f is g plus h.
            if (p != null)
            {
                g = p.g+ _ng;
                h = _nh;
                f = g + h;
            }
            state = _state;
        }

        /// <summary>
        /// 节点状态
        /// </summary>
        public HAStarState state { get; private set; }

        /// <summary>
        /// 所需总移动力
        /// </summary>
        public float movement
        {
            // Adds each node's terrain cost back up to the root, leaving out the root's own cost.
            get { return p == null ? 0 : p.movement + state.consumeMovement; }
        }

        public int g { get; private set; }
        public int f { get; private set; }
        public int h { get; private set; }

        /// <summary>
        /// 上一个节点
        /// </summary>
        public HAStarSign p { get; private set; }
        public int ix { get; private set; }
        public int iy { get; private set; }

        public Vector2 GetSignPoint()
        {
            return new Vector2(ix, iy);
        }
    }
}
