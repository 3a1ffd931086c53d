/*
 * Jce reply with one required bool at tag 0 that says whether the server holds a record for the
 * URL.
 */
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class GetDownloadRecordRsp : JceStruct
    {
        public bool HaveRecord { get; set; }

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(HaveRecord, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            HaveRecord = input.Read(HaveRecord, 0, true);
        }
    }
}
