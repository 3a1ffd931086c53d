/*
 * Jce request carrying the ID of the task whose progress is asked for at tag 0, which is required
 * when read.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class GetDownloadInfoReq : JceStruct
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
}
