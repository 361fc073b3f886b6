/*
 * Runs registered resource checks one after another. Constructing any ResourceChecker subclass
 * adds its check to a shared list. CheckResources.Start installs the UI-thread hook and calls
 * AutoCheckResource.Check. That calls CollectResourceChecker.Collect and then runs one queued
 * check per RunLoop iteration until all have run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MultiTasks;

namespace Common
{
    public class CheckResources : MonoBehaviour
    {
        private void Start()
        {
            UIThreadEventMgr.InitInUIThread(() => { return this; });
            AutoCheckResource.Check();
        }
    }

    public abstract class ResourceChecker
    {
        public ResourceChecker()
        {
            // Registration happens in the base constructor, so each new instance adds one more
            // entry.
            AutoCheckResource.AddResourceChecker(() =>
            {
                check();
            });
        }

        public abstract void check();
    }

    public static class AutoCheckResource
    {
        /// <summary>
        /// 逐个执行已注册的资源检查
        /// </summary>
        public static void Check()
        {
            CollectResourceChecker.Collect();

            int progress = 0;
            var cur = checkers.First;
            if (cur != null)
            {
                // With 3 checkers, the loop runs one per call and returns true on the third call,
                // when progress reaches 3.
                MultiTasks.AsynUITask.RunLoop(() =>
                {
                    if (cur != null)
                    {
                        Action act = cur.Value;
                        cur = cur.Next;
                        GameUtil.SafeRun(act);
                        ++progress;
                    }
                    // Count is read on every call, so checkers added during the run extend the
                    // loop.
                    return progress >= checkers.Count;
                }, null, () =>
                {
                   
                });
            }
        }

        public static void AddResourceChecker(Action resChecker)
        {
            checkers.AddLast(resChecker);
        }

        static LinkedList<Action> checkers = new LinkedList<System.Action>();
    }


    public class CollectResourceChecker
    {
        private CollectResourceChecker()
        {

        }
        public static void Collect()
        {
            // Creates an instance whose constructor is empty.
            new CollectResourceChecker();
        }
    }

}
