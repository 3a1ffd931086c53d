/*
 * Handshake request serialized as a Jce struct, carrying one byte array under tag 0.
 */
using JceSharp;
using System;

namespace SuperDownloadCaller.IPC
{
    class SayHelloReq : JceStruct
    {
        public override void WriteTo(JceOutputStream output)
        {
            output.Write(RandomKey, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            RandomKey = input.Read(RandomKey, 0, true);
        }

        /// <summary>
        /// Starts as an empty array, not null, so writing an unset request still has a value to
        /// serialize.
        /// </summary>
        public byte[] RandomKey { set; get; } = Array.Empty<byte>();
    }
}
