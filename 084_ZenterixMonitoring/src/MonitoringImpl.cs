/*
 * Turns process samples into performance reports and attaches named usage counters and strings to
 * them. MonitorCurrentProcess and MonitorProcess create the shared ProcessMonitoring on first use.
 * They subscribe a callback that fires every 5 timer ticks. Each callback copies CPU and memory
 * figures, plus the _reportDict entries under that process's key, into one report and hands it to
 * QuotaReportProxy. The Add and Sub methods fill _reportDict, where key 0 is the current process
 * and any other key is a watched process id; exit callbacks drop a process's entries. Each public
 * method catches and logs its own exceptions instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Threading;
using BelvaTra.Log;
using BelvaTra.Report;

namespace Zenterix.Monitoring
{
    public class MonitoringImpl : DispatcherObject
    {
		#region 单实例实现
		/// <summary>
		/// Lazy&lt;T&gt; builds the shared instance on the first read of TheInstance, and its
		/// default mode keeps concurrent first reads from creating two.
		/// </summary>
		private static readonly Lazy<MonitoringImpl> lazy = new Lazy<MonitoringImpl>(() => new MonitoringImpl());

        public static MonitoringImpl TheInstance
        {
            get
            {
                return lazy.Value;
            }
        }
        #endregion

        public MonitoringImpl()
        {
        }

        ~MonitoringImpl()
        {
        }
        /// <summary>
        /// Created lazily by InitProcessMonitor or SetMoitoringFlag, so every watched process
        /// shares this one sampler and its 1-second timer.
        /// </summary>
        public ProcessMonitoring _processMonitoring = null;
		/// <summary>
		/// Outer key is 0 for the current process's report and otherwise a watched process id; the
		/// inner key is the report name, which becomes the dimension name in the outgoing report.
		/// </summary>
		public Dictionary<int, Dictionary<string, MontitoringReportInfo>> _reportDict = new Dictionary<int, Dictionary<string, MontitoringReportInfo>>();
		/// <summary>
		/// Nonzero once the current process is registered, which stops MonitorCurrentProcess from
		/// subscribing a second time.
		/// </summary>
		public int _processId = 0;

		/// <summary>
		/// Only the first call creates the sampler and starts its timer; later calls reuse the same
		/// instance.
		/// </summary>
		public void InitProcessMonitor()
        {
            if (_processMonitoring == null)
            {
                _processMonitoring = new ProcessMonitoring();
                _processMonitoring.InitInstance();
            }
            return;
        }

        /// <summary>
        /// When no sampler exists yet, the flag is set before InitInstance, so passing false leaves
        /// the timer unstarted. Otherwise the sampler starts or stops its timer only if the value
        /// actually changes.
        /// </summary>
        public void SetMoitoringFlag(bool flag)
        {
            if (_processMonitoring == null)
            {
                _processMonitoring = new ProcessMonitoring();
                _processMonitoring._bOnOffMoitoringFlag = flag;
                _processMonitoring.InitInstance();
            }
            else
            {
                _processMonitoring.SetMoitoringFlag(flag);
            }
        }
        // 监控本程序运行情况
        public void MonitorCurrentProcess()
        {
            try
            {
                InitProcessMonitor();
                if (_processId == 0)
                {
                    Process curProcess = Process.GetCurrentProcess();
                    // The 5 is a tick count, so with the 1-second timer the callback runs on ticks
                    // 5, 10, 15 and so on.
                    _processMonitoring.AddTimerMonitoring(curProcess, MainProcessMonitoringCallBack, OnMainProcessExit, 5);
                    // Stored only after registration succeeds, so a failed attempt leaves
                    // _processId at 0 and a later call retries.
                    _processId = curProcess.Id;
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }


        /// <summary>
        /// This method has no guard, so calling it twice for the same id subscribes the callback
        /// twice and that process's report is sent twice per interval. For an id that is not
        /// running, GetProcessById throws and the catch logs it and returns false.
        /// </summary>
        public bool  MonitorProcess(int iProcessId)
        {
            try
            {
                InitProcessMonitor();
                Process targetProcess = Process.GetProcessById(iProcessId);
                return _processMonitoring.AddTimerMonitoring(targetProcess, OtherProcessMonitoringCallBack, OnOtherProcessExit, 5);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
				return false;
            }
        }

        /// <summary>
        /// Keeps a counter across reports: it is created at 1 and each later call adds 1. The type
        /// is fixed when a name is first seen, so a name created by AddAutoRestUsageValue is still
        /// zeroed after each report. With the default iProcessId of 0, the value goes into the
        /// current process's report.
        /// </summary>
        public void AddUsageReport(string sReportName, int iProcessId = 0)
        {
            try
            {
                if (!_reportDict.ContainsKey(iProcessId))
                {
                    _reportDict.Add(iProcessId, new Dictionary<string, MontitoringReportInfo>());
                }

                if (!_reportDict[iProcessId].ContainsKey(sReportName))
                {
                    MontitoringReportInfo reportInfo = new MontitoringReportInfo();
                    reportInfo.sReportName = sReportName;
                    reportInfo.iReportType = (int)ReportType.DefaultUsageValue;
                    reportInfo.iUsageValue = 1;
                    _reportDict[iProcessId][sReportName] = reportInfo;
                }
                else
                {
                    _reportDict[iProcessId][sReportName].iUsageValue++;
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Only decrements an entry that already exists; an unknown process or name is ignored, not
        /// created. There is no lower bound, so more Sub than Add calls take the value below zero.
        /// </summary>
        public void SubUsageReport(string sReportName, int iProcessId = 0)
        {
            try
            {
                if (!_reportDict.ContainsKey(iProcessId))
                {
                    return;
                }

                if (!_reportDict[iProcessId].ContainsKey(sReportName))
                {

                    return;
                }
                else
                {
                    _reportDict[iProcessId][sReportName].iUsageValue--;
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }
        // 结果输出后清0
        public void AddAutoRestUsageValue(string sReportName, int iProcessId = 0)
        {
            // Takes the same creation path as AddUsageReport, but tagged AutoRestUsageValue. For
            // example, three calls between reports send 3; the callback then sets the value to 0,
            // and the next report sends 0 unless more calls arrive.
            try
            {
                if (!_reportDict.ContainsKey(iProcessId))
                {
                    _reportDict.Add(iProcessId, new Dictionary<string, MontitoringReportInfo>());
                }

                if (!_reportDict[iProcessId].ContainsKey(sReportName))
                {
                    MontitoringReportInfo reportInfo = new MontitoringReportInfo();
                    reportInfo.sReportName = sReportName;
                    reportInfo.iReportType = (int)ReportType.AutoRestUsageValue;
                    reportInfo.iUsageValue = 1;
                    _reportDict[iProcessId][sReportName] = reportInfo;
                }
                else
                {
                    _reportDict[iProcessId][sReportName].iUsageValue++;
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        /// <summary>
        /// Each call overwrites the pending string, so only the last value set before a report is
        /// sent. If the name already exists as a counter, only sReportValue changes and the entry
        /// stays a counter, so the string is not reported.
        /// </summary>
        public void AddReportInfo(string sReportName, string sReportInfo, int iProcessId = 0)
        {
            try
            {
                if (!_reportDict.ContainsKey(iProcessId))
                {
                    _reportDict.Add(iProcessId, new Dictionary<string, MontitoringReportInfo>());
                }

                if (!_reportDict[iProcessId].ContainsKey(sReportName))
                {
                    MontitoringReportInfo reportInfo = new MontitoringReportInfo();
                    reportInfo.sReportName = sReportName;
                    reportInfo.iReportType = (int)ReportType.OtherInfoString;
                    reportInfo.sReportValue = sReportInfo;
                    _reportDict[iProcessId][sReportName] = reportInfo;
                }
                else
                {
                    _reportDict[iProcessId][sReportName].sReportValue = sReportInfo;
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        // 主进程监控回调
        private void MainProcessMonitoringCallBack(MonitoringValue moitorVal)
        {
            // Runs on the timer thread, inside ProcessMonitoring's lock, every fifth tick. It
            // reads _reportDict key 0, not _processId, so only entries added with the default
            // process id appear here.
            try
            {
                RealTimeQuotaReportMultipleDimAndFiled report = new RealTimeQuotaReportMultipleDimAndFiled();
                report.sReportModule = "Monitor";
                report.sReportType = "Torberen_Performance";
                // GetProcessCount returns the processor count read from GetSystemInfo, or 1 if
                // that read failed.
                report.DimsKeyValue.Add("Cpu_LogicCore_Count", _processMonitoring.GetProcessCount().ToString());
                // Memory sizes are the Process byte counts. Cpu_Process is a whole-number
                // percentage of all processors combined.
                report.DimsKeyValue.Add("Ram_WorkSet", moitorVal.workSetValue.ToString());
                report.DimsKeyValue.Add("Ram_PrivateMemory", moitorVal.privateMemoryValue.ToString());
                report.DimsKeyValue.Add("Cpu_Total", moitorVal.totalCpu.ToString());
                report.DimsKeyValue.Add("Cpu_Process", moitorVal.processCpu.ToString());

                if (_reportDict.ContainsKey(0))
                {
                    // Setting properties on kv.Value inside the foreach is allowed because the
                    // entries are class instances and the dictionary itself is not changed.
                    foreach (var kv in _reportDict[0])
                    {
                        if (kv.Value.iReportType == (int)ReportType.DefaultUsageValue)
                        {
                            report.DimsKeyValue.Add(kv.Value.sReportName, kv.Value.iUsageValue.ToString());
                        }
                        else if (kv.Value.iReportType == (int)ReportType.AutoRestUsageValue)
                        {
                            report.DimsKeyValue.Add(kv.Value.sReportName, kv.Value.iUsageValue.ToString());
                            // Zeroed after being copied, so the next report counts only calls made
                            // since this one.
                            kv.Value.iUsageValue = 0;
                        }
                        else
                        {
                            // Null or empty strings are skipped, and a sent string is cleared so
                            // it goes out once.
                            if (kv.Value.sReportValue != null && kv.Value.sReportValue.Length > 0)
                            {
                                report.DimsKeyValue.Add(kv.Value.sReportName, kv.Value.sReportValue);
                                kv.Value.sReportValue = "";
                            }
                        }
                    }
                }

                QuotaReportProxy.RealTimeMultipleDimAndFiledReport(report);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        // 主进程退出回调
        private void OnMainProcessExit(int processId)
        {
            // Called when the sampler finds the process has exited; removing key 0 discards the
            // current process's counters and pending strings.
            try
            {
                if (_reportDict != null)
                {
                    if (_reportDict.ContainsKey(0))
                    {
                        _reportDict.Remove(0);
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        // 进程监控回调
        private void OtherProcessMonitoringCallBack(MonitoringValue moitorVal)
        {
            // Serves every process registered through MonitorProcess. Entries come from
            // _reportDict under the sampled process id, so counters must be added with that id to
            // appear.
            try
            {
                RealTimeQuotaReportMultipleDimAndFiled report = new RealTimeQuotaReportMultipleDimAndFiled();
                report.sReportModule = "Monitor";
                // For example, a process named worker with id 1234 gives
                // "worker_1234_Performance".
                report.sReportType = string.Format("{0}_{1}_Performance", moitorVal.processName, moitorVal.processId);
                report.DimsKeyValue.Add("Cpu_LogicCore_Count", _processMonitoring.GetProcessCount().ToString());
                report.DimsKeyValue.Add("Ram_WorkSet", moitorVal.workSetValue.ToString());
                report.DimsKeyValue.Add("Ram_PrivateMemory", moitorVal.privateMemoryValue.ToString());
                report.DimsKeyValue.Add("Cpu_Total", moitorVal.totalCpu.ToString());
                report.DimsKeyValue.Add("Cpu_Process", moitorVal.processCpu.ToString());

                if (_reportDict.ContainsKey(moitorVal.processId))
                {
                    foreach (var kv in _reportDict[moitorVal.processId])
                    {
                        if (kv.Value.iReportType == (int)ReportType.DefaultUsageValue)
                        {
                            report.DimsKeyValue.Add(kv.Value.sReportName, kv.Value.iUsageValue.ToString());
                        }
                        else if (kv.Value.iReportType == (int)ReportType.AutoRestUsageValue)
                        {
                            report.DimsKeyValue.Add(kv.Value.sReportName, kv.Value.iUsageValue.ToString());
                            kv.Value.iUsageValue = 0;
                        }
                        else
                        {
                            if (kv.Value.sReportValue != null && kv.Value.sReportValue.Length > 0)
                            {
                                report.DimsKeyValue.Add(kv.Value.sReportName, kv.Value.sReportValue);
                                kv.Value.sReportValue = "";
                            }
                        }
                    }
                }

                QuotaReportProxy.RealTimeMultipleDimAndFiledReport(report);
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }

        // 进程退出回调
        private void OnOtherProcessExit(int processId)
        {
            // Removes only the exited process's entries; in the same tick, the sampler drops its
            // own record for that process.
            try
            {
                if (_reportDict != null)
                {
                    if (_reportDict.ContainsKey(processId))
                    {
                        _reportDict.Remove(processId);
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Impl.Error(e.Message);
            }
        }
	}
}
