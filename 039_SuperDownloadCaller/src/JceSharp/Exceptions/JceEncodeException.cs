using System;

namespace JceSharp.Exceptions
{
    /// <summary>
    /// Thrown by the writer when a field tag is above 255 or a value has a type it cannot write.
    /// </summary>
    public class JceEncodeException : Exception
    {
        public JceEncodeException(string message) : base(message)
        {
        }
    }
}
