using System;

namespace JceSharp.Exceptions
{
    /// <summary>
    /// Thrown by the writer when a field tag is above 255.
    /// </summary>
    public class JceEncodeException : Exception
    {
        public JceEncodeException(string message) : base(message)
        {
        }
    }
}
