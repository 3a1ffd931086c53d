// Stand-in for SevenZipSharp's ArchiveFileInfo: an entry of SevenZipExtractor.ArchiveFileData (the callers read its path).
namespace SevenZip
{
    public struct ArchiveFileInfo
    {
        public string FileName { get; set; }
    }
}
