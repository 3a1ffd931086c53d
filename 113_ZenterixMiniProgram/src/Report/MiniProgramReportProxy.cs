/*
 * Static helpers that build a ReportProp from an extension and send it with an event id as a
 * single string, with the properties serialised to JSON after "&prop=". ReportShowList sends one
 * page-show report per extension, and ReportLaunchMiniProgram sends one startup report.
 */
using System.Collections.Generic;

namespace Zenterix.MiniProgram.Report
{
    class MiniProgramReportProxy
    {
        public static void Report(string reportEventId, ZENTERIX.ExtMain extMain)
        {
            Report(reportEventId, ReportProp.From(extMain));
        }

        public static void Report(string reportEventId, ReportProp reportProp)
        {
            // 上报数据
            BelvaTra.Report.ReportProxy.WelritoEvent($@"{reportEventId}&prop={reportProp}");
        }

        public static void ReportShowList(IList<ZENTERIX.ExtMain> list)
        {
            // A null or empty list sends nothing.
            if (list == null || list.Count == 0)
            {
                return;
            }

            // 曝光上报
            var reportEventId = @"sys/pageshow/ext_list";
            foreach (var extMain in list)
            {
                Report(reportEventId, extMain);
            }
        }

        public static void ReportLaunchMiniProgram(ZENTERIX.ExtMain extMain)
        {
            // 启动上报
            Report(@"sys/startup/ext/interactive", extMain);
        }
    }
}
