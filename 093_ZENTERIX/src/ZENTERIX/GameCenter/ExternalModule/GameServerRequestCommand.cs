using System;
using Wup.Jce;

namespace Zenterix.GameCenter.ExternalModule
{
    /// <summary>
    /// Envelope of a request to the game server: its id, the function name and the packed request.
    /// Tags as the game server proxy's RequestCommand (032), which talks to the same server.
    /// </summary>
    public class GameServerRequestCommand : JceStruct
    {
        public int RequestId { get; set; }

        public string FuncName { get; set; } = "";

        public byte[] Data { get; set; } = Array.Empty<byte>();

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(RequestId, 0);
            output.Write(FuncName, 1, true);
            output.Write(Data, 2);
        }

        public override void ReadFrom(JceInputStream input)
        {
            RequestId = input.Read(RequestId, 0, true);
            FuncName = input.Read(FuncName, 1, true);
            Data = input.Read(Data, 2, false);
        }
    }
}
