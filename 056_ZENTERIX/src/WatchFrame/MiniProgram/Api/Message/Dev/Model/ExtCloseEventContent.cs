/*
 * JSON model of an ext_close event's content; GetVersionTypes turns the comma-separated
 * extVersionType into integers for ExtCloseMessageHandler.
 */
using System;
using System.Collections.Generic;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Dev.Model
{
    internal class ExtCloseEventContent
    {
        public int closeType { get; set; }

        public int closeObj { get; set; }

        public string extVersionType { get; set; }

        public int startTime { get; set; }

        public int endTime { get; set; }

        public string msg { get; set; }

        public int uid { get; set; }

        public IList<int> GetVersionTypes()
        {
            try
            {
                if (!string.IsNullOrEmpty(extVersionType))
                {
                    var retVal = new List<int>();
                    // Pieces that fail int.TryParse are dropped without error: "1,x,3" gives
                    // {1,3}, and "x" alone gives an empty list rather than the default.
                    foreach (var item in extVersionType.Split(','))
                    {
                        if (int.TryParse(item, out int value))
                        {
                            retVal.Add(value);
                        }
                    }
                    return retVal;
                }
            }
            catch (Exception exp)
            {
                Impl.PostMessage(new TafLog($"Get Version Types Failed! versionTypes=>{extVersionType}, exception=>{exp}", true));
            }
            // Reached when extVersionType is null or empty, or after a logged exception.
            return new List<int> {3};
        }
    }
}
