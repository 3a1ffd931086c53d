/*
 * Defines an empty Jce request and a reply that carries a string-to-int map at tag 0. The map is
 * required when the reply is read.
 */
using JceSharp;
using System.Collections.Generic;

namespace SuperDownload.IPC
{
    class GetDownloadingInfosReq : JceStruct
    {
        public override void WriteTo(JceOutputStream output)
        {
        }

        public override void ReadFrom(JceInputStream input)
        {
        }
    }

    class GetDownloadingInfosRsp : JceStruct
    {
        /// <summary>
        /// Starts as an empty map, so WriteTo has a map to write even when nothing was added.
        /// </summary>
        public Dictionary<string, int> DownloadingInfos { get; set; } = new Dictionary<string, int>();

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(DownloadingInfos, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            // The generic Read overload decodes the map with string keys and int values.
            DownloadingInfos = input.Read<string, int>(DownloadingInfos, 0, true);
        }
    }
}
