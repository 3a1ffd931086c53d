using System;

namespace Zenterix.MsgBus.Model.MiniProgram
{
    /// <summary>
    /// The room's viewer and fan-club counts, as text, which the mini program host puts in its reports
    /// (113 ReportProp); unset, the reports carry none.
    /// </summary>
    public partial class MiniProgramInfo
    {
        public Func<string> funcGetAttendeeCount { get; set; }
        public Func<string> funcGetSubscribeCount { get; set; }
    }
}
