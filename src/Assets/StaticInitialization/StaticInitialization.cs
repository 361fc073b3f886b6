/*
 * doOnce constructs an instance whose field initializer creates a StaticDelegateRunner, which runs
 * UIThreadEventMgr.StaticInit at once through GameUtil.SafeRun.
 */
using System;
namespace StaticInitialization
{
   public sealed class StaticDelegateRunner
    {
        public StaticDelegateRunner(System.Action act)
        {
            GameUtil.SafeRun(act);
        }
    }
    public class StaticInitialization
    {
        private StaticDelegateRunner UIThreadEventMgrInitializer = new StaticDelegateRunner(
            () =>
            {
                MultiTasks.UIThreadEventMgr.StaticInit();
            }
            );
  
        /// <summary>
        /// Nothing limits repeats: each call runs StaticInit again.
        /// </summary>
        public static void doOnce()
        {
            new StaticInitialization();
        }
    }
}
