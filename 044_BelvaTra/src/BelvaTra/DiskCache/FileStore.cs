/*
 * Static helpers that open cache files with fixed sharing rules and read a whole stream into
 * memory. Input streams allow other readers but no writers. Output streams use CreateNew and share
 * nothing, so opening one fails with IOException when the file already exists.
 */
using System.IO;

namespace BelvaTra.DiskCache
{
    public class FileStore
    {
        const int DefaultBufferSize = 4096;

        public static Stream GetInputStream(string path, bool async)
        {
            return new FileStream(path,
                                  FileMode.Open,
                                  FileAccess.Read,
                                  FileShare.Read,
                                  DefaultBufferSize,
                                  async);
        }

        /// <summary>
        /// CreateNew is the reason DiskCache checks File.Exists before opening.
        /// </summary>
        public static Stream GetOutPutStream(string path, bool async)
        {
            return new FileStream(path,
                                  FileMode.CreateNew,
                                  FileAccess.Write,
                                  FileShare.None,
                                  DefaultBufferSize,
                                  async);
        }

        /// <summary>
        /// Loops because Stream.Read may return fewer bytes than requested. An early 0 stops the
        /// loop and leaves the remaining bytes zero. The final rewind requires a seekable stream.
        /// </summary>
        public static byte[] ReadAllBytes(Stream stream)
        {
            var buffer = new byte[stream.Length];
            var totalLength = (int)stream.Length;
            var currentPosition = 0;
            while (totalLength > 0)
            {
                int readlen = stream.Read(buffer, currentPosition, totalLength);
                if (readlen == 0)
                {
                    break;
                }
                currentPosition += readlen;
                totalLength -= readlen;
            }
            stream.Position = 0;

            return buffer;
        }
    }
}
