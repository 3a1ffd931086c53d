/*
 * Empty Jce reply for a cancel call; it writes and reads no fields.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class CancelDownloadRsp : JceStruct
    {
        public override void WriteTo(JceOutputStream output)
        {
        }

        public override void ReadFrom(JceInputStream input)
        {
        }
    }
}
