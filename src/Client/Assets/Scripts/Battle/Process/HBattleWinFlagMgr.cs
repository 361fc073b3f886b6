/*
 * Marks the first wave's win targets and tours the camera over them before calling back into the
 * battle flow. CreateFlag stores the handler, flags actors or spawns ground markers for each
 * target and queues them. PlayCameraFocus then takes one target every two seconds. When the queue
 * empties or an error is caught, Finish clears the queue and runs the handler. The queue and the
 * handler are shared fields, so a second CreateFlag replaces the stored handler.
 */
using battle;
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class HBattleWinFlagMgr : PureSingleton<HBattleWinFlagMgr>
{
    /// <summary>
    /// Holds HBattleActor and Point2 entries in the order they were found; PlayCameraFocus consumes
    /// them.
    /// </summary>
    private Queue<object> _objects = new Queue<object>();

    private Handler handler;

    public HBattleWinFlagMgr()
    {
    }

    /// <summary>
    /// 创建该轮次胜利标志
    /// </summary>
    public void CreateFlag(Handler mHandler)
    {
        handler = mHandler;
        HBattleActor actor = null;
        try
        {
            switch (mapInfo.mapCfg.winCondition)
            {
                case EWinCondition.KillSpecific:
                    string[] ss = mapInfo.mapCfg.GetWinArg1Or2();
                    // Every win arg is looked up as an actor alias, and args with no matching
                    // actor get no flag and no camera stop.
                    ss.ForEach((value) =>
                    {
                        actor = HBattleActorMgr.instance.GetAliasByTarget(value);
                        if (actor)
                        {
                            MessageCenter.PostMessage(EMessage.Battle_Add_Top_Flag, actor, EActorTopFlag.Kill);
                            _objects.Enqueue(actor);
                        }
                    });
                    break;
                case EWinCondition.ProtectAthanasy:
                    string[] ss2 = mapInfo.mapCfg.GetWinArg1Or2();
                    // Only the first win arg is used as the protected actor.
                    if (ss2.Length > 0)
                    {
                        actor = HBattleActorMgr.instance.GetAliasByTarget(ss2[0]);
                        if (actor)
                        {
                            MessageCenter.PostMessage(EMessage.Battle_Add_Top_Flag, actor, EActorTopFlag.Protected);
                            _objects.Enqueue(actor);
                        }
                    }
                    break;
                case EWinCondition.ReachPoint:
                    List<Point2> point2List = mapInfo.mapCfg.GetWinArg3();
                    point2List.ForEach((point2) =>
                    {
                        // Each reach point gets a ground effect under the battle map, placed by
                        // converting its grid x and y to a local position.
                        GameObject go = HBattleResCache.LoadFx("FX_dibiao");
                        GameObject newGo = GameObjectUtil.AddChild(HBattleMapUtil.GetBattleMapTf.gameObject, go);
                        newGo.transform.localPosition = HBattleMapPositionUtil.GetPosition(point2.x, point2.y);
                        _objects.Enqueue(point2);
                    });
                    break;
            }

            PlayCameraFocus();
        }
        catch (Exception e)
        {
            OutLog.LogError(e.Message, e.StackTrace);
            Finish();
        }

    }


    /// <summary>
    /// 镜头聚焦过去
    /// </summary>
    private void PlayCameraFocus()
    {
        // An empty queue ends the tour, whether there were no targets or the last one has just
        // been shown.
        if (_objects.Count == 0)
        {
            Finish();
            return;
        }
        object target = _objects.Dequeue();
        // Each focus waits two seconds on the battle map timer before the next dequeue. For
        // example, three targets are focused at 0, 2 and 4 seconds, and Finish runs at 6.
        if (target is HBattleActor)
        {
            MessageCenter.PostMessage(EMessage.Battle_Camera_Focus, (target as HBattleActor).actorInfo.vector2);
            HBattleMap.timeMgr.DoOnce(2000, PlayCameraFocus);
        }
        else if (target is Point2)
        {
            MessageCenter.PostMessage(EMessage.Battle_Camera_Focus, VectorUtil.ToVector2(target as Point2));
            HBattleMap.timeMgr.DoOnce(2000, PlayCameraFocus);
        }
    }

    private void Finish()
    {
        _objects.Clear();
        // With a null handler the chain simply ends here.
        if (handler != null)
            handler();
    }


    public HBattleMapInfo mapInfo
    {
        get { return HBattleDataMgr.instance.mapInfo; }
    }
}
