/*
 * Sends a heartbeat report every 120 seconds, carrying one session's report properties. Initialize
 * attaches the tick handler and loads the properties from the given extension. UpdateState then
 * starts or stops the timer, and it will not start while the loaded properties are not valid.
 */
using System;
using System.Timers;
using Zenterix.MiniProgram.Report;

namespace Zenterix.MiniProgram.Report
{
    class MiniProgramHeartBeatReport
    {
        // 小程序心跳
        private const string HeartBeatReportId = @"sys/ext_heartbeat/ext/interactive";

        private readonly Timer _timerHeartBeat;

        private readonly SessionReportProp _sessionReportProp;

        // 初始化
        public MiniProgramHeartBeatReport()
        {
            _timerHeartBeat = new Timer(TimeSpan.FromSeconds(120).TotalMilliseconds);
            _sessionReportProp = new SessionReportProp();
        }

        // 初始化
        public bool Initialize(ZENTERIX.ExtMain extMain)
        {
            _timerHeartBeat.Elapsed += OnHandleHeartBeat;
            return _sessionReportProp.LoadReportProps(extMain);
        }

        private void OnHandleHeartBeat(object sender, ElapsedEventArgs e)
        {
            MiniProgramReportProxy.Report(HeartBeatReportId, _sessionReportProp);
        }

        public void UpdateState(bool bStartHeartbeat)
        {
            // The requested state is already in effect, so the timer is left as it is.
            if (_timerHeartBeat.Enabled == bStartHeartbeat)
            {
                return;
            }

            // Starting needs properties that loaded successfully; stopping is always allowed.
            if (bStartHeartbeat && !_sessionReportProp.IsValidate())
            {
                return;
            }

            _timerHeartBeat.Enabled = bStartHeartbeat;
        }
    }
}
