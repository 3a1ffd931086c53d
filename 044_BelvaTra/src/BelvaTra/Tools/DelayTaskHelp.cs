using System;
using System.Collections.Generic;
using System.Threading;
using BelvaTra.Log;

namespace BelvaTra.Tools
{
    /// <summary>
    /// Runs an action once after a delay, on a pool thread; callers move to the UI thread
    /// themselves. A task can be cancelled by the id AddTask returns.
    /// </summary>
    public class DelayTaskHelp
    {
        public static readonly DelayTaskHelp Instance = new DelayTaskHelp();

        /// <summary>Operations of one key closer together than this are refused.</summary>
        private const ulong OperateIntervalMs = 500;
        private readonly Dictionary<ulong, Timer> _tasks = new Dictionary<ulong, Timer>();
        private readonly Dictionary<string, ulong> _lastOperate = new Dictionary<string, ulong>();
        private ulong _lastTaskId;

        public static ulong GetTickCount64()
        {
            return (ulong)Environment.TickCount64;
        }

        public ulong AddTask(ulong delayMs, Action<object> action, object data = null)
        {
            if (action == null)
                return 0;
            lock (_tasks)
            {
                ulong id = ++_lastTaskId;
                _tasks[id] = new Timer(_ =>
                {
                    if (!Remove(id))
                        return;
                    try
                    {
                        action(data);
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("DelayTaskHelp", "task " + id + " error: " + ex);
                    }
                }, null, (long)Math.Min(delayMs, int.MaxValue), Timeout.Infinite);
                return id;
            }
        }

        /// <summary>Cancels the task if it has not run yet.</summary>
        public void RemoveTaskId(ulong id)
        {
            Remove(id);
        }

        private bool Remove(ulong id)
        {
            lock (_tasks)
            {
                if (!_tasks.TryGetValue(id, out var timer))
                    return false;
                _tasks.Remove(id);
                timer.Dispose();
                return true;
            }
        }

        /// <summary>The current tick when intervalMs has passed since lastTick, else 0.</summary>
        public ulong CheckInterval(ulong lastTick, ulong intervalMs)
        {
            ulong now = GetTickCount64();
            return lastTick == 0 || now - lastTick >= intervalMs ? now : 0;
        }

        /// <summary>False when the same operation ran less than the interval ago.</summary>
        public bool CheckOperateInterval(string key)
        {
            lock (_lastOperate)
            {
                _lastOperate.TryGetValue(key ?? "", out ulong last);
                ulong now = CheckInterval(last, OperateIntervalMs);
                if (now == 0)
                    return false;
                _lastOperate[key ?? ""] = now;
                return true;
            }
        }
    }
}
