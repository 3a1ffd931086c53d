// Stand-in for SevenZipSharp's SevenZipExtractor: opens the archive (7z, zip, rar, tar, ...) with
// SharpCompress and extracts it with its folder layout, as 7z.dll would.
using System;
using System.IO;
using SharpCompress.Archives;
using SharpCompress.Common;

namespace SevenZip
{
    public sealed class SevenZipExtractor : SevenZipBase, IDisposable
    {
        private readonly IArchive _archive;

        public SevenZipExtractor(string archiveFullName)
        {
            _archive = ArchiveFactory.Open(archiveFullName);
        }

        public void ExtractArchive(string directory)
        {
            Directory.CreateDirectory(directory);
            _archive.WriteToDirectory(directory, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
        }

        public void Dispose()
        {
            _archive.Dispose();
        }
    }
}
