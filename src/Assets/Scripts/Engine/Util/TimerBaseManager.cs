using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

/// <summary>
/// 定时器：毫秒定时按两次AdvanceTime之间流逝的时间推进，帧定时按AdvanceTime调用次数推进。
/// cover为true时，同一方法再次定时会替换之前的定时；为false时并存。RemoveHandler移除该方法的所有定时。
/// </summary>
public abstract class TimerBaseManager<T> : IAnimatable where T : TimerBaseManager<T>, new()
{
    static T _instance;

    public static T instance
    {
        get { return _instance ?? (_instance = new T()); }
    }

    class TimerHandler
    {
        public bool useFrame;
        public bool repeat;
        public int delay;
        public double exeTime;
        public Delegate method;
        public object[] args;
    }

    readonly List<TimerHandler> handlers = new List<TimerHandler>();
    readonly Stopwatch watch = Stopwatch.StartNew();
    double currTime;
    long currFrame;

    protected TimerBaseManager()
    {
        TimerManager.AddTimer(this);
    }

    /// <summary>
    /// 本次推进的毫秒数
    /// </summary>
    protected virtual double PassedTime(double realMs)
    {
        return realMs;
    }

    public void DoOnce(int delay, Handler method, bool cover = true, params object[] args)
    {
        Create(false, false, delay, method, cover, args);
    }

    public void DoLoop(int delay, Handler method, bool cover = true, params object[] args)
    {
        Create(false, true, delay, method, cover, args);
    }

    public void DoFrameOnce(int delay, Handler method, bool cover = true, params object[] args)
    {
        Create(true, false, delay, method, cover, args);
    }

    public void DoFrameOnce<T1>(int delay, Handler<T1> method, bool cover, T1 arg1)
    {
        Create(true, false, delay, method, cover, new object[] { arg1 });
    }

    public void DoFrameLoop(int delay, Handler method, bool cover = true, params object[] args)
    {
        Create(true, true, delay, method, cover, args);
    }

    public void DoFrameLoop<T1>(int delay, Handler<T1> method, bool cover, T1 arg1)
    {
        Create(true, true, delay, method, cover, new object[] { arg1 });
    }

    public void RemoveHandler(Handler method)
    {
        Remove(method);
    }

    public void RemoveHandler<T1>(Handler<T1> method)
    {
        Remove(method);
    }

    public void RemoveAllHandler()
    {
        lock (handlers)
        {
            handlers.Clear();
        }
    }

    void Create(bool useFrame, bool repeat, int delay, Delegate method, bool cover, object[] args)
    {
        if (method == null) return;
        lock (handlers)
        {
            if (cover)
            {
                handlers.RemoveAll(h => h.method.Equals(method));
            }
            handlers.Add(new TimerHandler
            {
                useFrame = useFrame,
                repeat = repeat,
                delay = delay,
                exeTime = (useFrame ? currFrame : currTime) + delay,
                method = method,
                args = args
            });
        }
    }

    void Remove(Delegate method)
    {
        lock (handlers)
        {
            handlers.RemoveAll(h => h.method.Equals(method));
        }
    }

    public void AdvanceTime()
    {
        currFrame++;
        currTime += PassedTime(watch.Elapsed.TotalMilliseconds);
        watch.Restart();
        List<TimerHandler> due;
        lock (handlers)
        {
            due = handlers.FindAll(h => (h.useFrame ? currFrame : currTime) >= h.exeTime);
        }
        foreach (TimerHandler handler in due)
        {
            lock (handlers)
            {
                if (!handlers.Contains(handler)) continue;
                if (handler.repeat)
                {
                    double now = handler.useFrame ? currFrame : currTime;
                    handler.exeTime += Math.Max(handler.delay, 1);
                    if (handler.exeTime <= now) handler.exeTime = now + Math.Max(handler.delay, 1);
                }
                else
                {
                    handlers.Remove(handler);
                }
            }
            try
            {
                handler.method.DynamicInvoke(handler.args);
            }
            catch (TargetInvocationException e)
            {
                OutLog.LogError(e.InnerException.Message, e.InnerException.StackTrace);
            }
        }
    }
}
