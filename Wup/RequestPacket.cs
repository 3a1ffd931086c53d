using System;
using System.Collections.Generic;
using Wup.Jce;

namespace Wup
{
    /// <summary>
    /// Envelope that UniPacket writes and reads, in the same layout as JceSharp's RequestPacket:
    /// tags 1 to 10, empty strings and maps still written.
    /// </summary>
    internal class RequestPacket : JceStruct
    {
        public short Version = 2;
        public sbyte PackageType;
        public int MessageType;
        public int RequestId;
        public string ServantName = string.Empty;
        public string FuncName = string.Empty;
        public byte[] Buffer = Array.Empty<byte>();
        public int TimeOut;
        public Dictionary<string, string> Context = new Dictionary<string, string>();
        public Dictionary<string, string> Status = new Dictionary<string, string>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(Version, 1);
            _os.Write(PackageType, 2);
            _os.Write(MessageType, 3);
            _os.Write(RequestId, 4);
            _os.Write(ServantName, 5);
            _os.Write(FuncName, 6);
            _os.Write(Buffer, 7);
            _os.Write(TimeOut, 8);
            _os.Write(Context, 9);
            _os.Write(Status, 10);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            Version = _is.Read(Version, 1, true);
            PackageType = _is.Read(PackageType, 2, true);
            MessageType = _is.Read(MessageType, 3, true);
            RequestId = _is.Read(RequestId, 4, true);
            ServantName = _is.Read(ServantName, 5, true);
            FuncName = _is.Read(FuncName, 6, true);
            Buffer = _is.Read(Buffer, 7, true);
            TimeOut = _is.Read(TimeOut, 8, true);
            Context = _is.Read(Context, 9, true);
            Status = _is.Read(Status, 10, true);
        }
    }
}
