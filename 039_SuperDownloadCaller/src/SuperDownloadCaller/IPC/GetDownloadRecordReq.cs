/*
 * Jce request carrying the URL to look up at required tag 0; the URL is null until it is assigned.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class GetDownloadRecordReq : JceStruct
    {
        public string Url { get; set; } = null!;

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(Url, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            Url = input.Read(Url, 0, true);
        }
    }
}
