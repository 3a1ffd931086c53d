using System;

namespace JceSharp
{
    /// <summary>
    /// Plain bytes are a struct's fields as WriteTo writes them, with no struct head around them,
    /// which is what the pipe peers and the start arguments exchange.
    /// </summary>
    public static class WupHelper
    {
        public static byte[] RespToBytes(this JceStruct jce)
        {
            using var output = new JceOutputStream();
            jce.WriteTo(output);
            return output.ToByteArray();
        }

        /// <summary>
        /// A byte[] converts to a segment, so both are read in place without a copy.
        /// </summary>
        public static T ByteToResp<T>(ArraySegment<byte> data) where T : JceStruct, new()
        {
            var t = new T();
            t.ReadFrom(new JceInputStream(data));
            return t;
        }
    }
}
