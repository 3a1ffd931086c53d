/*
 * Jce reply describing one download task, written under tags 0 to 6 in this order: type code,
 * total and completed sizes, save path, speed, limit rule ID and an info tag. Tags 0 through 4 are
 * required when reading. The rule ID and info tag are optional; when either is absent, Read hands
 * back the value passed in, so it keeps its current value, which is 0 or null for a fresh
 * instance.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class GetDownloadInfoRsp : JceStruct
    {
        public int DownloadType { get; set; }
        public long TotalSize { get; set; }
        public long CompleteSize { get; set; }
        public string SavePath { get; set; } = "";
        public long Speed { get; set; }
        public int LimitRuleId { get; set; }
        public string InfoTag { get; set; } = null!;

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(DownloadType, 0);
            output.Write(TotalSize, 1);
            output.Write(CompleteSize, 2);
            output.Write(SavePath, 3);
            output.Write(Speed, 4);
            output.Write(LimitRuleId, 5);
            output.Write(InfoTag, 6);
        }

        public override void ReadFrom(JceInputStream input)
        {
            DownloadType = input.Read(DownloadType, 0, true);
            TotalSize = input.Read(TotalSize, 1, true);
            CompleteSize = input.Read(CompleteSize, 2, true);
            SavePath = input.Read(SavePath, 3, true);
            Speed = input.Read(Speed, 4, true);
            LimitRuleId = input.Read(LimitRuleId, 5, false);
            InfoTag = input.Read(InfoTag, 6, false);
        }
    }
}
