/*
 * Empty Jce reply for deleting a download record; no fields are written or read.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class DeleteDownloadRecordRsp : JceStruct
    {
        public override void WriteTo(JceOutputStream output)
        {
        }

        public override void ReadFrom(JceInputStream input)
        {
        }
    }
}
