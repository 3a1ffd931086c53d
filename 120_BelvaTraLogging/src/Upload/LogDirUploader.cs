/*
 * Uploads a day's log directory by first zipping it into the temp folder. Prepare builds the zip
 * and points LogPath at it, the inherited Upload sends that zip, and Cleanup deletes it
 * afterwards. Zipping tolerates files that are locked or being written: a failure on a file or
 * directory is swallowed and the rest is still added.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace BelvaTra.Logging.Upload
{
    class LogDirUploader : LogFileUploader
    {
        private string CompressLog(string logPath)
        {
            // Named by the current time to the second, so two calls in the same second write the
            // same zip and the later one replaces the earlier.
            var zipFilePath = Path.Combine(Path.GetTempPath(), string.Format("huyapcspeed-logs-{0:yyyyMMddHHmmss}.zip", DateTime.Now));

            SafelyCreateZipFromDirectory(logPath, zipFilePath);

            // Null makes Prepare fail, so UploaderMaker hands out no uploader.
            return File.Exists(zipFilePath) ? zipFilePath : null;
        }

        public override bool Prepare()
        {
            var zippedPath = CompressLog(LogPath);
            if (string.IsNullOrEmpty(zippedPath))
                return false;

            // From here LogPath names the zip rather than the log directory, and that zip is what
            // Upload sends and what Cleanup deletes.
            LogPath = zippedPath;
            return true;
        }

        private void AddZipFile(string sourceDirectoryName, ZipArchive archive)
        {
            try
            {
                var files = Directory.GetDirectories(sourceDirectoryName);
                foreach (var file in files)
                {
                    string fileName = Path.GetFileName(file);
                    // A directory entry is added for each subdirectory, and the recursion then
                    // adds that subdirectory's files named by file name alone.
                    ZipArchiveEntry zipArchiveEntry = archive.CreateEntry(@"\" + fileName + @"\");
                    AddZipFile(file, archive);
                }

                files = Directory.GetFiles(sourceDirectoryName);
                foreach (var file in files)
                {
                    try
                    {
                        // FileShare.ReadWrite lets the read succeed while a logger still has the
                        // file open for writing.
                        using (var fileStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            var fileName = Path.GetFileName(file);
                            var zipArchiveEntry = archive.CreateEntry(fileName);
                            // Keeps the file's modification time on the entry.
                            zipArchiveEntry.LastWriteTime = File.GetLastWriteTime(file);

                            try
                            {
                                using (var zipStream = zipArchiveEntry.Open())
                                {
                                    try
                                    {
                                        fileStream.CopyTo(zipStream);
                                    }
                                    catch
                                    {
                                        // skip this file because being writing
                                    }
                                }
                            }
                            catch
                            {
                                // skip this file because being writing
                            }
                        }
                    }
                    catch
                    {
                        // skip this file because being writing
                    }
                }
            }
            catch
            {
                // skip this directory because being writing
            }
        }

        private void SafelyCreateZipFromDirectory(string sourceDirectoryName, string zipFilePath)
        {
            try
            {
                using (var fileStream = new FileStream(zipFilePath, FileMode.Create))
                {
                    using (var archive = new ZipArchive(fileStream, ZipArchiveMode.Create))
                    {
                        AddZipFile(sourceDirectoryName, archive);
                    }
                }
            }
            catch
            {
                // skip once failed to create a zip file, better than stopping the program
            }
        }

        public override void Cleanup()
        {
            // If Prepare never replaced LogPath it still names a directory, File.Exists is false,
            // and the log directory is left untouched.
            if (File.Exists(LogPath))
            {
                File.Delete(LogPath);
            }
        }
    }
}
