/*
 * Wraps a native core wrapper behind a single shared proxy that creates, destroys and searches
 * tasks, and passes the task manager's search-resource callback on to OnSearched. Init must
 * succeed first; until then the task methods return null or false, or do nothing, because the task
 * manager is still null. Each TaskProxy subscribes to its TaskWrapper's status and progress events
 * and runs a timer one second longer than the search timeout. It turns status codes into ready,
 * finish or failed callbacks, and a shared _hasStopped flag makes later status events be ignored
 * once a final one has fired. Caught exceptions are written through the shared Logger, so it must
 * be set before any call can fail.
 */
using hylancorecswrapper;
using System;
using System.IO;
using System.Timers;

namespace HyLanCore
{
    public class HyLanCoreProxy
    {
        /// <summary>
        /// Created eagerly by the static initializer, so Instance is never null.
        /// </summary>
        private static HyLanCoreProxy _instance = new HyLanCoreProxy();
        public static HyLanCoreProxy Instance { get { return _instance; } }

        public Action<string, int, string> OnSearched;

        private HyLanCoreCSWrapper _coreWrapper = new HyLanCoreCSWrapper();
        private TaskManagerWrapper _taskManagerWrapper;

        public IHyLCPLogger Logger;
        public IHyLCPReporter Reporter;

        /// <summary>
        /// If Create fails, the task manager is never made, so every task method below returns its
        /// empty result.
        /// </summary>
        public bool Init()
        {
            if (!_coreWrapper.Create())
            {
                return false;
            }

            _taskManagerWrapper = _coreWrapper.CreateTaskManager();
            _taskManagerWrapper.OnSearchResource += OnSearchResource;

            return true;
        }

        public void Uninit()
        {
            _coreWrapper.Destroy();
            _taskManagerWrapper.OnSearchResource -= OnSearchResource;
        }

        public void SetLogger(IHyLCPLogger logger)
        {
            Logger = logger;
        }

        public void SetReporter(IHyLCPReporter reporter)
        {
            Reporter = reporter;
        }

        /// <summary>
        /// Returns null when Init has not succeeded or when creation throws. The exception is only
        /// logged, so callers must check for null.
        /// </summary>
        public TaskProxy CreateTask(string id, int type, string savePath, string saveName, string userdata)  {
            TaskProxy task = null;
            try 
            {
                if (_taskManagerWrapper == null)
                {
                    return task;
                }
                var wrapper = _taskManagerWrapper.CreateTask(id, type, savePath, saveName, userdata);
                task = new TaskProxy(id, type, savePath, saveName, userdata, wrapper);
            }
            catch (Exception ex)
            {
                Logger.LogError($"Exception:{ex.Message}");
            }
            
            return task;
        }

        public void DestroyTask(string id)  {
            try
            {
                if (_taskManagerWrapper == null)
                {
                    return;
                }
                _taskManagerWrapper.DestroyTask(id);
            }
            catch (Exception ex)
            {
                Logger.LogError($"Exception:{ex.Message}");
            }
        }

        /// <summary>
        /// Returns the core's answer, or false when not initialized or when the call throws.
        /// </summary>
        public bool SearchByCore(string id)  {
            try 
            {
                if (_taskManagerWrapper == null)
                {
                    return false;
                }
                return _taskManagerWrapper.SearchByCore(id);
            }
            catch (Exception ex)
            {
                Logger.LogError($"Exception:{ex.Message}");
            }
            return false;
        }
        /// <summary>
        /// Hands the core a file path found for the task with this id. It returns false when not
        /// initialized or on an exception.
        /// </summary>
        public bool FoundResource(string id, string filePath)  {
            try 
            {
                if (_taskManagerWrapper == null)
                {
                    return false;
                }
                return _taskManagerWrapper.FoundResource(id, filePath);
            }
            catch (Exception ex)
            {
                Logger.LogError($"Exception:{ex.Message}");
            }
            return false;
        }

        /// <summary>
        /// Catches exceptions thrown by OnSearched subscribers so they are logged here and do not
        /// reach the task manager's callback.
        /// </summary>
        private void OnSearchResource(string id, int type, string userdata)
        {
            try
            {
                OnSearched?.Invoke(id, type, userdata);
            }
            catch (Exception ex)
            {
                Logger.LogError($"Exception:{ex.Message}");
            }
        }
        /// <summary>
        /// Hashes the whole file and turns BitConverter's dashed upper-case hex, such as "AB-CD-…",
        /// into 32 lower-case characters, such as "abcd…". Returns null if the file cannot be
        /// opened or read.
        /// </summary>
        public static string GetMd5OfFile(string filePath)
        {

            string result = null;

            try
            {

                using (FileStream stream = File.OpenRead(filePath))
                {
                    result = BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(stream)).Replace("-", "").ToLower();
                }

                return result;

            }
            catch (Exception)
            {

                return result;

            }

        }
    }

    public class TaskProxy
    {
        public Action<string> OnTaskReadyRecv;
        public Action<string, string> OnTaskFinish;
        public Action<string> OnTaskFailed;
        public Action<string,double> OnProgress;

        private TaskWrapper _taskWrapper;
        private Timer _searchTimer;
        /// <summary>
        /// Set by any status event. It tells OnTimeOut that the search answered in time.
        /// </summary>
        private bool _searchReturned;

        /// <summary>
        /// The status and progress subscriptions made here are removed only in the finalizer.
        /// </summary>
        public TaskProxy(string id, int type, string saveParh, string saveName, string userdata, TaskWrapper taskWrapper)
        {
            _id = id;
            _type = type;
            _saveParh = saveParh;
            _saveName = saveName;
            _userdata = userdata;
            _taskWrapper = taskWrapper;
            _taskWrapper.OnStatusChanged += OnStatusChanged;
            _taskWrapper.OnProgressChanged += OnProgressChanged;
        }
        ~TaskProxy()
        {
            _taskWrapper.OnProgressChanged -= OnProgressChanged;
            _taskWrapper.OnStatusChanged -= OnStatusChanged;
        }
        /// <summary>
        /// Resets both flags so that status events are accepted again. The timer is started before
        /// the wrapper's Start, so the timeout also covers that call.
        /// </summary>
        public bool Start(int searchTimeout) {
            try 
            {
                if (_taskWrapper == null)
                {
                    return false;
                }
                _hasStopped = false;
                _searchReturned = false;
                // Interval is in milliseconds. With searchTimeout 5000 the timer fires at 6000.
                // AutoReset is on by default, which is why OnTimeOut stops it.
                _searchTimer = new Timer(searchTimeout + 1000);
                _searchTimer.Elapsed += OnTimeOut;
                _searchTimer.Start();
                return _taskWrapper.Start(searchTimeout);
            }
            catch (Exception ex)
            {
                HyLanCoreProxy.Instance.Logger.LogError($"Exception:{ex.Message}");
            }
            return false;
        }
        public void Stop()
        {
            try
            {
                if (_taskWrapper == null)
                {
                    return;
                }
                _hasStopped = true;
                // Null-conditional because Stop may be called before Start has created a timer.
                _searchTimer?.Stop();
                _taskWrapper.Stop();
            }
            catch (Exception ex)
            {
                HyLanCoreProxy.Instance.Logger.LogError($"Exception:{ex.Message}");
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. If no status has arrived, it reports failure and sets
        /// _hasStopped so that later status events are dropped.
        /// </summary>
        private void OnTimeOut(object sender, ElapsedEventArgs e)
        {
            _searchTimer.Stop();
            if (!_searchReturned) {
                _hasStopped = true;
                OnTaskFailed?.Invoke(_id);
            }
        }

        /// <summary>
        /// 0 or -1 means failed, 1 means ready to receive, and 3 means finished. Any other value,
        /// such as 2, only marks the search as returned.
        /// </summary>
        private void OnStatusChanged(int status)
        {
            if (_hasStopped)
            {
                return;
            }

            _searchReturned = true;

            if (status == 0 || status == -1)
            {
                _hasStopped = true;
                OnTaskFailed?.Invoke(_id);
                return;
            }

            if (status == 1)
            {
                OnTaskReadyRecv?.Invoke(_id);
                return;
            }

            if (status == 3)
            {
                _hasStopped = true;
                // Reports the saved file location. For example, "/data" and "a.bin" give
                // "/data/a.bin" on Unix.
                OnTaskFinish?.Invoke(_id, Path.Combine(_saveParh, _saveName));
                return;
            }
        }

        /// <summary>
        /// Forwarded even after the task has stopped, because no _hasStopped check is made here.
        /// </summary>
        private void OnProgressChanged(double progress)
        {
            OnProgress?.Invoke(_id, progress);
        }

        private string _id;
        private int _type;
        private string _saveParh;
        private string _saveName;
        private string _userdata;
        /// <summary>
        /// Starts as true so that status events arriving before Start are ignored.
        /// </summary>
        private bool _hasStopped = true;
    }

    public interface IHyLCPLogger
    {
        void LogInfo(string slog);
        void LogError(string slog);
    }
    public interface IHyLCPReporter
    {
        void ReportEvent(string sEvent, string sDesc);
    }
}
