/*
 * Defines the cancel request and its empty reply as Jce structs. The request carries one task id,
 * written at tag 0 and read back as required.
 */
using JceSharp;

namespace SuperDownload.IPC
{
    class CancelDownloadReq : JceStruct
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

    class CancelDownloadRsp : JceStruct
    {
        public override void WriteTo(JceOutputStream output)
        {
        }

        public override void ReadFrom(JceInputStream input)
        {
        }

    }
}
