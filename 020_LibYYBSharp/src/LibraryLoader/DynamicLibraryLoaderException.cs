/*
 * Exception type whose two constructors pass a message, and optionally an inner exception,
 * straight to Exception.
 */
namespace LibYYBSharp.LibraryLoader;

public class DynamicLibraryLoaderException : Exception
{
    public DynamicLibraryLoaderException(string message) : base(message)
    {
    }

    public DynamicLibraryLoaderException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
