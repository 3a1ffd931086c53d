using System;
using System.Collections.Generic;

namespace Zenterix.MsgBus.NetProxy
{
    public class ReqDynamicConfig
    {
        public Dictionary<string, string> condition { get; set; }
        public Action<Dictionary<string, string>> callBack { get; set; }
    }
}
