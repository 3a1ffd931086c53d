using System;

namespace JceSharp.Exceptions
{
    /// <summary>
    /// Thrown by UniPacket.Get when a name has no stored entries to decode, and by JceInputStream
    /// when a required tag is missing, a field has the wrong type or the data ends early.
    /// </summary>
    public class JceDecodeException : Exception
    {
        public JceDecodeException(string message) : base(message)
        {
        }
    }
}
