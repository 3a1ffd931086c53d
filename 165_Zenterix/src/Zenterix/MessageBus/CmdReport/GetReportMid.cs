/*
 * Message holding only a callback that accepts a string result.
 */
using System;

namespace Zenterix.MessageBus.CmdReport
{
    public class GetReportMid
    {
        public Action<string> act { get; set;}
    }
}
