/*
 * A config query by condition map, with two callbacks, for config and for experiments, each taking
 * a string map.
 */
using System;
using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdNet
{
    public class ReqDynamicConfig
    {
        public Dictionary<string,string> condition { get; set; }
        public Action<Dictionary<string, string>> callBack { get; set; }
        public Action<Dictionary<string, string>> experimentCallBack { get; set; }
    }
}
