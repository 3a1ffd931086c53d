/*
 * Reads one length-prefixed frame from a pipe. The 4-byte header holds the whole frame length
 * including the header itself, and the body is then read in chunks until that many bytes have
 * arrived. On any short read, bad length or exception, it logs and returns null, which both pipe
 * read loops treat as a broken connection.
 */
using System;
using System.IO;
using System.IO.Pipes;
using Zenterix.IPC.Log;

namespace Zenterix.IPC
{
    public class ReadArgs : EventArgs
    {
        /// <summary>
        /// 数据
        /// </summary>
        public byte[] ByteBuf { get; set; }

        /// <summary>
        /// 通过流获取数据
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static ReadArgs GenerateReadArgsFromStream(PipeStream stream)
        {
            try
            {
                // 数据长度

                // 1.先读包头 --> 的长度
                byte[] lenBufferSizeContent = new byte[sizeof(Int32)];
                // A single Read may return fewer than 4 bytes, and this is treated as failure; 0
                // bytes, as at end of stream when the peer closes, also returns null.
                int nRealRead = stream.Read(lenBufferSizeContent, 0, sizeof(Int32));
                if (nRealRead != sizeof(Int32))
                {
                    Logging.Impl.Error($"Read Buffer Head Failed! len=>{nRealRead}");
                    return null;
                }

                // 包体长度
                int len = BitConverter.ToInt32(lenBufferSizeContent, 0) - sizeof(Int32);
                if (len < 0)
                {
                    Logging.Impl.Error($"Invalid Buffer Length! lenBufferSizeContent=>{lenBufferSizeContent}, len=>{len}");
                    return null;
                }

                // 2.读实际数据 (按块读取, 内存随实际收到的数据增长)
                var body = new MemoryStream();
                // The chunk is capped at 81920 bytes, so a large header value does not allocate
                // its full size at once; a length of 0 makes an empty chunk, skips the loop and
                // returns an empty ByteBuf.
                byte[] chunk = new byte[Math.Min(len, 81920)];
                int nRread = 0;
                while (nRread < len)
                {
                    int nPart = stream.Read(chunk, 0, Math.Min(chunk.Length, len - nRread));
                    // End of stream in the middle of the body ends the loop early, and the length
                    // check below then returns null.
                    if (nPart <= 0)
                        break;
                    body.Write(chunk, 0, nPart);
                    nRread += nPart;
                }
                if (len == nRread)
                    return new ReadArgs { ByteBuf = body.ToArray() };
                else
                {
                    // 错误
                    Logging.Impl.Error($"Read Buffer Content Error! read=>{nRread}, excepted=>{len}");
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions such as a closed or disposed pipe are logged and reported as null,
                // like any other failed read.
                Logging.Impl.Exception($"Read Args Failed! exception=>{ex}");

                return null;
            }
        }
    }
}
