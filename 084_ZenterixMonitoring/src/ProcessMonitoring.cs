/*
 * Samples system-wide and per-process CPU time, plus memory, once a second and passes the results
 * to subscribed callbacks. AddTimerMonitoring and AddCpuPeakMonitoring register a process in
 * _monitoringProcessInfo, opening a handle and taking a baseline sample. InitInstance reads the
 * processor count and a baseline system sample, then starts the timer. On each tick,
 * OnMonitoringTime computes the machine's busy share since the previous tick and then, under
 * _lock, walks every watched process. A live process gets a MonitoringValue and fires its due
 * interval and CPU-peak callbacks; an exited one fires its exit callbacks and is removed.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Timers;
using System.Diagnostics;
using System.Windows.Threading;

namespace Zenterix.Monitoring
{
    public class ProcessMonitoring : DispatcherObject
    {
        public int _curProcessId = 0;
        /// <summary>
        /// Set by InitInstance so the baseline sample and timer start happen only once.
        /// </summary>
        public bool _bInitialize = false;
        /// <summary>
        /// Keyed by process id. Every read and change, including those on the timer thread, happens
        /// under _lock.
        /// </summary>
        public Dictionary<int, MonitoringInfo> _monitoringProcessInfo = new Dictionary<int, MonitoringInfo>();
        /// <summary>
        /// A 1000 ms interval, so one Elapsed event is one tick, the unit of every refreshSec
        /// value.
        /// </summary>
        public Timer _monitoringTime = new Timer(TimeSpan.FromSeconds(1).TotalMilliseconds);
        public object _lock = new object();
        /// <summary>
        /// Incremented first in each tick, so the first tick is 1; intervals are checked as
        /// _runTimer % refreshSec.
        /// </summary>
        public long _runTimer = 0;
        /// <summary>
        /// Logical processor count, used to scale CPU time to a share of the whole machine.
        /// </summary>
        public int _curProcessCount = 1;
        public bool _bOnOffMoitoringFlag = true;
        public long _systemTimeFileTime = 0;
        /// <summary>
        /// Null until InitInstance sets it. Every tick reads it, so InitInstance must run before
        /// the timer first fires.
        /// </summary>
        public MonitoringTime _systemTimer = null; // 上一次系统cpu计算基数

        public ProcessMonitoring()
        {
			// Subscribing does not start the timer; InitInstance or SetMoitoringFlag(true) does.
			_monitoringTime.Elapsed += OnMonitoringTime;
		}

        /// <summary>
        /// Acts only when the value changes: false stops the timer and true starts it. Since true
        /// starts the timer directly, InitInstance should already have run.
        /// </summary>
        public void SetMoitoringFlag(bool flag)
        {
            if (_bOnOffMoitoringFlag != flag)
            {
                _bOnOffMoitoringFlag = flag;
                if (!_bOnOffMoitoringFlag)
                {
                    if (_monitoringTime.Enabled == true)
                    {
                        _monitoringTime.Stop();
                    }
                }
                else
                {
                    if (_monitoringTime.Enabled == false)
                    {
                        _monitoringTime.Start();
                    }
                }
            }
        }

        public bool GetMoitoringFlag()
        {
            return _bOnOffMoitoringFlag;
        }
        ~ProcessMonitoring()
        {
        }

        public int GetProcessCount()
        {
            return _curProcessCount;
        }

        /// <summary>
        /// Joins the two 32-bit halves of a FILETIME into one 64-bit count of 100-ns units. The low
        /// half is cast to uint so it is not sign-extended: high 1 and low -1 give 0x1FFFFFFFF,
        /// whereas widening the int -1 to long would set every bit.
        /// </summary>
        public long FileTimeTo64(System.Runtime.InteropServices.ComTypes.FILETIME time)
        {
            return (((long)time.dwHighDateTime) << 32) | (uint)time.dwLowDateTime;
        }

        // 计算cpu用户使用率
        public Double GetTotalCpuUser(MonitoringTime pre, MonitoringTime cur)
        {
            // Computes the busy share of all processors between two samples as (kernel + user −
            // idle) × 100 / (kernel + user), where kernel time includes idle time. Example: kernel
            // 600, user 400 and idle 500 give 500 × 100 / 1000 = 50. The division is done on
            // longs, so 33.3 becomes 33 before the result turns into a double.
            long idleTime = cur.idleTime - pre.idleTime;// CPU空闲时间
            long kernelTime = cur.kernelTime - pre.kernelTime;// CPU内核态使用时间
            long UserTime = cur.userTime - pre.userTime;// CPU用户态使用时间

            // Two samples with no CPU time between them return 0 instead of dividing by zero.
            if (kernelTime + UserTime ==  0)
            {
                return 0;
            }
            return (kernelTime + UserTime - idleTime) * 100 / (kernelTime + UserTime);
        }

        /// <summary>
        /// Current UTC time in 100-ns units. The difference between two readings is the wall-clock
        /// span for the per-process CPU figure.
        /// </summary>
        public long GetSystemTimerByFileTime ()
        {
            System.Runtime.InteropServices.ComTypes.FILETIME curTime = new System.Runtime.InteropServices.ComTypes.FILETIME();
			Win32.GetSystemTimeAsFileTime(ref curTime);
            return FileTimeTo64(curTime);
        }

        // 获取系统时间
        public MonitoringTime GetSystemTimer()
        {
            // System totals summed over all processors. monitoringSystemTime here divides kernel +
            // user by the processor count, treating 0 as 1, while GetTotalCpuUser uses only the
            // three raw totals.
            MonitoringTime monitoringTime = new MonitoringTime();
            System.Runtime.InteropServices.ComTypes.FILETIME idleTime = new System.Runtime.InteropServices.ComTypes.FILETIME();
            System.Runtime.InteropServices.ComTypes.FILETIME kernelTime = new System.Runtime.InteropServices.ComTypes.FILETIME();
            System.Runtime.InteropServices.ComTypes.FILETIME userTime = new System.Runtime.InteropServices.ComTypes.FILETIME();
            Win32.GetSystemTimes(ref idleTime, ref kernelTime, ref userTime);

            monitoringTime.idleTime = FileTimeTo64(idleTime);
            monitoringTime.kernelTime = FileTimeTo64(kernelTime);
            monitoringTime.userTime = FileTimeTo64(userTime);
            monitoringTime.monitoringSystemTime = (monitoringTime.kernelTime + monitoringTime.userTime) / (_curProcessCount == 0 ? 1 : _curProcessCount);

            return monitoringTime;
        }

        // 根据句柄获取进程时间
        public MonitoringTime GetMonitoringTime(int processHandle)
        {
            // Reads a process's kernel and user time through the handle from OpenProcess and
            // divides their sum by the processor count. For example, a process keeping 4
            // processors busy for 1 s adds 40,000,000 / 4 = 10,000,000 to monitoringSystemTime.
            // Creation and exit times are discarded, and idleTime stays 0.
            MonitoringTime monitoringTime = new MonitoringTime();
            System.Runtime.InteropServices.ComTypes.FILETIME CreationTime = new System.Runtime.InteropServices.ComTypes.FILETIME();
            System.Runtime.InteropServices.ComTypes.FILETIME ExitTime = new System.Runtime.InteropServices.ComTypes.FILETIME();
            System.Runtime.InteropServices.ComTypes.FILETIME kernelTime = new System.Runtime.InteropServices.ComTypes.FILETIME();
            System.Runtime.InteropServices.ComTypes.FILETIME userTime = new System.Runtime.InteropServices.ComTypes.FILETIME();

            Win32.GetProcessTimes(processHandle, ref CreationTime, ref ExitTime, ref kernelTime, ref userTime);
            monitoringTime.kernelTime = FileTimeTo64(kernelTime);
            monitoringTime.userTime = FileTimeTo64(userTime);
            monitoringTime.monitoringSystemTime = (monitoringTime.kernelTime + monitoringTime.userTime) / (_curProcessCount == 0 ? 1 : _curProcessCount);

            return monitoringTime;
        }

        // 初始化基础cpu信息
        public void InitInstance()
        {
            // Reads the processor count before the first system sample so that sample uses the
            // right divisor. It then stores the baseline for the first tick's total CPU and starts
            // the timer unless monitoring was switched off.
            if (!_bInitialize)
            {
                GetSystemInfo();
                _systemTimer = GetSystemTimer();
                _bInitialize = true;
                if (_bOnOffMoitoringFlag == true)
                {
					_monitoringTime.Start();
				}
            }
        }
        // 实时监控
        void OnMonitoringTime (object sender, ElapsedEventArgs e)
        {
            // Raised on a thread-pool thread each second. Total CPU and wall-clock time are
            // sampled once, before taking _lock, and shared by every process in this tick.
            _runTimer++;
            var timerTemp = GetSystemTimer();
            var cpu = GetTotalCpuUser(_systemTimer, timerTemp);
            var removeList = new List<int>();
            long curTimerFileTime = GetSystemTimerByFileTime();

            lock (_lock)
            {
                // 遍历监控进程
                foreach (var monitorItem in _monitoringProcessInfo)
                {
                    var val = new MonitoringValue();
                    // Refresh drops cached Process data so that HasExited, the memory sizes and
                    // the name are current.
                    monitorItem.Value.processInfo.Refresh();
                    if (monitorItem.Value.processInfo.HasExited)
                    {
                        // Exited ids are collected and removed after the loop, because removing
                        // from a dictionary while enumerating it throws.
                        removeList.Add(monitorItem.Key);
                        foreach (var timeRefreshItem in monitorItem.Value.timerRefreshDict)
                        {
							// Exit callbacks receive the id and are raised for both interval and
							// CPU-peak subscriptions, regardless of the tick count.
							timeRefreshItem.Value?.Exit(monitorItem.Value.processInfo.Id);
						}
                        foreach (var cpuPeakRefreshItem in monitorItem.Value.cpuPeakRefreshDict)
                        {
							cpuPeakRefreshItem.Value?.Exit(monitorItem.Value.processInfo.Id);
						}
                    }
                    else
                    {
                        // 基础监控算法实现
                        val.processId = monitorItem.Value.processInfo.Id;
                        val.processName = monitorItem.Value.processInfo.ProcessName;
                        val.workSetValue = monitorItem.Value.processInfo.WorkingSet64;
                        val.privateMemoryValue = monitorItem.Value.processInfo.PrivateMemorySize64;
                        val.totalCpu = cpu;
                        {
                            var curProcessTimer = GetMonitoringTime(monitorItem.Value.iProcessHandle);
                            // With no baseline (zero wall time or zero scaled CPU time), the tick
                            // reports 0 and only records a baseline for the next tick.
                            if (monitorItem.Value.lastSystemTimeAsFileTime == 0 || monitorItem.Value.processTimer.monitoringSystemTime == 0)
                            {
                                val.processCpu = 0;
                            }
                            else
                            {
                                var processtimespan = curProcessTimer.monitoringSystemTime - monitorItem.Value.processTimer.monitoringSystemTime;
                                var curTimerFileSpan = curTimerFileTime - monitorItem.Value.lastSystemTimeAsFileTime;

                                if (curTimerFileSpan == 0)
                                {
                                    val.processCpu = 0;
                                }
                                else
                                {
                                    // A percentage of whole-machine capacity, rounded to nearest
                                    // by adding half the divisor. Example: a scaled delta of
                                    // 5,000,000 over 10,000,000 (1 s) gives (500,000,000 +
                                    // 5,000,000) / 10,000,000 = 50. A process saturating 1 of 4
                                    // processors therefore shows 25.
                                    val.processCpu = (int)((processtimespan * 100 + curTimerFileSpan / 2) / curTimerFileSpan);
                                }
                            }
                            // Baselines advance every tick even when no callback is due, so the
                            // value a 5-tick subscriber receives covers only the last tick.
                            monitorItem.Value.processTimer = curProcessTimer;
                            monitorItem.Value.lastSystemTimeAsFileTime = curTimerFileTime;

                            foreach (var timeRefreshItem in monitorItem.Value.timerRefreshDict)
                            {
                                // refreshSec must be positive, because a key of 0 would make the
                                // modulo throw. With key 5, the callback runs on ticks 5, 10, 15
                                // and so on.
                                if ((_runTimer % timeRefreshItem.Key) == 0)
                                {
									timeRefreshItem.Value?.Exe(val);
                                }
                            }
                            foreach (var cpuPeakRefreshItem in monitorItem.Value.cpuPeakRefreshDict)
                            {
                                // Compares the machine-wide total, not the process's own CPU. The
                                // callback fires on every tick the total stays at or above the
                                // threshold; with 60, it fires each tick while total CPU is 60 or
                                // more.
                                if (val.totalCpu >= cpuPeakRefreshItem.Key)
                                {
									cpuPeakRefreshItem.Value?.Exe(val);
                                }
                            }
                        }
                    }
                }
                foreach (var removetItem in removeList)
                {
                    _monitoringProcessInfo.Remove(removetItem);
                }
            }
            // Replaced after the loop so the next tick's total CPU is measured from this sample.
            _systemTimer = timerTemp;
        }

        // 根据进程ID增加监控回调
        public bool AddTimerMonitoring(int processId, Action<MonitoringValue> monitorAct, Action<int> exitAct = null, int refreshSec = 1)
        {
            // Returns false instead of throwing when no process has that id, because the exception
            // from GetProcessById is swallowed.
            try
            {
                Process processInfo = Process.GetProcessById(processId);
                if (processInfo != null)
                {
                    return AddTimerMonitoring(processInfo, monitorAct, exitAct, refreshSec);
                }
            }
            catch
            {
            }
            return false;
        }

        // 根据进程信息增加监控回调
        public bool AddTimerMonitoring(Process processInfo, Action<MonitoringValue> monitorAct, Action<int> exitAct = null, int refreshSec = 1)
        {
            // A null callback is rejected before anything is registered.
            if (monitorAct == null)
            {
                return false;
            }
            lock (_lock)
            {
                // For an already-watched process, the existing record is reused. Callbacks with
                // the same refreshSec share one MonitoringEvent.
                if (_monitoringProcessInfo.ContainsKey(processInfo.Id))
                {
                    if (_monitoringProcessInfo[processInfo.Id].timerRefreshDict.ContainsKey(refreshSec))
                    {
                        _monitoringProcessInfo[processInfo.Id].timerRefreshDict[refreshSec].MonitorEvent += monitorAct;
                        if (exitAct != null)
                        {
                            _monitoringProcessInfo[processInfo.Id].timerRefreshDict[refreshSec].ExitEvent += exitAct;
                        }
                    }
                    else
                    {
                        _monitoringProcessInfo[processInfo.Id].timerRefreshDict.Add(refreshSec, new MonitoringEvent());
                        _monitoringProcessInfo[processInfo.Id].timerRefreshDict[refreshSec].MonitorEvent += monitorAct;
                        if (exitAct != null)
                        {
                            _monitoringProcessInfo[processInfo.Id].timerRefreshDict[refreshSec].ExitEvent += exitAct;
                        }
                    }
                    return true;
                }
            }

            var monitorInfo = new MonitoringInfo();
            string processName = processInfo.ProcessName;
            monitorInfo.processInfo = processInfo;
            
            // The handle is kept in the record and used on every tick to read the process's CPU
            // times.
            monitorInfo.iProcessHandle = Win32.OpenProcess(Win32.PROCESS_ALL_ACCESS, 0, processInfo.Id);
            // Baseline CPU and wall-clock samples mean the first tick after registration already
            // yields a delta.
            monitorInfo.processTimer = GetMonitoringTime(monitorInfo.iProcessHandle);
            monitorInfo.lastSystemTimeAsFileTime = GetSystemTimerByFileTime();
            monitorInfo.timerRefreshDict = new Dictionary<int, MonitoringEvent>();
            monitorInfo.cpuPeakRefreshDict = new Dictionary<double, MonitoringEvent>();
            monitorInfo.timerRefreshDict.Add(refreshSec, new MonitoringEvent());
            monitorInfo.timerRefreshDict[refreshSec].MonitorEvent += monitorAct;
            if (exitAct != null)
            {
                monitorInfo.timerRefreshDict[refreshSec].ExitEvent += exitAct;
            }

            lock (_lock)
            {
                _monitoringProcessInfo.Add(processInfo.Id, monitorInfo);
            }
            return true;
        }

        // 删除监控回调
        public void RemoveTimerMonitoring(int processId, Action<MonitoringValue> monitorAct, Action<int> exitAct = null, int refreshSec = 1)
        {
            // Only unsubscribes: the process record and the interval's MonitoringEvent remain, so
            // the process is still sampled and raising an event with no handlers is a no-op.
            // Unknown ids or intervals are ignored.
            lock (_lock)
            {
                if (_monitoringProcessInfo.ContainsKey(processId))
                {
                    if (_monitoringProcessInfo[processId].timerRefreshDict.ContainsKey(refreshSec))
                    {
                        _monitoringProcessInfo[processId].timerRefreshDict[refreshSec].MonitorEvent -= monitorAct;
                        if (exitAct != null)
                        {
                            _monitoringProcessInfo[processId].timerRefreshDict[refreshSec].ExitEvent -= exitAct;
                        }
                    }
                }
            }
        }

        // 删除监控回调
        public void RemoveTimerMonitoring(Process processInfo, Action<MonitoringValue> monitorAct, Action<int> exitAct = null, int refreshSec = 1)
        {
            RemoveTimerMonitoring(processInfo.Id, monitorAct, exitAct, refreshSec);
        }

        // 根据进程ID增加监控回调
        public bool AddCpuPeakMonitoring(int processId, Action<MonitoringValue> monitorAct, Action<int> exitAct, double peak = 60)
        {
            // Same lookup and false-on-missing behaviour as the interval overload, but exitAct has
            // no default here.
            try
            {
                Process processInfo = Process.GetProcessById(processId);
                if (processInfo != null)
                {
                    return AddCpuPeakMonitoring(processInfo, monitorAct, exitAct, peak);
                }
            }
            catch
            {
            }
            return false;
        }

        // 根据进程信息增加监控回调
        public bool AddCpuPeakMonitoring(Process processInfo, Action<MonitoringValue> monitorAct, Action<int> exitAct = null, double peak = 60)
        {
            // Mirrors AddTimerMonitoring but keys callbacks by CPU threshold. Thresholds are
            // double keys, so 60 and 60.0 share an entry while 59.99 gets its own.
            lock (_lock)
            {
                if (_monitoringProcessInfo.ContainsKey(processInfo.Id))
                {
                    if (_monitoringProcessInfo[processInfo.Id].cpuPeakRefreshDict.ContainsKey(peak))
                    {
                        _monitoringProcessInfo[processInfo.Id].cpuPeakRefreshDict[peak].MonitorEvent += monitorAct;
                        if (exitAct != null)
                        {
                            _monitoringProcessInfo[processInfo.Id].cpuPeakRefreshDict[peak].ExitEvent += exitAct;
                        }
                    }
                    else
                    {
                        _monitoringProcessInfo[processInfo.Id].cpuPeakRefreshDict.Add(peak, new MonitoringEvent());
                        _monitoringProcessInfo[processInfo.Id].cpuPeakRefreshDict[peak].MonitorEvent += monitorAct;
                        if (exitAct != null)
                        {
                            _monitoringProcessInfo[processInfo.Id].cpuPeakRefreshDict[peak].ExitEvent += exitAct;
                        }
                    }
                    return true;
                }
            }

            var monitorInfo = new MonitoringInfo();
            string processName = processInfo.ProcessName;
            monitorInfo.processInfo = processInfo;
            monitorInfo.iProcessHandle = Win32.OpenProcess(Win32.PROCESS_ALL_ACCESS, 0, processInfo.Id);
            monitorInfo.processTimer = GetMonitoringTime(monitorInfo.iProcessHandle);
            monitorInfo.lastSystemTimeAsFileTime = GetSystemTimerByFileTime();
            monitorInfo.timerRefreshDict = new Dictionary<int, MonitoringEvent>();
            monitorInfo.cpuPeakRefreshDict = new Dictionary<double, MonitoringEvent>();
            // The new record holds only this peak entry and no interval subscriptions.
            monitorInfo.cpuPeakRefreshDict.Add(peak, new MonitoringEvent());
            monitorInfo.cpuPeakRefreshDict[peak].MonitorEvent += monitorAct;
            if (exitAct != null)
            {
                monitorInfo.cpuPeakRefreshDict[peak].ExitEvent += exitAct;
            }

            lock (_lock)
            {
                _monitoringProcessInfo.Add(processInfo.Id, monitorInfo);
            }
            return true;
        }

        // 删除监控回调
        public void RemoveCpuPeakMonitoring(int processId, Action<MonitoringValue> monitorAct, Action<int> exitAct = null, double peak = 60)
        {
            // Like RemoveTimerMonitoring, it detaches handlers but leaves the record and the
            // threshold entry in place.
            lock (_lock)
            {
                if (_monitoringProcessInfo.ContainsKey(processId))
                {
                    if (_monitoringProcessInfo[processId].cpuPeakRefreshDict.ContainsKey(peak))
                    {
                        _monitoringProcessInfo[processId].cpuPeakRefreshDict[peak].MonitorEvent -= monitorAct;
                        if (exitAct != null)
                        {
                            _monitoringProcessInfo[processId].cpuPeakRefreshDict[peak].ExitEvent -= exitAct;
                        }
                    }
                }
            }
        }

        // 删除监控回调
        public void RemoveCpuPeakMonitoring(Process processInfo, Action<MonitoringValue> monitorAct, Action<int> exitAct = null, double peak = 60)
        {
            RemoveCpuPeakMonitoring(processInfo.Id, monitorAct, exitAct, peak);
        }
        /// <summary>
        /// Stores the logical processor count. If the native call throws, _curProcessCount keeps
        /// its previous value, which is 1 by default.
        /// </summary>
        public void GetSystemInfo()
        {
            try
            {
                Win32.SYSTEM_INFO sysInfo = new Win32.SYSTEM_INFO();
                Win32.GetSystemInfo(ref sysInfo);             // 调用GetSystemInfo函数获取系统信息
                _curProcessCount = (int)sysInfo.dwNumberOfProcessors;
            }
            catch
            {

            }
		}
	}
}
