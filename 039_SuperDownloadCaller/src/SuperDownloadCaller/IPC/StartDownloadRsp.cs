/*
 * Jce reply to a download start request, returning one integer task ID under tag 0, required on
 * read.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    class StartDownloadRsp : JceStruct
    {
        public int TaskId { set; get; }

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(TaskId, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            TaskId = input.Read(TaskId, 0, true);
        }
    }
}
