/*
 * Packs a call as a request id, a function name and an opaque byte payload, serialized under tags
 * 0, 1 and 2 as a Jce struct.
 */
using System;
using Wup.Jce;
namespace VelreNex.ZenterixGameServer
{
    public class GameServerRequestCommand : JceStruct
    {
        public int RequestId { get; set; }
        public string FuncName { get; set; } = "";
        /// <summary>
        /// Starts as an empty array rather than null, so a command built without a payload still
        /// holds an array when written.
        /// </summary>
        public byte[] Data { get; set; } = Array.Empty<byte>();
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.RequestId, 0);
            _os.Write(this.FuncName, 1, false);
            _os.Write(Data, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            RequestId = _is.Read(RequestId, 0, true);
            this.FuncName = _is.Read(this.FuncName, 1, true);
            // Only the payload is optional on read; an absent tag 2 keeps the current array, empty
            // on a new instance.
            Data = _is.Read(Data, 2, false);
        }
    }

}
