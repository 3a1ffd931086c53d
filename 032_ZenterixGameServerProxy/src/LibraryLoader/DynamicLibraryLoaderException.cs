/*
 * Exception the library loaders throw when a native symbol lookup or library release fails,
 * optionally wrapping an inner exception.
 */
using System;

namespace Zenterix.GameServerProxy.LibraryLoader
{
    internal class DynamicLibraryLoaderException : Exception
    {
        public DynamicLibraryLoaderException(string message) : base(message)
        {
        }

        public DynamicLibraryLoaderException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
