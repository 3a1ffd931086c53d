/*
 * Handshake reply serialized as a Jce struct, carrying one byte array under tag 0.
 */
using JceSharp;
using System;

namespace SuperDownloadCaller.IPC
{
    class SayHelloRsp : JceStruct
    {
        public override void WriteTo(JceOutputStream output)
        {
            output.Write(ReverseKey, 0);
        }

        public override void ReadFrom(JceInputStream input)
        {
            // Tag 0 is marked required on read; the current value is passed as the read's default.
            ReverseKey = input.Read(ReverseKey, 0, true);
        }

        public byte[] ReverseKey { set; get; } = Array.Empty<byte>();
    }
}
