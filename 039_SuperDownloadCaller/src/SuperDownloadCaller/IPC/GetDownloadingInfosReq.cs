/*
 * Empty Jce request for the downloading-infos call; it writes and reads no fields.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class GetDownloadingInfosReq : JceStruct
    {
        public override void WriteTo(JceOutputStream output)
        {
        }

        public override void ReadFrom(JceInputStream input)
        {
        }
    }
}
