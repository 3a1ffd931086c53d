using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdNet
{
    // The audience and presenter experiments merged (187 posts it when they change, and its ReportImpl hears it).
    public class ExperimentChangedNotice
    {
        public Dictionary<string, string> info { get; set; }
    }
}
