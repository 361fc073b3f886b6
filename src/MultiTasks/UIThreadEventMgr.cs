/*
 * UIThreadEventMgr moves work between Unity's main thread and other threads. SignalUIThread
 * enqueues actions under a lock. The CheckEvent coroutine runs them one per frame after
 * InitInUIThread starts it on the MonoBehaviour passed with the OnAwake event. RunNonUITask runs
 * work on the ThreadPool and routes the result back through that queue. RunCustomThreadTask feeds
 * one lazily created worker thread. The queue, size, initDelegate and cancel are shared statics,
 * and OnDestroy stops the pump.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace MultiTasks
{
    public sealed class UIThreadEventMgr
    {
        /// <summary>
        /// UIThreadID is captured during type initialization, on whichever thread first touches
        /// this class. isInUIThread treats that thread as the UI thread, so the class must first be
        /// used from the main thread.
        /// </summary>
        public static readonly int UIThreadID = Thread.CurrentThread.ManagedThreadId;
        public const GameDebug.LogLevel debuglevel = GameDebug.LogLevel.NONE;

        ////// ////// ////// ////// ////// ////// ////// ////// ////// ////// 
        // event queue interfaces 
        private static Queue<System.Action> eventQueue = new Queue<System.Action>();
        /// <summary>
        /// size mirrors eventQueue.Count and is written only under the lock. Because it is
        /// volatile, CheckEvent can read it without locking and skip the lock on frames where it is
        /// 0.
        /// </summary>
        private static volatile int size = 0;

        private static Coroutine cor = null;

        /// <summary>
        /// defaultDelegate is a fallback that returns Engine.Instance. initDelegate is the
        /// MonoBehaviour provider used by the AsynUITask overloads that take no MonoBehaviour.
        /// </summary>
        private static readonly Func<MonoBehaviour> defaultDelegate = () => Engine.Instance;
        // dynamically set the root MonoBehaviour to run the resposing coroutine
        internal static Func<MonoBehaviour> initDelegate = defaultDelegate;
        /// <summary>
        /// cancel collects the unregister actions for the OnAwake subscription, which StaticInit
        /// assigns, and the OnDestroy subscription, which InitInUIThread adds with +=. Stop runs it
        /// and then clears it.
        /// </summary>
        private static System.Action cancel;

        /// <summary>
        /// StaticInit only subscribes. Nothing is pumped until OnAwake is raised with a
        /// MonoBehaviour argument. Using = here replaces any earlier cancel action.
        /// </summary>
        public static void StaticInit()
        {
            // delegates
            cancel = UIEventSystem.UIEventMgr.Register<EngineRule.GameMainEvent>(
                            EngineRule.GameMainEvent.OnAwake,
                             (EngineRule.GameMainEvent typ, object arg) =>
                             {
                                 var mb = arg as MonoBehaviour;
                                 GameDebug.Assert(mb != null, "UIThreadEventMgr must initialize by the root MonoBehaviour");
                                 if (mb != null)
                                 {
                                     InitInUIThread(() => mb);
                                 }
                             }
                            );
        }
        /// <summary>
        /// initDelegate is used to reach the host before it is cleared. The unregister actions run
        /// once and are then dropped, so a repeat Stop skips them.
        /// </summary>
        private static void Stop()
        {
            initDelegate().StopCoroutine(CheckEvent());
            initDelegate = null;
            if (cancel != null)
            {
                cancel();
                cancel = null;
            }
        }

        /// <summary>
        /// CheckEvent runs at most one queued action per frame. The unlocked size check is a fast
        /// path, and the count is re-read under the lock. The action runs after the lock is
        /// released, so three actions signalled in one frame run over the next three frames.
        /// </summary>
        private static IEnumerator CheckEvent()
        {
            GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "CheckEvent start");
            Action pack = null;
            while (true)
            {
                if (size > 0)
                {
                    GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "CheckEvent volatile size > 0");
                    lock (eventQueue)
                    {
                        size = eventQueue.Count;
                        if (size > 0)
                        {
                            pack = eventQueue.Dequeue();
                            size--;
                        }
                    }
                }
                if (pack != null)
                {
                    var valide_pack = pack;
                    pack = null;
                    valide_pack();
                }
                yield return null;

            }
        } // end of Func CheckEvent

        public static bool isInUIThread()
        {
            return Thread.CurrentThread.ManagedThreadId == UIThreadID;
        }
        /// <summary>
        /// InitInUIThread must run on the main thread, because it starts a coroutine. The cor check
        /// turns repeat calls into no-ops. The provider is stored before it is called, so the
        /// coroutine host and initDelegate match.
        /// </summary>
        public static void InitInUIThread(Func<MonoBehaviour> initDelegate)
        {
            GameDebug.Assert(cor == null, "UIThreadEventMgr can only initialize once!");
            if (cor != null)
            {
                return;
            }
            cancel += UIEventSystem.UIEventMgr.Register<EngineRule.GameMainEvent>(EngineRule.GameMainEvent.OnDestroy,
                 (EngineRule.GameMainEvent typ, object arg) =>
                 {
                     Stop();
                 }
                );

            UIThreadEventMgr.initDelegate = initDelegate;
            cor = initDelegate().StartCoroutine(CheckEvent());
        }
        public static void InitInUIThread()
        {
            InitInUIThread(defaultDelegate);
        }
        /// <summary>
        /// When already on the UI thread, act runs synchronously. From any other thread it is
        /// queued and runs on a later frame once the pump is running. A null act is ignored.
        /// </summary>
        public static void CheckRunInUIThread(System.Action act)
        {
            if(act == null)
            {
                return;
            }
            if (isInUIThread())
            {
                act();
                return;
            }
            else
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING, "schedule task to run in UI Thread");
                SignalUIThread(act);
            }
        }
        /// <summary>
        /// SignalUIThread can be called from any thread. act and its argument are wrapped in a
        /// closure that logs exceptions instead of rethrowing them. The closure is then enqueued,
        /// and size is refreshed inside the same lock.
        /// </summary>
        public static void SignalUIThread<T>(System.Action<T> act, T resultObj)
        {
			if(act == null)
			{
				return;
			}
            GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "SignalUIThread: task {0}, arguments {1}", act, resultObj);
            System.Action pack = () =>
            {
                GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "Task {0} found with {1}", act, resultObj);
                try
                {
                    act(resultObj);
                    GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "Task finshed {0} with {1}", act, resultObj);
                }
                catch (Exception ex)
                {
                    GameDebug.LogWithFormat(GameDebug.LogLevel.NONE, "Exception thrown when executing task {0} with {1}", act, resultObj);
                    GameDebug.LogException(ex);
                }
            };

            lock (eventQueue)
            {
                eventQueue.Enqueue(pack);
                size = eventQueue.Count;
            }
        }
        public static void SignalUIThread(System.Action act)
        {
			if(act == null)
			{
				return;
			}
            SignalUIThread< ZENLEVIO.Dummy>(act.CastDelegate< ZENLEVIO.Dummy>(), null);
        }

        /// <summary>
        /// The task runs on a ThreadPool worker, and its outcome is wrapped as Left(value) or
        /// Right(exception) and delivered to onFinished on the UI thread. If queuing the work item
        /// fails or throws, onFinished is called at once on the calling thread with a Right.
        /// </summary>
        public static void RunNonUITask<T>(Func<T> backgoundTask, Action<ZENLEVIO.Either<T, Exception>> onFinished)
        {
            WaitCallback func = (object state) =>
            {
                ZENLEVIO.Either<T, Exception> result;
                try
                {
                    T holder = backgoundTask();
                    result = ZENLEVIO.Either.Left<T, Exception>(holder);
                }
                catch (Exception ex)
                {
                    result = ZENLEVIO.Either.Right<T, Exception>(ex);
                }
                GameDebug.LogWithFormat(GameDebug.LogLevel.NONE,
                    "execute {0} resulted with {1}", backgoundTask, result);
                SignalUIThread(onFinished, result);
            };
            try
            {
                bool isSchedule = ThreadPool.QueueUserWorkItem(func);
                if (!isSchedule && onFinished != null)
                {
                    onFinished(ZENLEVIO.Either.Right<T, Exception>(new Exception("start thread pool worker failed!")));
                }
            }
            catch (Exception ex)
            {
                GameDebug.LogException(ex);
                if (onFinished != null)
                {
                    onFinished(ZENLEVIO.Either.Right<T, Exception>(ex));

                }
            }
        }
        /// <summary>
        /// A null onFinished leaves runFinish null, so no callback is made. Otherwise the
        /// Dummy-typed Either goes through toMaybe first.
        /// </summary>
        public static void RunNonUITask(Action backgoundTask, Action<ZENLEVIO.Maybe< Exception>> onFinished)
        {
			Action< ZENLEVIO.Either<ZENLEVIO.Dummy, Exception>> runFinish = null;
			if(onFinished != null)
			{
				runFinish = (ZENLEVIO.Either<ZENLEVIO.Dummy, Exception> obj) => onFinished(obj.toMaybe());
			}
			RunNonUITask<ZENLEVIO.Dummy>(backgoundTask.Cast2Fun(), runFinish);
        }
        /// <summary>
        /// CustumThread is a single worker that runs queued actions in FIFO order. The tasks queue
        /// also serves as the Monitor object that addTask and signalExit pulse to wake run.
        /// </summary>
        private class CustumThread
        {
            const GameDebug.LogLevel lvl = GameDebug.LogLevel.NONE;
            bool exitOnAllFinished = false;

            Queue<System.Action> tasks = new Queue<System.Action>();
            internal void signalExit()
            {
                if (exitOnAllFinished)
                    return;
                lock (tasks)
                {
                    exitOnAllFinished = true;
                    try
                    {
                        Monitor.Pulse(tasks);
                    }
                    catch (Exception ex)
                    {
                        GameDebug.LogWithFormat(lvl, "signalExit exception: {0}", ex);
                        GameDebug.LogException(ex);
                    }
                }
            }
            /// <summary>
            /// addTask throws instead of enqueueing once exit has been requested. The flag is
            /// checked again under the lock because signalExit may set it after the first check.
            /// isCurOK carries that result so the throw happens outside the lock.
            /// </summary>
            internal void addTask(System.Action task)
            {
                if (exitOnAllFinished)
                    throw new Exception("This custom thread has stop!");
                bool isCurOK;
                lock (tasks)
                {
                    if (!exitOnAllFinished)
                    {
                        tasks.Enqueue(task);
                        try
                        {
                            Monitor.Pulse(tasks);
                        }
                        catch (Exception ex)
                        {
                            GameDebug.LogWithFormat(lvl, "addTask exception: {0}", ex);
                            GameDebug.LogException(ex);
                        }
                    }
                    isCurOK = exitOnAllFinished;
                }
                if (isCurOK)
                    throw new Exception("This custom thread has stop!");
            }
            /// <summary>
            /// Each task is dequeued under the lock but run outside it, so addTask is not blocked
            /// meanwhile. A task that throws is logged and the loop goes on. On an empty queue the
            /// worker waits up to 10 seconds for a pulse.
            /// </summary>
            public void run()
            {
				int threadID = Thread.CurrentThread.ManagedThreadId;
                GameDebug.LogWithFormat(lvl, "CustumThread {0} start", threadID);
                bool contLoop = true;
                while (contLoop)
                {
                    System.Action toRun = null;
                    lock (tasks)
                    {
                        if (tasks.Count > 0)
                        {
                            toRun = tasks.Dequeue();
                        }
                        else
                        {
                            if (!exitOnAllFinished)
                            {
                                try
                                {
									// wait 10 seconds
                                    Monitor.Wait(tasks, 10000);
                                }
                                catch(Exception ex)
                                {
									GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR,
										"CustumThread {1} Monitor.Wait exception: {0}", ex, threadID);
								}
							}
							// The loop ends only when the queue is empty and exit was requested.
							// If two tasks are queued when signalExit is called, both still run,
							// since the dequeue branch leaves contLoop true.
							contLoop = tasks.Count > 0 || !exitOnAllFinished;
						}
                    }

                    if (toRun != null)
                    {
                        GameDebug.LogWithFormat(lvl, "CustumThread run task {0}", toRun);
                        try
                        {
                            toRun();
                        }
                        catch (Exception e)
                        {
                            GameDebug.LogException(e);
                        }
                        GameDebug.LogWithFormat(lvl, "CustumThread finished task");
                    }
                }
                GameDebug.LogWithFormat(lvl, "CustumThread {0} exit", threadID);
            }
        }

        private static CustumThread custumThread = null;
        private static object custumThreadLock = new object();
        public static void RunCustomThreadTask(Action task)
        {
            InitCustomThread();
            custumThread.addTask(task);
        }
        /// <summary>
        /// The wrapper records Nothing on success or the caught exception on failure. It then posts
        /// onFinished to the UI thread queue instead of calling it on the worker.
        /// </summary>
        public static void RunCustomThreadTask(Action task, Action< ZENLEVIO.Maybe< Exception>> onFinished)
        {
            RunCustomThreadTask(() =>
            {
                ZENLEVIO.Maybe<Exception> result;
                try
                {
                    task();
					result = ZENLEVIO.Maybe.Nothing<Exception>();
                }
                catch (Exception ex)
                {
                    result = ZENLEVIO.Maybe.Create(ex);
                }
				if (onFinished != null)
				{
					SignalUIThread(()=>onFinished(result));
				}
            });
        }
        /// <summary>
        /// The worker and its thread are created on first use. The lock makes concurrent callers
        /// share one instance.
        /// </summary>
        public static void InitCustomThread()
        {
            lock (custumThreadLock)
            {
                if (custumThread == null)
                {
                    custumThread = new CustumThread();
                    Thread runCustumThread = new Thread(new ThreadStart(() =>
                    {
                        custumThread.run();
                    }));
                    runCustumThread.Start();
                }
            }
        }
        /// <summary>
        /// ReleaseCustomThread only requests exit: queued tasks still run before the thread ends.
        /// Because the reference is cleared, the next RunCustomThreadTask starts a fresh worker.
        /// </summary>
        public static void ReleaseCustomThread()
        {
            lock (custumThreadLock)
            {
                if (custumThread != null)
                {
					custumThread.signalExit();
					custumThread = null;
				}
			}
		}
	}
}
