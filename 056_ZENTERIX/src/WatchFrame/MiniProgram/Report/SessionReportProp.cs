/*
 * Adds a `sessionid` taken from the current tick count when the object is made, fixed for the
 * object's lifetime.
 */
using System;

namespace Zenterix.WatchFrame.MiniProgram.Report
{
    class SessionReportProp : ReportProp
    {
        public string sessionid { get; set; }

        public SessionReportProp()
        {
            sessionid = GenerateSessionId();
        }
        
        private static string GenerateSessionId()
        {
            return $"{DateTime.Now.Ticks}";
        }
    }
}
