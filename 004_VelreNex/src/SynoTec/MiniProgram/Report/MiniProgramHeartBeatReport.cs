using System;
using System.Timers;
using BelvaTra;
using SynoTec.MiniProgram.Ext;

namespace SynoTec.MiniProgram.Report
{
    /// <summary>
    /// The mini program's heartbeat: every 120 s while started, and once when it is shown, it logs
    /// the program it runs.
    /// </summary>
    class MiniProgramHeartBeatReport
    {
        private readonly Timer _timerHeartBeat = new Timer(TimeSpan.FromSeconds(120).TotalMilliseconds);

        private string _extUuid;
        private string _extName;

        public bool Initialize(ExtMainTypeInfo extMainTypeInfo)
        {
            if (extMainTypeInfo?.ExtMain == null)
            {
                return false;
            }
            _extUuid = extMainTypeInfo.ExtMain.extUuid;
            _extName = extMainTypeInfo.ExtMain.extName;
            _timerHeartBeat.Elapsed -= OnHandleHeartBeat;
            _timerHeartBeat.Elapsed += OnHandleHeartBeat;
            return true;
        }

        private void OnHandleHeartBeat(object sender, ElapsedEventArgs e)
        {
            LogHelper.LogInfo($"MiniProgram heartbeat ext=>{_extUuid} name=>{_extName}");
        }

        public void ReportShow()
        {
            LogHelper.LogInfo($"MiniProgram show ext=>{_extUuid} name=>{_extName}");
        }

        /// <summary>
        /// Starting needs an Initialize first; stopping always goes through.
        /// </summary>
        public void UpdateState(bool bStartHeartbeat)
        {
            if (bStartHeartbeat && string.IsNullOrEmpty(_extUuid))
            {
                return;
            }
            _timerHeartBeat.Enabled = bStartHeartbeat;
        }
    }
}
