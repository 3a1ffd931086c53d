using BelvaTra.Log;
using System;
using System.Collections.Generic;

namespace BelvaTra.Report
{
    /// <summary>
    /// Reports a module's exception: a log line, an "exception/report" event, and with uploadLog
    /// today's log file under the event's feedback id.
    /// </summary>
    public static class ExceptionReport
    {
        public static void Report(string module, int exceptionType, string exceptionDesc, string userdata, bool uploadLog)
        {
            LogUtils.Error(module, $"exception type:{exceptionType}, desc:{exceptionDesc}, userdata:{userdata}");
            var feedbackId = uploadLog ? Guid.NewGuid().ToString("N") : "";
            var lst = new List<Tuple<string, string>>();
            lst.Add(new Tuple<string, string>("module", module));
            lst.Add(new Tuple<string, string>("exception_type", exceptionType.ToString()));
            lst.Add(new Tuple<string, string>("exception_desc", exceptionDesc));
            lst.Add(new Tuple<string, string>("userdata", userdata));
            lst.Add(new Tuple<string, string>("feedback_id", feedbackId));
            WelriTo.ReportEventWithPropParam("exception/report", "异常上报", lst);
            if (uploadLog)
            {
                LogUtils.UploadLogFile(feedbackId);
            }
        }
    }
}
