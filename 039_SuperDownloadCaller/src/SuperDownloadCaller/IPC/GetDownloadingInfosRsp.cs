/*
 * Jce reply carrying a string-to-int dictionary at required tag 0; it starts empty, and the
 * instance passed to Read gives the expected key and value types.
 */
using System.Collections.Generic;
using JceSharp;

namespace SuperDownloadCaller.IPC
{
    internal class GetDownloadingInfosRsp : JceStruct
    {
        public Dictionary<string, int> DownloadingInfos { get; set; } = new();

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(DownloadingInfos, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            DownloadingInfos = input.Read(DownloadingInfos, 0, true);
        }
    }
}
