using System;

namespace Zenterix.MessageBus.CmdWin
{
    /// <summary>
    /// A question that may be answered for good: act gets bit 1 set when confirmed, bit 2 when "don't ask
    /// again" is ticked (the express lottery, 180, asks it before a paid send).
    /// </summary>
    public class MessageBoxOnceExReq
    {
        public string MsgText { get; set; } = "";
        public Action<int> act { get; set; }
    }
}
