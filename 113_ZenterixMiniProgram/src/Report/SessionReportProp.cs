/*
 * Adds a session id to the report fields. The id is taken once from the current local time in
 * ticks, so every report from one instance carries the same id.
 */
using System;

namespace Zenterix.MiniProgram.Report
{
    class SessionReportProp : ReportProp
    {
        public string sessionid { get; set; }   // 会话Id

        public SessionReportProp()
            : base()
        {
            sessionid = GenerateSessionId();
        }

        private static string GenerateSessionId()
        {
            return $@"{DateTime.Now.Ticks}";
        }
    }
}
