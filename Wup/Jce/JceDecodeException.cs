using System;

namespace Wup.Jce
{
    /// <summary>
    /// Thrown by JceInputStream when a required tag is missing, a field has a type the target
    /// cannot take, or the data ends early. Callers catch it as Exception.
    /// </summary>
    public class JceDecodeException : Exception
    {
        public JceDecodeException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Thrown by JceOutputStream for a tag above 255 or a value of a type it cannot write.
    /// </summary>
    public class JceEncodeException : Exception
    {
        public JceEncodeException(string message) : base(message)
        {
        }
    }
}
