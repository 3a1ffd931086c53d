/*
 * Defines the Jce request that asks whether a record exists for a URL, and the reply that answers
 * with one flag. Each value sits at tag 0 and is required when read.
 */
using JceSharp;

namespace SuperDownload.IPC
{
    class GetDownloadRecordReq : JceStruct
    {
        /// <summary>
        /// Nullable and unset by default, unlike the URL in DeleteDownloadRecordReq, which starts
        /// as an empty string.
        /// </summary>
        public string? Url { get; set; }

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(Url, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            Url = input.Read(Url, 0, true);
        }
    }

    class GetDownloadRecordRsp : JceStruct
    {
        public bool HaveRecord { get; set; }

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(HaveRecord, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            HaveRecord = input.Read(HaveRecord, 0, true);
        }
    }
}
