/*
 * Serializes a request id, a ResponseCommandType value, a byte payload and an error message under
 * tags 0 to 3 as a Jce struct.
 */
using System;
using Wup.Jce;
namespace VelreNex.ZenterixGameServer
{
    public class GameServerResponseCommand : JceStruct
    {
        public int RequestId { get; set; }

        public ResponseCommandType CommandType { get; set; }

        public byte[] Data { get; set; } = Array.Empty<byte>();

        public string ErrorMessage { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.RequestId, 0);
            // The enum goes on the wire as its Int32 value, so renumbering ResponseCommandType
            // members changes what peers decode.
            _os.Write((Int32)this.CommandType, 1);
            _os.Write(this.Data, 2);
            _os.Write(this.ErrorMessage, 3, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Every tag is optional on read, so a missing field keeps the current property value,
            // such as 0 for RequestId or an empty Data array on a new instance.
            this.RequestId = _is.Read(this.RequestId, 0, false);
            this.CommandType = (ResponseCommandType)_is.Read((Int32)this.CommandType, 1, false);
            this.Data = _is.Read(this.Data, 2, false);
            this.ErrorMessage = _is.Read(this.ErrorMessage, 3, false);
        }
    }
}
