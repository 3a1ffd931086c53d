/*
 * Defines the Jce request for one task's state and the reply that carries it. The request sends a
 * task id at tag 0. The reply writes its seven values in tag order 0 to 6, and ReadFrom reads them
 * back at the same tags. Tags 0 to 4 are required when read; the limit rule id and info tag are
 * not.
 */
using JceSharp;

namespace SuperDownload.IPC
{
    class GetDownloadInfoReq : JceStruct
    {
        public int TaskId { get; set; }

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(TaskId, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            TaskId = input.Read(TaskId, 0, true);
        }
    }

    class GetDownloadInfoRsp : JceStruct
    {
        public int DownloadType { get; set; }

        public long TotalSize { get; set; }

        public long CompleteSize { get; set; }

        public string SavePath { get; set; } = "";

        public long Speed { get; set; }

        public int LimitRuleId { get; set; }

        public string? InfoTag { get; set; }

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
            // Tags 5 and 6 are read as not required, so a reply without them still decodes.
            LimitRuleId = input.Read(LimitRuleId, 5, false);
            InfoTag = input.Read(InfoTag, 6, false);
        }
    }
}
