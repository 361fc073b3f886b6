/*
 * A monster variant of HBattleActor with an empty Update; all its behaviour comes from the base
 * class.
 */
using battle;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗怪物角色
    /// </summary>
    public class HBattleMonster : HBattleActor
    {
        void Update()
        {
        }
    }
}
