/*
 * Carries the ID of the task to cancel as Jce field tag 0, which must be present when the struct
 * is read.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class CancelDownloadReq : JceStruct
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
