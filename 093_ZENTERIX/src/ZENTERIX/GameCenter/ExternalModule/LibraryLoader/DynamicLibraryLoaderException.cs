/*
 * Exception that Win32Loader throws when a native call fails; it can wrap an inner exception.
 */
using System;

namespace Zenterix.GameCenter.ExternalModule.LibraryLoader
{
    public class DynamicLibraryLoaderException : System.Exception
    {
        public DynamicLibraryLoaderException(string message) : base(message)
        {
        }

        public DynamicLibraryLoaderException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
