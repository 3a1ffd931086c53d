/*
 * A response envelope matched to its request by RequestId, carrying a command type, a byte payload
 * and an error text at Jce tags 0 to 3.
 */
using System;
using Wup.Jce;

namespace SharedGameProtocal
{
    public class GameServerResponseCommand : JceStruct
    {
        public int RequestId { get; set; }
        public ResponseCommandType CommandType { get; set; }
        public byte[] Data { get; set; } = Array.Empty<byte>();
        public string ErrorMessage { get; set; } = "";

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(RequestId, 0);
            _os.Write((int)CommandType, 1);
            _os.Write(Data, 2);
            _os.Write(ErrorMessage, 3, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            RequestId = _is.Read(RequestId, 0, false);
            // The enum travels as an int. The cast back accepts any number, including one with no
            // ResponseCommandType member, and does not throw.
            CommandType = (ResponseCommandType)_is.Read((int)CommandType, 1, false);
            Data = _is.Read(Data, 2, false);
            ErrorMessage = _is.Read(ErrorMessage, 3, false);
        }
    }
}
