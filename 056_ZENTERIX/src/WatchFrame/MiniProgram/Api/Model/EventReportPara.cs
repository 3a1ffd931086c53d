/*
 * Report parameters; the three strings default to empty, and extraInfo holds any object and is
 * null by default.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    public class EventReportPara
    {
        public string prod { get; set; } = "";

        public string eid { get; set; } = "";

        public string label { get; set; } = "";

        public object extraInfo { get; set; }

    }
}
