using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
namespace MultiTasks
{
	/// <summary>** 无回调的异步任务 **</summary>
	public sealed class AsynUITask
	{
		internal class UIFrameTask
		{
			internal bool isCancel = false;
			/// <summary>
			/// Always sets the flag, but returns true only on the UI thread. The cancel handles
			/// keep their task reference otherwise, so a call made off the UI thread can be
			/// repeated.
			/// </summary>
			internal bool Cancel()
			{
				isCancel = true;
				bool isInUI = UIThreadEventMgr.isInUIThread();
				if (!isInUI)
				{
				    GameDebug.LogWithFormat(GameDebug.LogLevel.WARNING,"cancel UIFrameTask can not fire in non UI thread");
				}
				return isInUI;
			}

			/// <summary>
			/// Each step waits on its instruction first and acts after, and a null instruction
			/// waits one frame. A cancel during the wait skips that action. A throwing action is
			/// logged without ending the sequence. Null tuples are skipped with no wait.
			/// </summary>
			internal IEnumerator runTask( IEnumerable<ZENLEVIO.Tuple<System.Action, YieldInstruction>> tasksInfo)
			{
				foreach(var taskInfo in tasksInfo)
				{
					if(taskInfo == null)
					{
						continue;
					}
					yield return taskInfo.p2;
					if(isCancel)
					{
						break;
					}
					try
					{
						if(taskInfo.p1!=null)
						{
							taskInfo.p1();
						}
					}
					catch(Exception ex)
					{
					    GameDebug.LogException(ex);
					}
				}
				
			}
			/// <summary>
			/// Cancel is checked only between coroutines, so the running one finishes, and
			/// onFinished runs even after a cancel. With an empty collection onFinished runs inside
			/// StartCoroutine, before the caller gets the handle.
			/// </summary>
			internal IEnumerator runcoroutines( MonoBehaviour monoBeh, 
				ICollection<IEnumerator> cors,
				System.Action onFinished)
			{
				foreach(var cor in cors)
				{
					if(isCancel)
						break;
					yield return monoBeh.StartCoroutine(cor);
				}
				if(onFinished!=null)
					onFinished();
			}

			/// <summary>
			/// Endless until cancelled; the same action and instruction are yielded every round.
			/// </summary>
			internal IEnumerable< ZENLEVIO.Tuple<Action, YieldInstruction>> loopTask( Action loopingTask,
				YieldInstruction runInstruction=null)
			{
				while(!isCancel)
				{
					yield return ZENLEVIO.Tuple.Create(loopingTask, runInstruction);
				}
			}
			internal IEnumerator runLoopTask( Action loopingTask,
				YieldInstruction runInstruction=null)
			{
				return runTask(loopTask(loopingTask, runInstruction));
			}
			internal IEnumerable< ZENLEVIO.Tuple<Action, YieldInstruction>> loopTask( 
				Func<ZENLEVIO.Maybe<YieldInstruction>> loopAct)
			{
				// The tuple reads runInstruction when it is built, which happens after the
				// previous action ran. So the first call waits one frame, and each later call
				// waits on what the previous call returned. Returning Nothing ends the loop.
				YieldInstruction runInstruction = null;
				Action loopingTask = ()=>{
						var nextInstruction = loopAct();
						nextInstruction.maybe(nextIns=>runInstruction = nextIns
							, ()=> {
								runInstruction = null;
								isCancel = true;
							});
					};
				while(!isCancel)
				{
					yield return ZENLEVIO.Tuple.Create(loopingTask, runInstruction);
				}
			}
			internal IEnumerator runLoopTask( Func<ZENLEVIO.Maybe<YieldInstruction>> loopAct)
			{
				return runTask(loopTask(loopAct));
			}
			internal IEnumerable< ZENLEVIO.Tuple<Action, YieldInstruction>> convertTasks( 
				ICollection<Action> tasks,
				YieldInstruction runInstruction = null)
			{
				foreach(var task in tasks)
				{
					yield return ZENLEVIO.Tuple.Create(task, runInstruction);
				}
			}
			internal IEnumerator runTasks( ICollection<Action> tasks,
				YieldInstruction runInstruction = null)
			{
				return runTask(convertTasks(tasks, runInstruction));
			}
			internal IEnumerator run1Task( Action act,
				System.Action< ZENLEVIO.Maybe< System.Exception> > onFinished = null,
				YieldInstruction runInstruction = null)
			{
				// Set by the task: onFinished receives Nothing on success or the exception. A
				// cancel during the wait skips both the action and onFinished. A null
				// onFinishedTask is skipped by runTask.
				ZENLEVIO.Maybe<System.Exception> exHolder = null;
				var task = ZENLEVIO.Tuple.Create( () =>{ 
						try
						{
							act();
							exHolder = ZENLEVIO.Maybe.Nothing<System.Exception>();
						}
						catch(Exception ex)
						{
						    GameDebug.LogException(ex);
							exHolder = ZENLEVIO.Maybe.Create(ex);
						}
					}, runInstruction);
				ZENLEVIO.Tuple< Action, YieldInstruction> onFinishedTask = null;
				if(onFinished!=null)
				{
					onFinishedTask = ZENLEVIO.Tuple.Create( ()=> onFinished(exHolder), (YieldInstruction)null);
				}
				var toCallSeq = new ZENLEVIO.Tuple< Action, YieldInstruction>[]{
						task, onFinishedTask };
				return runTask(toCallSeq);
			}

			internal IEnumerator run1Task( float timed, Action act, Action<ZENLEVIO.Maybe<System.Exception> > onFinished = null)
			{
				return run1Task(act, onFinished, new WaitForSeconds(timed));
			}
			
		} // end of class UIFrameTask

		/// <summary> 异步循环任务 </summary>
		/// <param name="mb"> 运行异步任务的MonoBehaviour对象 </param>
		/// <param name="loopAct"> 异步循环中要执行的操作，返回下一次的间隔指令，返回空时结束循环 </param>
		public static void GeneralRun( MonoBehaviour mb, Func<ZENLEVIO.Maybe<YieldInstruction>> loopAct)
		{
			// No cancel handle is kept; the loop ends only when loopAct returns Nothing.
			UIFrameTask task = new UIFrameTask();
			mb.StartCoroutine(task.runLoopTask(loopAct));
		}

		/// <summary> 异步循环任务 loopAct返回true时结束循环</summary>
		/// <param name="mb"> 运行异步任务的MonoBehaviour对象 </param>
		/// <param name="loopAct"> 异步循环中要执行的操作 </param>
		/// <param name="runInstruction"> 循环中操作的间隔时间 (可为空）</param>
		/// <param name="onfinished"> 循环完成时回调 </param>
		public static void RunLoop( MonoBehaviour mb, 
				Func<bool> loopAct, 
				YieldInstruction runInstruction = null,
				Action onfinished = null)
		{
			UIFrameTask frametask = new UIFrameTask();
			Action loopAct2 = (()=>{ 
				if(frametask == null)
				{
					return;
				}
				// The flag is set on the task object, which the running iterator keeps, so the
				// loop stops after this call even though the captured variable is cleared.
				frametask.isCancel = loopAct();
				if(frametask.isCancel)
				{
					if(onfinished!=null)
					{
						onfinished();
					}
					frametask = null;
				}
			});
			mb.StartCoroutine(frametask.runLoopTask(loopAct2, runInstruction));
		}

		/// <summary> 异步循环任务 loopAct返回true时结束循环，工作于主 Monobehaviour实例
		/// 这个方法不保留协程的引用，主要用于以延时开始某个动画播放之类的操作，
		/// 因此不能提前中断此协程了。
		/// </summary>
		/// <param name="loopAct"> 异步循环中要执行的操作 </param>
		/// <param name="runInstruction"> 循环中操作的间隔时间 （可为空）</param>
		/// <param name="onfinished">  循环完成时回调 </param>
		public static void RunLoop( Func<bool> loopAct, 
				YieldInstruction runInstruction = null,
				Action onfinished = null)
		{
			// Overloads without a MonoBehaviour need initDelegate set; Stop sets it to null.
			RunLoop(UIThreadEventMgr.initDelegate(), loopAct, runInstruction, onfinished);
		}

		/// <summary> 异步循环定时任务 </summary>
		/// <param name="mb"> 运行异步任务的MonoBehaviour对象 </param>
		/// <param name="loopDuration"> 循环间隔时间 </param>
		/// <param name="loopingAct"> 循环中要执行的动作 </param>
		/// <param name="cancel"> 取消我的任务 </param> 
		public static void RunLoop( MonoBehaviour mb,
				float loopDuration, 
				System.Action loopingAct,
				out System.Action cancel)
		{
			UIFrameTask frametask = new UIFrameTask();
			// The first action runs only after one loopDuration.
			mb.StartCoroutine(frametask.runLoopTask(loopingAct, new WaitForSeconds(loopDuration)));

			cancel = ()=>{
				if(frametask != null)
				{
					bool isDone = frametask.Cancel();
					if(isDone) //reset
					{
						frametask = null;
					}
				}
			}; 
		} // end func

		/// <summary> 异步循环定时任务 在主 MonoBehaviour中运行 </summary>
		/// <param name="loopDuration"> 循环间隔时间 </param>
		/// <param name="loopingAct"> 循环中要执行的动作 </param>
		/// <param name="cancel"> 取消我的任务 </param> 
		public static void RunLoop( float loopDuration, 
				System.Action loopingAct,
				out System.Action cancel)
		{
			RunLoop(UIThreadEventMgr.initDelegate(), loopDuration, loopingAct, out cancel);
		}

		/// <summary> 异步定时任务 </summary>
		/// <param name="mb"> 运行异步任务的MonoBehaviour对象 </param>
		/// <param name="timed"> 定时 </param>
		/// <param name="act"> 定时中要执行的操作 </param>
		/// <param name="onfinished"> 任务完成回调 </param> 
		/// <returns> 取消任务方法 </returns>
		public static System.Action Run( MonoBehaviour mb,
				float timed,
				 System.Action act,
				 System.Action onfinished = null)
		{
			// A negative time or a null action starts nothing and returns no handle.
			if(timed < 0 || act == null)
			{
				GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR,"Illegal Argument of timed or vardel");
				return null;
			}
			
			UIFrameTask frametask = new UIFrameTask();
			Action<ZENLEVIO.Maybe<System.Exception>> runonend = null;
			if(onfinished != null)
			{
				runonend = ( ZENLEVIO.Maybe<System.Exception> delResult) =>{
					// onfinished runs only when act did not throw.
					delResult.doIfNothing( () => onfinished());
					};
			}
			mb.StartCoroutine(frametask.run1Task(timed, act,runonend));

			// The handle always flags the task but drops its reference only when called on the UI
			// thread.
			return ()=>{
				if(frametask != null)
				{
					bool isDone = frametask.Cancel();
					if(isDone) //reset
					{
						frametask = null;
					}
				}
			};
		}

		/// <summary> 异步定时任务 </summary>
		/// <param name="timed"> 定时 </param>
		/// <param name="act"> 定时中要执行的操作 </param>
		/// <param name="onfinished"> 任务完成回调 </param> 
		/// <returns> 取消任务方法 </returns>
		public static System.Action Run(float timed,
				System.Action act,
				System.Action onfinished = null)
		{
			return Run(UIThreadEventMgr.initDelegate(), timed, act, onfinished);
		}
		/// <summary> 异步执行动作 </summary>
		/// <param name="mb"> 运行异步任务的MonoBehaviour对象 </param>
		/// <param name="act"> 要执行的动作 </param>
		/// <returns> 取消任务方法 </returns>
		public static System.Action Run(MonoBehaviour mb,System.Action act)
		{
            GameDebug.Assert(mb!= null && act!=null,"Illegal argument");
			if(mb == null || act == null)
			{
				return null;
			}
			UIFrameTask frametask = new UIFrameTask();
			// With no instruction the action runs one frame later, not immediately.
			mb.StartCoroutine(frametask.run1Task(act));

			return ()=>{
				if(frametask != null)
				{
					bool isDone = frametask.Cancel();
					if(isDone) //reset
					{
						frametask = null;
					}
				}
			}; 
		}

		/// <summary> 异步执行动作 </summary>
		/// <param name="act"> 要执行的动作 </param>
		public static System.Action Run(System.Action act)
		{
			return Run(UIThreadEventMgr.initDelegate(),act);
		}
		// start and forget 
		/// <summary> 异步串行运算任务 执行完毕后自动终止 利用Unity内建的协程实现 与AsynUITask.Run在功能上一致 </summary>
		/// <param name="mb"> 异步串行运算任务 </param>
		/// <param name="vardels"> 要执行的任务集 </param>
		/// <param name="runInstruction"> 所有任务执行操作之间的间隔时间 （可为空）</param>
		/// <returns> 取消任务方法</returns>
		public static System.Action Run( MonoBehaviour mb,
				ICollection<Action> vardels,
				YieldInstruction runInstruction = null)
		{
			// A null or empty collection starts nothing and returns null. Every task waits on the
			// same instruction before it runs.
			if(vardels == null || vardels.Count <=0)
			{
				return null;
			}
			UIFrameTask frametask = new UIFrameTask();
			mb.StartCoroutine(frametask.runTasks(vardels, runInstruction));
			
			return ()=>{
					if(frametask != null)
					{
						bool isDone = frametask.Cancel();
						if(isDone) //reset
						{
							frametask = null;
						}
					}
				}; ; 
		}

		/// <summary> 异步串行运算任务 执行完毕后自动终止 利用Unity内建的协程实现  与AsynUITask.Run在功能上一致 工作于主 Monobehaviour实例</summary>
		/// <param name="vardels"> 要执行的任务集 </param>
		/// <param name="runInstruction"> 所有任务执行操作之间的间隔时间 (可为空） </param>
		/// <returns> 取消任务方法 </returns>
		public static System.Action Run(ICollection<Action> vardels,
				YieldInstruction runInstruction = null)
		{
			return Run(UIThreadEventMgr.initDelegate(),vardels, runInstruction);
		}
		
		// start and forget
		/// <summary>  功能上与AsynUITask.Run一致  </summary>
		/// <param name="mb"> 异步串行运算任务 </param>
		/// <param name="onFinished"> 执行完毕时回调 </param>
		/// <param name="cors"> 要运行的协程 </param>
		/// <returns> 取消任务方法 </returns>
		public static System.Action RunCoroutines( MonoBehaviour mb,
				System.Action onFinished,
				params IEnumerator[] cors)
		{
			return RunCoroutine(mb, cors, onFinished);
		}

		/// <summary> 异步串行运算任务 执行完毕后自动终止 利用Unity内建的协程实现  与AsynUITask.Run在功能上一致 工作于主 Monobehaviour实例</summary>
		/// <param name="onFinished"> 执行完毕时回调 </param>
		/// <param name="cors"> 要运行的协程 </param>
		/// <returns> 取消任务方法 </returns>
		public static System.Action RunCoroutines(
				System.Action onFinished,
				params IEnumerator[]  cors)
		{
			// Passing no coroutines gives an empty array, not null, so this skips the error
			// branch.
			return RunCoroutine(UIThreadEventMgr.initDelegate(), cors, onFinished);
		}


		// start and forget 
		
		/// <summary> 异步串行运算任务 执行完毕后自动终止 </summary>
		/// <param name="mb"> 异步串行运算任务 </param>
		/// <param name="cors"> 要运行的协程 </param>
		/// <returns> 取消任务方法 </returns>
		public static System.Action RunCoroutines( MonoBehaviour mb,
				params IEnumerator[] cors)
		{
			return RunCoroutine(mb,cors, null);
		}

		/// <summary> 异步串行运算任务 执行完毕后自动终止 与AsynUITask.Run在功能上一致 工作于主 Monobehaviour实例 </summary>
		/// <param name="cors"> 要运行的协程 </param>
		/// <returns> 取消任务方法 </returns>
		public static System.Action RunCoroutines( params IEnumerator[] cors)
		{
			return RunCoroutine(UIThreadEventMgr.initDelegate(), cors,null);
		}
		
		/// <summary> 运行协程集</summary>
		/// <param name="mb"> 异步串行运算任务 </param>
		/// <param name="cors"> 要运行的协程 </param>
		/// <param name="onFinished"> 执行完毕时回调 </param>
		/// <returns> 取消任务方法 </returns>
		public static System.Action RunCoroutine( MonoBehaviour mb,
				ICollection<IEnumerator> cors,
				 System.Action onFinished= null)
		{
			// A null collection still calls onFinished, synchronously, and returns no handle.
			if(cors == null )
			{
				GameDebug.LogWithFormat(GameDebug.LogLevel.ERROR,"null coroutine collection!");
				if(onFinished!=null)
				{
					onFinished();
				}
				return null;
			}
			GameDebug.LogWithFormat(GameDebug.LogLevel.NONE,"coroutine collection count {0}", cors.Count);
			UIFrameTask frametask = new UIFrameTask();
			mb.StartCoroutine(frametask.runcoroutines(mb,cors, onFinished));

			return ()=>{
					if(frametask != null)
					{
						bool isDone = frametask.Cancel();
						if(isDone) //reset
						{
							frametask = null;
						}
					}
				}; 
		}

		/// <summary> 运行协程集</summary>
		/// <param name="cors"> 要运行的协程 </param>
		/// <param name="onFinished"> 执行完毕时回调 </param>
		/// <returns> 取消任务方法 </returns>
		public static System.Action RunCoroutine(ICollection<IEnumerator> cors,
				System.Action onFinished = null)
		{
			return RunCoroutine(UIThreadEventMgr.initDelegate(), cors, onFinished);
		}
	}
}
