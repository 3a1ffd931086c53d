/*
 * Defines the Jce request that deletes a download record by URL, and its empty reply. The URL goes
 * at tag 0 and is read back as required.
 */
using JceSharp;

namespace SuperDownload.IPC
{
    class DeleteDownloadRecordReq : JceStruct
    {
        /// <summary>
        /// Starts as an empty string, so WriteTo has a value to write when none is set.
        /// </summary>
        public string Url { get; set; } = "";

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(Url, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            Url = input.Read(Url, 0, true);
        }
    }

    class DeleteDownloadRecordRsp : JceStruct
    {
        public override void WriteTo(JceOutputStream output)
        {
        }

        public override void ReadFrom(JceInputStream input)
        {
        }
    }
}
