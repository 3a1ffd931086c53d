/*
 * Sends a heartbeat report for one mini program session every five seconds while switched on.
 * `Initialize` must run first: it hooks the timer and fills the session props from the extension.
 * `UpdateState` then starts or stops the timer, and it refuses to start while the props are
 * invalid.
 */
using Timer = System.Timers.Timer;

namespace Zenterix.WatchFrame.MiniProgram.Report
{
    class MiniProgramHeartBeatReport
    {
        private const string HeartBeatReportId = "sys/ext_heartbeat/ext/interactive";

        
        /// <summary>
        /// Five-second interval, created disabled. `Elapsed` fires on a thread-pool thread, so each
        /// report is posted off the UI thread.
        /// </summary>
        private readonly Timer           _timerHeartBeat   = new Timer(System.TimeSpan.FromSeconds(5).TotalMilliseconds);
        private readonly SessionReportProp _sessionReportProp = new SessionReportProp();

        public bool Initialize(ZENTERIX.ExtMain extMain)
        {
            _timerHeartBeat.Elapsed += OnHandleHeartBeat;

            // Returns whether the props loaded. A false result means later `UpdateState(true)`
            // calls do nothing.
            return _sessionReportProp.LoadReportProps(extMain);
        }

        private void OnHandleHeartBeat(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Each tick posts the same session props, so every heartbeat carries one `sessionid`.
            MiniProgramReportProxy.Report(HeartBeatReportId, _sessionReportProp);
        }

        public void UpdateState(bool bStartHeartbeat)
        {
            // Asking for the state already in force is a no-op.
            if (_timerHeartBeat.Enabled == bStartHeartbeat)
            {
                return;
            }

            // Starting needs valid props, while stopping is always allowed.
            if (bStartHeartbeat && !_sessionReportProp.IsValidate())
            {
                return;
            }

            _timerHeartBeat.Enabled = bStartHeartbeat;
        }
    }
}
