using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// The ad award parameters the advertise plug-in (008) sends with a task request, after tags 0 to 4 of 026's file.
    /// </summary>
    public sealed partial class GetADTaskReq
    {
        public Dictionary<string, string> mpAdAwardParam { get; set; } = null;
    }
}
