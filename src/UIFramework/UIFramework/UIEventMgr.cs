/*
 * Static registry that maps an event key to a multicast delegate. Register combines the handler
 * into the key's delegate and returns an action that removes it again. Raise invokes whatever is
 * stored for the key.
 */
using System;
using System.Collections.Generic;

namespace UIEventSystem
{
    /// <summary>
    /// 按枚举值注册与派发的事件
    /// </summary>
    public static class UIEventMgr
    {
        private static readonly Dictionary<object, Delegate> handlers = new Dictionary<object, Delegate>();

        /// <summary>
        /// 注册事件，返回取消注册的方法
        /// </summary>
        public static Action Register<TEnum>(TEnum evt, Action<TEnum, object> handler)
        {
            Delegate current;
            handlers.TryGetValue(evt, out current);
            // Combining with a missing (null) delegate yields handler alone. Keys are boxed enums,
            // so equal numbers of different enum types stay separate.
            handlers[evt] = Delegate.Combine(current, handler);
            return () =>
            {
                Delegate registered;
                if (handlers.TryGetValue(evt, out registered))
                    handlers[evt] = Delegate.Remove(registered, handler);
            };
        }

        public static void Raise<TEnum>(TEnum evt, object arg)
        {
            Delegate handler;
            if (handlers.TryGetValue(evt, out handler) && handler != null)
                ((Action<TEnum, object>)handler)(evt, arg);
        }
    }
}
