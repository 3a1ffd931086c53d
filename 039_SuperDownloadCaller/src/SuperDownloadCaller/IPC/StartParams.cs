/*
 * Startup settings serialized as a Jce struct: log path, mutex and pipe names, dev flag, user ID,
 * token and its type, and device descriptors. String properties start as empty strings or fixed
 * names rather than null.
 */
using JceSharp;
using System;

namespace SuperDownloadCaller.IPC
{
    class StartParams : JceStruct
    {
        public string LogPath { set; get; } = "";

        /// <summary>
        /// ReadFrom keeps this default name when tag 2 is absent from the stream.
        /// </summary>
        public string MutexName { set; get; } = "SuperDownload-26f17a16-fb3d-48ca-8b2a-e023014dd915";

        /// <summary>
        /// ReadFrom keeps this default name when tag 3 is absent from the stream.
        /// </summary>
        public string PipeName { set; get; } = "SuperDownload-Pipe-487e6a36-075e-40ae-9df8-357fbad8334f";

        public bool IsDev { set; get; }

        public long Uid { set; get; }

        public string Guid { set; get; } = "";

        public string Token { set; get; } = "";

        public int TokenType { set; get; }

        public string ZenterixUa { set; get; } = "";

        public string DeviceInfo { set; get; } = "";

        public string QiMeiId { set; get; } = "";

        /// <summary>
        /// Tag numbers follow this write order, not the order the properties are declared in: IsDev
        /// is tag 0 and LogPath is tag 1.
        /// </summary>
        public override void WriteTo(JceOutputStream output)
        {
            output.Write(IsDev, 0);
            output.Write(LogPath, 1);
            output.Write(MutexName, 2);
            output.Write(PipeName, 3);
            output.Write(Uid, 4);
            output.Write(Guid, 5);
            output.Write(Token, 6);
            output.Write(TokenType, 7);
            output.Write(ZenterixUa, 8);
            output.Write(DeviceInfo, 9);
            output.Write(QiMeiId, 10);
        }

        public override void ReadFrom(JceInputStream input)
        {
            IsDev = input.Read(IsDev, 0, true);
            LogPath = input.Read(LogPath, 1, true);
            // Only tags 2 and 3 are read as optional; all nine other tags are marked required.
            MutexName = input.Read(MutexName, 2, false);
            PipeName = input.Read(PipeName, 3, false);
            Uid = input.Read(Uid, 4, true);
            Guid = input.Read(Guid, 5, true);
            Token = input.Read(Token, 6, true);
            TokenType = input.Read(TokenType, 7, true);
            ZenterixUa = input.Read(ZenterixUa, 8, true);
            DeviceInfo = input.Read(DeviceInfo, 9, true);
            QiMeiId = input.Read(QiMeiId, 10, true);
        }
    }
}
