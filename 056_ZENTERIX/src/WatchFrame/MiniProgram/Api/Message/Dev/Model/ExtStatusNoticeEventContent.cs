/*
 * JSON model of a component status notice; GetVersionTypes parses componentTypeTags, a
 * comma-separated list, into integers the same way ExtCloseEventContent does.
 */
using System;
using System.Collections.Generic;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;

namespace Zenterix.WatchFrame.MiniProgram.Api.Message.Dev.Model
{
    internal class ExtStatusNoticeEventContent
    {
        public string extUuid { get; set; }

        public int triggerTime { get; set; }

        public string componentTypeTags { get; set; }

        public int isCountDown { get; set; }

        public int countDown { get; set; }

        public int isCornerMark { get; set; }

        public string cornerMarkUrl { get; set; }

        public int serverCurrentTime { get; set; }

        public int showFlag { get; set; }

        public IList<int> GetVersionTypes()
        {
            try
            {
                if (!string.IsNullOrEmpty(componentTypeTags))
                {
                    var retVal = new List<int>();
                    // int.TryParse accepts surrounding spaces, so "1, 2" gives {1,2}. Unparsable
                    // pieces such as "a" are skipped, and a list with no valid piece comes back
                    // empty.
                    foreach (var item in componentTypeTags.Split(','))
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
                Impl.PostMessage(new TafLog($"Get Version Types Failed! versionTypes=>{componentTypeTags}, exception=>{exp}", true));
            }
            // A null or empty componentTypeTags, or a logged exception, gives the single value 3.
            return new List<int> { 3 };
        }
    }
}
