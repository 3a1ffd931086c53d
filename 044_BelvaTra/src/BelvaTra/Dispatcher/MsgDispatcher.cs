using System;
using System.Collections.Generic;
using BelvaTra.Log;

namespace BelvaTra.Dispatcher
{
    /// <summary>
    /// Handlers keyed by a message's full type name; a posted message reaches each handler of its
    /// type whose condition (if any) holds. Subclasses choose the thread the handlers run on.
    /// </summary>
    public abstract class MsgDispatcher
    {
        private class Handler
        {
            public Action<object> Action;
            public Func<bool> Condition;
            public bool Async;
        }

        private readonly Dictionary<string, List<Handler>> _handlers = new Dictionary<string, List<Handler>>();

        public void Register(string msgType, Action<object> action, Func<bool> condition = null)
        {
            Add(msgType, new Handler { Action = action, Condition = condition });
        }

        public void RegisterAsync(string msgType, Action<object> action, Func<bool> condition = null)
        {
            Add(msgType, new Handler { Action = action, Condition = condition, Async = true });
        }

        private void Add(string msgType, Handler handler)
        {
            if (string.IsNullOrEmpty(msgType) || handler.Action == null)
                return;
            lock (_handlers)
            {
                if (!_handlers.TryGetValue(msgType, out var list))
                    _handlers[msgType] = list = new List<Handler>();
                list.Add(handler);
            }
        }

        public void PostMessage(object msg)
        {
            if (msg == null)
                return;
            Handler[] handlers;
            lock (_handlers)
            {
                if (!_handlers.TryGetValue(msg.GetType().ToString(), out var list))
                    return;
                handlers = list.ToArray();
            }

            foreach (var handler in handlers)
            {
                Handler h = handler;
                Run(() =>
                {
                    try
                    {
                        if (h.Condition == null || h.Condition())
                            h.Action(msg);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Dispatcher", "handle " + msg.GetType() + " error: " + ex);
                    }
                }, h.Async);
            }
        }

        protected abstract void Run(Action action, bool async);
    }

    /// <summary>Handlers run on the UI thread.</summary>
    public class UIDispatcher : MsgDispatcher
    {
        public static readonly UIDispatcher Instance = new UIDispatcher();

        protected override void Run(Action action, bool async)
        {
            if (async)
                DispatcherHelper.InvokeOnUIAsync(action);
            else
                DispatcherHelper.CheckBeginInvokeOnUI(action);
        }
    }

    /// <summary>Handlers run one after another on a background thread.</summary>
    public class ThDispatcher : MsgDispatcher
    {
        public static readonly ThDispatcher Current = new ThDispatcher();

        protected override void Run(Action action, bool async)
        {
            System.Threading.Tasks.Task.Factory.StartNew(action, System.Threading.CancellationToken.None,
                System.Threading.Tasks.TaskCreationOptions.None, SchedulerHelper.Current);
        }
    }

    public static class SchedulerHelper
    {
        /// <summary>The shared single background thread for module work.</summary>
        public static readonly FxTaskScheduler Current = new FxTaskScheduler(1);
    }
}
