/*
 * Carries data between the sampler and its subscribers. MonitoringValue is one tick's reading for
 * a process, MonitoringInfo is the sampler's per-process record, and MonitoringTime holds CPU
 * counters in 100-ns units.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Zenterix.Monitoring
{
    public class MonitoringValue
    {
        public int processId { set; get; } // 进程id
        public string processName { set; get; } = ""; // 进程名
        public double totalCpu { set; get; }  // 系统cpu存率
        public double processCpu { set; get; } // 进程cpu存率
        public long workSetValue { set; get; } // 内存展示
        public long privateMemoryValue { set; get; } // 内存展示
    }
    /// <summary>
    /// Groups the callbacks that share one interval or threshold. Exe and Exit raise their event
    /// only when it has handlers, so an emptied event is a no-op.
    /// </summary>
    public class MonitoringEvent
    {
        public event Action<MonitoringValue> MonitorEvent;
        public event Action<int> ExitEvent;

        public void Exe(MonitoringValue item)
        {
            MonitorEvent?.Invoke(item);
        }

        public void Exit(int id)
        {
            ExitEvent?.Invoke(id);
        }
    }
    public class MonitoringInfo
    {
        public Process processInfo { get; set; }
        public int iProcessHandle { get; set; }
        /// <summary>
        /// Wall-clock FILETIME of the previous tick; paired with processTimer, it forms each CPU
        /// delta.
        /// </summary>
        public long lastSystemTimeAsFileTime;
        public MonitoringTime processTimer; // 进程发生的时间
        public Dictionary<int, MonitoringEvent> timerRefreshDict; // 按时间频率区分刷新的回调
        public Dictionary<double, MonitoringEvent> cpuPeakRefreshDict; // 按cpu峰值频率区分刷新的回调
    }
    public class MonitoringTime
    {
        public long idleTime { set; get; } = 0; // CPU空闲时间
        public long kernelTime { set; get; } = 0;// CPU内核态使用时间
        public long userTime { set; get; } = 0;// CPU用户态使用时间
        public long monitoringSystemTime { set; get; } = 0;// 监控时系统时间
    }
}
