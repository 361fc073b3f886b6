/*
 * A card-sourced variant of HBattleActor with an empty Update; its behaviour is inherited.
 */
using battle;
using UnityEngine;

namespace battle
{
    /// <summary>
    /// 战斗角色
    /// </summary>
    public class HBattleRole : HBattleActor
    {
        void Update()
        {
        }
    }
}
