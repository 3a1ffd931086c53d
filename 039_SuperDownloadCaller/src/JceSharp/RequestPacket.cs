/*
 * Envelope carried by UniPacket: a version, routing names, an id, a timeout, two string maps and a
 * byte payload, each under a fixed tag from 1 to 10. WriteTo and ReadFrom use the same tags in the
 * same order, so both sides must agree on them.
 */
using System;
using System.Collections.Generic;

namespace JceSharp
{
    internal class RequestPacket : JceStruct
    {
        /// <summary>
        /// Defaults to 2, the Wup code, which UniPacket uses as its packet version.
        /// </summary>
        public short Version { get; set; } = 2;

        public sbyte PackageType { get; set; }

        public int MessageType { get; set; }

        public int RequestId { get; set; }

        public string ServantName { get; set; } = string.Empty;

        public string FuncName { get; set; } = string.Empty;

        /// <summary>
        /// Holds the serialized name-to-data map that UniPacket.Encode builds before writing this
        /// packet.
        /// </summary>
        public byte[] Buffer { get; set; } = Array.Empty<byte>();

        public int TimeOut { get; set; }

        public Dictionary<string, string> Context { get; set; } = new Dictionary<string, string>();

        public Dictionary<string, string> Status { get; set; } = new Dictionary<string, string>();

        public override void WriteTo(JceOutputStream output)
        {
            output.Write(Version, 1);
            output.Write(PackageType, 2);
            output.Write(MessageType, 3);
            output.Write(RequestId, 4);
            output.Write(ServantName, 5);
            output.Write(FuncName, 6);
            output.Write(Buffer, 7);
            output.Write(TimeOut, 8);
            output.Write(Context, 9);
            output.Write(Status, 10);
        }

        /// <summary>
        /// Each field is read with the required flag set, and its current value is passed alongside
        /// the tag.
        /// </summary>
        public override void ReadFrom(JceInputStream input)
        {
            Version = input.Read(Version, 1, true);
            PackageType = input.Read(PackageType, 2, true);
            MessageType = input.Read(MessageType, 3, true);
            RequestId = input.Read(RequestId, 4, true);
            ServantName = input.Read(ServantName, 5, true);
            FuncName = input.Read(FuncName, 6, true);
            Buffer = input.Read(Buffer, 7, true);
            TimeOut = input.Read(TimeOut, 8, true);
            Context = input.Read(Context, 9, true);
            Status = input.Read(Status, 10, true);
        }
    }
}
