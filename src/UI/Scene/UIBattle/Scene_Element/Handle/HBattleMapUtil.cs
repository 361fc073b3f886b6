/*
 * Battle map scene helpers: find or create the BattleMap root object, and build icon and minimap
 * background names from an actor's side or a map attribute.
 */
using UnityEngine;

namespace battle
{
    public class HBattleMapUtil
    {
        public static Transform GetBattleMapTf
        {
            get
            {
                // Searched by name on every access, so later calls return the object created here.
                GameObject go = GameObject.Find("BattleMap");
                if (go == null)
                    go = new GameObject("BattleMap");

                return go.transform;
            }
        }

        public static string GetActorTypeIcon(HBattleActorInfo actorInfo)
        {
            if (actorInfo.isOur)
                return actorInfo.IsSource() ? "地图标注_我方" : "地图标注_友方";
            return "地图标注_敌方";
        }

        public static string GetMiniMapBg(EMapAttribute mapAttribute)
        {
            // Appends the attribute's integer value to the prefix.
            return "地图_" + (int)mapAttribute;
        }
    }
}
