/*
 * Contract for per-OS loaders: load a dynamic library from a path, then look up exported symbol
 * addresses by name, with disposal included through IDisposable.
 */
namespace LibELRILIASharp.LibraryLoaders;

public interface ILibraryLoader : IDisposable
{
   bool LoadDynamicLibrary(string path);

   IntPtr GetProcAddress(string name);
}
