/*
 * Runs queued actions in first-in, first-out order on at most ThreadLimit thread pool workers.
 * QueueTask appends the action and starts a worker only while the worker count is below the limit.
 * Each worker drains the shared list and exits once it finds the list empty, logging any action
 * that throws. With ThreadLimit left at 0, no worker ever starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.WatchFrame.MiniProgram.Util
{
    class LimitedThreadPool
    {
        public int ThreadLimit { get; set; }

        public void QueueTask(Action act)
        {
            lock (_mActionList)
            {
                _mActionList.Add(act);
            }

            lock (_mThreadLock)
            {
                if (_mCurrentThreadCount >= ThreadLimit)
                {
                    return;
                }

                _mCurrentThreadCount++;
                ThreadPool.QueueUserWorkItem(OnHandleAction);
            }
        }

        private void OnHandleAction(object state)
        {
            while (true)
            {
                while (ExecuteOneAction())
                {
                }

                // The emptiness check and the decrement happen under both locks. An action queued
                // after this worker saw an empty list therefore finds the count already lowered
                // and starts a fresh worker, and an action queued before the check is picked up by
                // the next pass of the loop.
                lock (_mThreadLock)
                {
                    lock (_mActionList)
                    {
                        if (_mActionList.Count == 0)
                        {
                            _mCurrentThreadCount--;
                            return;
                        }
                    }
                }
            }
        }

        private bool ExecuteOneAction()
        {
            var ret = false;
            Action act = null;
            lock (_mActionList)
            {
                if (_mActionList.Count > 0)
                {
                    act = _mActionList.ElementAt(0);
                    _mActionList.RemoveAt(0);
                    ret = _mActionList.Count > 0;
                }
            }

            try
            {
                act?.Invoke();
            }
            catch (Exception e)
            {
                Impl.PostMessage(new TafLog($"Execute Action Failed! exception=>{e}"));
            }

            return ret;
        }

        private readonly IList<Action> _mActionList = new List<Action>();

        private readonly object _mThreadLock = new Object();
        private          int    _mCurrentThreadCount;
    }
}
