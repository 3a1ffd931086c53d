/*
 * Creates component update tasks from the settings given to Initialize and runs them either
 * synchronously or on the thread pool. A lock-guarded list tracks running tasks, so a task already
 * in the list cannot be started again while it executes. A task is removed from the list once
 * StartExecuteTask returns.
 */
using BelvaTra.Update.Task;
using System;
using System.Collections.Generic;
using BelvaTra.Update.Component;
using BelvaTra.Update.Setting;
using System.Collections;

namespace BelvaTra.Update
{
    public class UpdateManager
    {
        private readonly IList<ITask> _executingUpdateTasks = new List<ITask>();
        private IUpdateSettings _settings;
        private bool AppendTask(ITask task)
        {
            if (task == null)
            {
                return false;
            }

            lock (_executingUpdateTasks)
            {
                var index = _executingUpdateTasks.IndexOf(task);
                if (index == -1)
                {
                    _executingUpdateTasks.Add(task);
                    return true;
                }

                return false;
            }
        }

        private bool RemoveTask(ITask task)
        {
            if (task == null)
            {
                return false;
            }

            lock (_executingUpdateTasks)
            {
                return _executingUpdateTasks.Remove(task);
            }
        }

        /// <summary>
        /// 初始化同步器配置
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public bool Initialize(IUpdateSettings settings)
        {
            // Initialize must succeed before CreateComponentUpdateTask, since each task copies
            // _settings when it is created. With null settings, a task logs an error and does
            // nothing when started.
            if(settings == null)
            {
                return false;
            }

            _settings = settings;
            return true;
        }

        /// <summary>
        /// 创建组件更新任务
        /// </summary>
        /// <param name="component"></param>
        /// <returns></returns>
        public ITask CreateComponentUpdateTask(IComponent component,  Action<string, Action<string, string, string>> actNewVersionReq)
        {
            return new ComponentUpdateTask(actNewVersionReq)
            {
                Component = component,
                Settings = _settings
            };
        }

        public void StartUpdate(ITask task)
        {
            if (AppendTask(task))
            {
                // Runs on the caller's thread and blocks through the whole chain, including the
                // version request's wait of up to six seconds.
                task.StartExecuteTask();
                RemoveTask(task);
            }
        }

        public void StartUpdateAsync(ITask task)
        {
            if (AppendTask(task))
            {
                // Returns right away; the task and its removal from the list run on a pool thread,
                // so GetError only reflects the result once that work has finished.
                System.Threading.ThreadPool.QueueUserWorkItem((object state) =>
                {
                    task.StartExecuteTask();
                    RemoveTask(task);
                });
            }
        }
    }
}
