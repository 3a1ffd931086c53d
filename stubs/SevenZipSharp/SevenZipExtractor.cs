// Stand-in for SevenZipSharp's SevenZipExtractor: opens the archive (7z, zip, rar, tar, ...) with
// SharpCompress and extracts it with its folder layout, as 7z.dll would.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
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

        public event EventHandler<ProgressEventArgs> Extracting;

        // The entries with their paths inside the archive, as SevenZipSharp lists them.
        public ReadOnlyCollection<ArchiveFileInfo> ArchiveFileData
        {
            get { return _archive.Entries.Select(entry => new ArchiveFileInfo { FileName = entry.Key }).ToList().AsReadOnly(); }
        }

        public void ExtractArchive(string directory)
        {
            Directory.CreateDirectory(directory);
            _archive.WriteToDirectory(directory, new ExtractionOptions { ExtractFullPath = true, Overwrite = true },
                new ExtractProgress(this, _archive.TotalUncompressSize));
        }

        // SharpCompress reports the bytes written of each entry; SevenZipSharp's Extracting event
        // gives the percent of the whole archive.
        private sealed class ExtractProgress : IProgress<ProgressReport>
        {
            private readonly SevenZipExtractor _owner;
            private readonly long _total;
            private string _entry;
            private long _entryBytes;
            private long _doneBefore;
            private byte _percent;

            public ExtractProgress(SevenZipExtractor owner, long total)
            {
                _owner = owner;
                _total = total;
            }

            public void Report(ProgressReport value)
            {
                if (value.EntryPath != _entry)
                {
                    _doneBefore += _entryBytes;
                    _entry = value.EntryPath;
                }
                _entryBytes = value.BytesTransferred;
                if (_total <= 0)
                {
                    return;
                }
                byte percent = (byte)Math.Min(100, (_doneBefore + _entryBytes) * 100 / _total);
                if (percent != _percent)
                {
                    byte delta = (byte)(percent - _percent);
                    _percent = percent;
                    _owner.Extracting?.Invoke(_owner, new ProgressEventArgs(percent, delta));
                }
            }
        }

        public void Dispose()
        {
            _archive.Dispose();
        }
    }
}
