using UnityEngine;

public enum EEquipCmd
{
    /// <summary>
    /// Commands run from 1 to 7, and 0 has no member.
    /// </summary>
    EQUIP_SYNC_PACKAGE_INFO = 1,
    EQUIP_SYNTHSIS = 2,	            //1-2装备 2-合成
    EQUIP_UP_LV = 3,			    //装备强化
    EQUIP_UP_STAR = 4,              //装备升星
    EQUIP_FENJIE = 5,	            //装备分解
    EQUIP_INFO_SYNC = 6,		    //突破
    ON_EQUIP = 7,		            //装备卡片		
}
