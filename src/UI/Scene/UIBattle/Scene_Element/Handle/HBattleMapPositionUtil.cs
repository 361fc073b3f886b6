/*
 * Converts 1-based grid cells to world positions. A cell's x and z become its centre at x - 0.5
 * and z - 0.5, and its y is the cell height from the passage table. Height is 0 when there is no
 * map info or when the lookup throws, and the exception is logged.
 */
using UnityEngine;

namespace battle
{
    public static class HBattleMapPositionUtil
    {
        /**二维坐标获取三维position,某些地图可能会跋山涉水*/
        static Vector2 GetPosition2D(int x, int z)
        {
            // For example, cell (3, 5) centres at (2.5, 4.5).
            return new Vector2(x - 0.5f, z - 0.5f);
        }
        public static Vector3 GetPosition(this HBattleActorInfo actorInfo)
        {
            return GetPosition(actorInfo.x, actorInfo.y);
        }

        public static Vector3 GetPosition(Vector2 vector2)
        {
            return GetPosition(VectorUtil.Ix(vector2), VectorUtil.Iy(vector2));
        }

        public static Vector3 GetPosition(int x, int z)
        {
            Vector2 v2 = GetPosition2D(x, z);
            return new Vector3(v2.x, GetHeight(x, z), v2.y);
        }

        public static float GetHeight(int x, int z)
        {
            if (PureSingleton<HBattleDataMgr>.instance.mapInfo == null)
            {
                return 0f;
            }
            try
            {
                float iheight = (float)PureSingleton<HBattleDataMgr>.instance.mapInfo.PassNode(x, z).h;
                return iheight;
            }
            catch (System.Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
                return 0f;
            }
        }
    }
}
