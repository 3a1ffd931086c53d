// Stand-in for SevenZipSharp's SevenZipBase, the wrapper of the native 7z.dll, which no package
// serves. The extraction is done by the managed SharpCompress, so the library path is only kept.
namespace SevenZip
{
    public abstract class SevenZipBase
    {
        public static string LibraryPath { get; private set; }

        public static void SetLibraryPath(string libraryPath)
        {
            LibraryPath = libraryPath;
        }
    }
}
