/*
 * Exception thrown for packet versions or types the packet code rejects.
 */
using System;

namespace JceSharp.Exceptions
{
    public class UnSupportException : Exception
    {
        public UnSupportException(string message) : base(message)
        {
        }
    }
}
