/*
 * Turns a report id and a set of props into an event key of the form id + "&prop=" + props JSON,
 * and posts it on the message bus as a `ReportEvent`. Helpers cover one report per listed
 * extension and a startup report for a launched one.
 */
using System.Collections.Generic;
using Zenterix.MessageBus;
using CmdReport = Zenterix.MessageBus.CmdReport;

namespace Zenterix.WatchFrame.MiniProgram.Report
{
    class MiniProgramReportProxy
    {
        public static void Report(string reportEventId, ZENTERIX.ExtMain extMain)
        {
            Report(reportEventId, ReportProp.From(extMain));
        }

        public static void Report(string reportEventId, ReportProp reportProp)
        {
            // `ReportProp.From` returns null when props cannot load. Interpolating null gives an
            // empty string, so the key then ends in "&prop=".
            var sEventKey = $"{reportEventId}&prop={reportProp}";

            CommImpl.Impl.PostMessage(new CmdReport.ReportEvent
            {
                sEventKey = sEventKey
            });
        }

        public static void ReportShowList(IList<ZENTERIX.ExtMain> list)
        {
            // Null or empty lists send nothing.
            if (list == null || list.Count == 0)
            {
                return;
            }

            var reportEventId = "sys/pageshow/ext_list";

            // One event per extension, all under the same page-show id.
            foreach (var extMain in list)
            {
                Report(reportEventId, extMain);
            }
        }

        public static void ReportLaunchMiniProgram(ZENTERIX.ExtMain extMain)
        {
            Report("sys/startup/ext/interactive", extMain);
        }
    }
}
