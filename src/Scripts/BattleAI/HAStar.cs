/*
 * Finds a four-direction grid path for one actor with A*, over a map stored as mapDic[x][y] whose
 * valid coordinates run from 1 up to the outer and inner dictionary counts. Each static SeekRoad
 * overload builds a fresh HAStar, so the search fields below live for one call only. seekRoad
 * loads those fields, and searchPath expands one node per recursive call until it closes the
 * target or runs out of open nodes. GetPath then walks the parent links back from the target. Open
 * and closed entries are keyed by the string "y_x", and an unreachable target yields an empty
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// A*寻路算法
    /// </summary>
    public class HAStar
    {
        /// <summary>
        /// Default movement budget, handed on to HBattleMoveUtil.GetCanMoveTarget when the caller
        /// gives none.
        /// </summary>
        public const int MAX_MOVEMENT = 999;

        /// <summary>
        /// Grid indexed as mapDic[x][y]. seekRoad needs key 1 to exist because it takes the column
        /// count from mapDic[1].
        /// </summary>
        private Dictionary<int, Dictionary<int, HAStarState>> mapDic;
        /// <summary>
        /// 搜索方向数组
        /// </summary>
        private List<List<int>> dirAry;
        /// <summary>
        /// 关闭列表
        /// </summary>
        private Dictionary<string, List<int>> closeAry;
        /// <summary>
        /// 打开列表
        /// </summary>
        private Dictionary<string, List<int>> openAry;

        /// <summary>
        /// row is the inclusive upper bound for x and col the inclusive upper bound for y in the
        /// neighbour checks.
        /// </summary>
        private int row;
        private int col;
        private bool finded;
        private int endX;
        private int endY;
        private EActorCamp actorCamp;
        private float jump;
        /// <summary>
        /// When true, cells held by same-side units stay passable (see HAStarState.IsBarrier); when
        /// false, every occupied cell blocks.
        /// </summary>
        private bool ourIsBarrier;
        /// <summary>
        /// Scratch values for the node being expanded. min is reset on each searchPath call so the
        /// open-list scan starts fresh.
        /// </summary>
        private int hval;
        private int gval;
        private int f;
        private int min;

        public static List<Point2> SeekRoad(Dictionary<int, Dictionary<int, HAStarState>> mMapDic, int mIx, int mIy, int mTargetX, int mTargetY,
                                            EActorCamp mActorCamp, float mJump, int movement = MAX_MOVEMENT, bool mOurIsBarrier = true)
        {
            return new HAStar().seekRoad(mMapDic, mIx, mIy, mTargetX, mTargetY, mActorCamp, mJump, movement, mOurIsBarrier);
        }

        public static List<Point2> SeekRoad(int mIx, int mIy, int mTargetX, int mTargetY, EActorCamp mActorCamp, float mJump,
                                            int movement = MAX_MOVEMENT, bool mOurIsBarrier = true)
        {
            // Searches the battle's current actor node grid.
            return SeekRoad(PureSingleton<HBattleNodeUtil>.instance.GetActorNodes(), mIx, mIy, mTargetX, mTargetY, mActorCamp, mJump, movement, mOurIsBarrier);
        }

        public static List<Point2> SeekRoad(HBattleActorInfo actorInfo, Vector2 targetPos, EActorCamp mActorCamp, bool mOurIsBarrier, int movement = MAX_MOVEMENT)
        {
            // Start cell and jump height come from actorInfo; the target Vector2 is truncated to
            // int.
            return SeekRoad(PureSingleton<HBattleNodeUtil>.instance.GetActorNodes(), actorInfo.x, actorInfo.y, (int)targetPos.x, (int)targetPos.y, mActorCamp, actorInfo.jump, movement, mOurIsBarrier);
        }

        public HAStar()
        {
            // Right, up, left and down by one cell; the third value is the g cost added per step,
            // 10 for each.
            dirAry = new List<List<int>>()
            {
                new List<int>(){1,0,10},
                new List<int>(){0,1,10},
                new List<int>(){-1,0,10},
                new List<int>(){0,-1,10},
            };
        }

        private List<Point2> seekRoad(Dictionary<int, Dictionary<int, HAStarState>> mMapDic, int sx, int sy, int mTargetX, int mTargetY,
                                    EActorCamp mCurCamp, float mJump, int movement, bool mOurIsBarrier)
        {
            mapDic = mMapDic;
            endX = mTargetX;
            endY = mTargetY;
            row = mapDic.Count;
            col = mapDic[1].Count;
            actorCamp = mCurCamp;
            jump = mJump;
            ourIsBarrier = mOurIsBarrier;

            finded = false;
            openAry = new Dictionary<string, List<int>>();
            closeAry = new Dictionary<string, List<int>>();
            // The start is passed as its own parent, which is how GetPath recognises the end of
            // the parent chain.
            searchPath(sx,sy,sx, sy,0);
            if (finded)
            {
                return GetPath(movement);
            }
            return new List<Point2>();
        }

        private void searchPath(int nx, int ny, int px, int py,int g)
        {
            hval = 0;
            gval = 0;
            min = int.MaxValue;
            // Closes the node first, storing {x, y, parentX, parentY}. Closing before the goal
            // test leaves the target in closeAry for GetPath.
            closeAry[ny+"_"+nx] = new List<int>() { nx,ny,px,py};
            if (nx == endX && ny == endY)
            {
                finded = true;
                return;
            }
            for (int i = 0; i < dirAry.Count; i++)
            {
                int tx = nx + dirAry[i][0];
                int ty = ny + dirAry[i][1];
                string tKey = ty + "_" + tx;
                // Skips neighbours outside 1..row by 1..col; 0 is not a valid coordinate.
                if (tx <= 0 ||tx>row|| ty <= 0 || ty>col)
                {
                    continue;
                }
                // 不可走
                if (mapDic[tx][ty].IsBarrier(mapDic[nx][ny].altitude,actorCamp, ourIsBarrier, jump) || closeAry.ContainsKey(tKey))
                {
                    continue;
                }
                if (dirAry[i][2]==14 && (mapDic[tx][ny].IsVacancy() || mapDic[nx][ty].IsVacancy()))
                {
                    continue;
                }
                // g adds the step cost, and h is ten times the Manhattan distance to the target.
                // For example, expanding (2,3) with g 0 towards target (4,3), neighbour (3,3) gets
                // g 10, h 10 and f 20.
                gval = g+dirAry[i][2];
                hval = 10 * (Mathf.Abs(endX - tx) + Mathf.Abs(endY - ty));
                f = gval + hval;
                if (!closeAry.ContainsKey(tKey) && !openAry.ContainsKey(tKey))
                {
                    // Open entries hold {x, y, parentX, parentY, f, g}. A cell already open is
                    // re-parented only when this route reaches it with a lower g.
                    openAry[tKey] = new List<int>() { tx,ty,nx,ny,f,gval};
                }
                else if (openAry.ContainsKey(tKey) && gval < openAry[tKey][5])
                {
                    openAry[tKey] = new List<int>() { tx, ty, nx, ny, f, gval };
                }
            }
            string tempKey=string.Empty;
            // Picks the open entry with the lowest f. On ties the first one enumerated wins,
            // because the comparison is strict.
            foreach (string key in openAry.Keys)
            {
                if (min > openAry[key][4])
                {
                    min = openAry[key][4];
                    tempKey = key;
                }
            }
            // No open cell is left, so the target cannot be reached.
            if (tempKey == string.Empty)
            {
                finded = false;
                return;
            }
            List<int> tempAry = openAry[tempKey];

            openAry.Remove(tempKey);
            // The chosen entry leaves the open list and is expanded next, so recursion depth grows
            // by one for each closed cell.
            searchPath(tempAry[0],tempAry[1],tempAry[2],tempAry[3],tempAry[5]);
        }

        private List<Point2> GetPath(int movement)
        {
            List<Point2> path = new List<Point2>();
            string key = endY + "_" + endX;

            path.Add(new Point2(endX, endY));
            // Follows parents from the target back to the start, whose parent is itself. This
            // needs the target to be closed, which holds because seekRoad calls this only when
            // finded is set.
            while (closeAry.ContainsKey(key) && (closeAry[key][0] != closeAry[key][2] || closeAry[key][1] != closeAry[key][3]))
            {
                int tx = closeAry[key][2];
                int ty = closeAry[key][3];
                key = ty + "_" + tx;
                path.Add(new Point2(tx,ty));
            }

            // The path now runs from start to target with both ends included. It is then cut to
            // the movement budget by GetCanMoveTarget.
            path.Reverse();
            return HBattleMoveUtil.GetCanMoveTarget(path, movement);
        }
    }
}
