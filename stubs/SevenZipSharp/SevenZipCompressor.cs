// Stand-in for SevenZipSharp's SevenZipCompressor, the packer of the native 7z.dll, which no package
// serves. SharpCompress cannot write 7z, so the folder is packed as a zip with LZMA-compressed entries;
// ArchiveFormat and ZipEncryptionMethod are only kept (no password is ever set, so 7z.dll would not
// encrypt either).
using System.IO;
using SharpCompress.Archives;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;
using SharpCompress.Writers;

namespace SevenZip
{
    public enum OutArchiveFormat
    {
        SevenZip
    }

    public enum CompressionMethod
    {
        Lzma
    }

    public enum CompressionMode
    {
        Create
    }

    public enum ZipEncryptionMethod
    {
        Aes256
    }

    public sealed class SevenZipCompressor : SevenZipBase
    {
        public OutArchiveFormat ArchiveFormat { get; set; }

        public CompressionMethod CompressionMethod { get; set; }

        public CompressionMode CompressionMode { get; set; }

        public ZipEncryptionMethod ZipEncryptionMethod { get; set; }

        // Packs the files of directory and its subfolders, with paths relative to it, into a new archiveName.
        public void CompressDirectory(string directory, string archiveName)
        {
            using (var archive = ZipArchive.Create())
            {
                archive.AddAllFromDirectory(directory);
                archive.SaveTo(archiveName, new WriterOptions(CompressionType.LZMA));
            }
        }
    }
}
