/*
 * Jce message that asks for a download: tags 0 to 4 hold URL, save path, run-time limit, limit
 * rule ID and info tag, written and read in that tag order.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    class StartDownloadReq : JceStruct
    {
        public string Url { set; get; }

        public string SavePath { set; get; }

        /// <summary>
        /// The default of 1800 seconds equals 30 minutes.
        /// </summary>
        public long MaxRunSeconds { set; get; } = 1800;

        /// <summary>
        /// 限速规则ID
        /// </summary>
        public int LimitRuleId { set; get; } = -1;

        /// <summary>
        /// 附加信息
        /// </summary>
        public string InfoTag { set; get; }

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(Url, 0);
            output.Write(SavePath, 1);
            output.Write(MaxRunSeconds, 2);
            output.Write(LimitRuleId, 3);
            output.Write(InfoTag, 4);
        }

        public override void ReadFrom(JceInputStream input)
        {
            Url = input.Read(Url, 0, true);
            SavePath = input.Read(Url, 1, true);
            MaxRunSeconds = input.Read(MaxRunSeconds, 2, true);
            // Tags 3 and 4 are optional on read, so a payload without them leaves the current
            // values, by default -1 and null.
            LimitRuleId = input.Read(LimitRuleId, 3, false);
            InfoTag = input.Read(InfoTag, 4, false);
        }
    }
}
