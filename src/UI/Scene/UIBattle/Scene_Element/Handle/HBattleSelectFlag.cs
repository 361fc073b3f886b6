/*
 * Marks the active actor. Awake finds the actorSelect child and hides it. Each Update shows the
 * child only while HBattleDataMgr has an active actor, placing it at that actor's position raised
 * by 0.02.
 */
using System;
using UnityEngine;

namespace battle
{
    public class HBattleSelectFlag : MonoBehaviour
    {
        private GameObject actorSelect;

        void Awake()
        {
            try
            {
                actorSelect = transform.Find("actorSelect").gameObject;
                actorSelect.gameObject.SetActive(false);
            }
            catch (Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
            }
        }

        void Update()
        {
            try
            {
                // Errors in either method are logged instead of thrown, so one failing frame
                // doesn't stop later updates.
                actorSelect.gameObject.SetActive(actor && actor.transform);
                if (actor && actor.transform)
                {
                    actorSelect.transform.position = actor.transform.position + new Vector3(0, 0.02f, 0);
                }
            }
            catch (Exception e)
            {
                OutLog.LogError(e.Message, e.StackTrace);
            }
        }

        private HBattleActor actor
        {
            get
            {
                return PureSingleton<HBattleDataMgr>.instance.curActivityActor;
            }
        }
    }
}
