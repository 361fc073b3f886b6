/*
 * DelayTween is a UITweener used as a timer. It spreads optional tasks over the tween's duration,
 * at most one per update. When the tween finishes, it either reschedules any leftover tasks on a
 * new tween or hands whenTimeout to DoOnceNull and removes itself.
 */
using System;
using UnityEngine;

namespace MultiTasks
{
	public class DelayTween : UITweener
	{
		private System.Action[] distributedTasks;
		private int progress;

		protected override void OnUpdate(float factor, bool isFinished)
		{
			if (distributedTasks != null)
			{
				int num = distributedTasks.Length;
				// Task k (counting from 0) becomes due once factor*num exceeds k. With 4 tasks,
				// the third can run on the first update where factor is above 0.5. Only one task
				// runs per update, so tasks can fall behind.
				if (factor * (float)num > (float)progress && progress < num)
				{
					System.Action vardel = distributedTasks[progress];
					progress++;
					GameUtil.SafeRun(vardel, null);
				}
			}
		}

		public static System.Action StartDelay(GameObject go, float duration, System.Action whenTimeout, System.Action[] distributedTasks = null)
		{
			DelayTween delayTween = go.AddComponent<DelayTween>();
			delayTween.duration = duration;
			EventDelegate @event = new EventDelegate(delegate()
			{
				int num = 0;
				int progress = delayTween.progress;
				int num2 = distributedTasks != null ? distributedTasks.Length : 0;
				if (delayTween.progress < num2)
				{
					num = num2 - progress;
				}
				if (num > 0)
				{
					GameDebug.LogError(new object[]
					{
						string.Format("some task not finished in time {0},Left={1}", duration, num)
					});
					UnityEngine.Object.DestroyImmediate(delayTween);
					// Leftover tasks get a proportional share of the time: 4 tasks over 2 s with 1
					// left gives 0.5 s.
					float duration2 = (float)num / (float)num2 * duration;
					System.Action[] array = new System.Action[num];
					int num3 = 0;
					for (int i = progress; i < num2; i++)
					{
						array[num3] = distributedTasks[i];
						num3++;
					}
					DelayTween.StartDelay(go, duration2, whenTimeout, array);
				}
				else
				{
					whenTimeout = whenTimeout.DoOnceNull();
					if (delayTween != null)
					{
						UnityEngine.Object.DestroyImmediate(delayTween);
						delayTween = null;
					}
				}
			});
			delayTween.SetOnFinished(@event);
			delayTween.distributedTasks = distributedTasks;
			return delegate()
			{
				if (delayTween != null)
				{
					UnityEngine.Object.DestroyImmediate(delayTween);
					delayTween = null;
				}
			};
		}
	}
}
