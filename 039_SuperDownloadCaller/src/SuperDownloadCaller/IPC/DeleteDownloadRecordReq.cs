/*
 * Jce request that names, by URL at required tag 0, the download record to delete; the URL
 * defaults to empty.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class DeleteDownloadRecordReq : JceStruct
    {
        public override void WriteTo(JceOutputStream output)
        {
            output.Write(Url, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            Url = input.Read(Url, 0, true);
        }

        public string Url { get; set; } = "";
    }
}
