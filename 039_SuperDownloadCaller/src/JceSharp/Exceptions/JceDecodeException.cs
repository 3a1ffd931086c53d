using System;

namespace JceSharp.Exceptions
{
    /// <summary>
    /// Thrown by UniPacket.Get when a name has no stored entries to decode.
    /// </summary>
    public class JceDecodeException : Exception
    {
        public JceDecodeException(string message) : base(message)
        {
        }
    }
}
