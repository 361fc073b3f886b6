/*
 * Chooses which map component to attach for a battle type: the plot editor gets
 * HBattleMapPlotEditor and every other type gets the base HBattleMap.
 */
using UnityEngine;

namespace battle
{
    public class HBattleMapCreateUtil 
    {
        /**创建地图对象相应的处理器*/
        public static HBattleMap CreateMap(EBattleType type)
        {
            switch (type)
            {
                case EBattleType.PlotEditor:
                    return HBattleMapUtil.GetBattleMapTf.gameObject.AddComponent<HBattleMapPlotEditor>();
                default:
                    return HBattleMapUtil.GetBattleMapTf.gameObject.AddComponent<HBattleMap>();
            }
        }
    }
}
