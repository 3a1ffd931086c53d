/*
 * Reads video frames that a playback process writes into a named shared memory section guarded by
 * a named mutex, and shows them in a WPF Image. Init opens the section and mutex, and
 * fillVideoBlock parses the section header into a VideoBlock. In queue mode the header works as a
 * three-slot ring: Read takes the write and read slots, skips backlog, writes the read slot back
 * and fills a block, and ReadComplete then advances the read slot. Outside queue mode slot 0 is
 * always used, locking goes through the mutex, and updateImage refills the block on every call.
 */
using TeldaVio.Common;
using ElleRia;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;
using System.Windows.Media;

namespace TeldaVio
{
    /// <summary>
    /// 获取播放内核共享在进程间的视频数据
    /// </summary>
    internal class VideoBlockProvider : VideoSource
    {
        /// <summary>
        /// Besides backing the view stream, its section handle is what format 0 frames hand to the
        /// bitmap, so it must outlive any bitmap built from it.
        /// </summary>
        MemoryMappedFile _mmf;
        MemoryMappedViewStream _mmfstream;
        BinaryReader _mmfstreamReader;
        BinaryWriter _mmfstreamWriter;
        Mutex _mutex;
        /// <summary>
        /// Chooses between the header-driven ring (true) and the mutex-guarded single slot (false);
        /// it only changes through setIsQueueMode.
        /// </summary>
        private bool m_isQueueMode;
        VideoBlock[] m_videoBlock;

        /// <summary>
        /// Must match the producer's slot count, because fillVideoBlock reads exactly this many
        /// entries for each header table and the indices wrap modulo it.
        /// </summary>
        int capacity = 3;
        /// <summary>
        /// Local copies of the header's slot indices; they only mean something in queue mode.
        /// </summary>
        long readIndex;
        long writeIndex;

        public VideoBlockProvider() : base(SourceType.IntPtrType)
        {
            Logger.Instance.Information($"[{nameof(VideoBlockProvider)} = {GetHashCode()}] create");
            capacity = 3;

            m_videoBlock = new VideoBlock[capacity];
            for (int i = 0; i < capacity; i++)
            {
                m_videoBlock[i] = new VideoBlock();
            }
            readIndex = writeIndex = 0;
        }

        /// <summary>
        /// Size of the last frame handled outside queue mode; updateImage compares against it to
        /// decide whether to rebuild the bitmap.
        /// </summary>
        uint lastWidth;
        uint lastHeight;

        public bool Init(string shareMemName, string shareMemMutexName)
        {
            try
            {
                // Opens a section the producer must already have created; if it is absent, the
                // exception is caught and Init returns false.
                _mmf = MemoryMappedFile.OpenExisting(shareMemName, MemoryMappedFileRights.ReadWrite);
                // Offset 0 with size 0 maps the whole section, so every position used below is an
                // absolute offset into it.
                _mmfstream = _mmf.CreateViewStream(0, 0);
                _mmfstreamReader = new BinaryReader(_mmfstream);
                _mmfstreamWriter = new BinaryWriter(_mmfstream);
                // initiallyOwned is false, so this opens or creates the named mutex without taking
                // it.
                _mutex = new Mutex(false, shareMemMutexName);
                Logger.Instance.Information("MemoryMappedFile init complete name: " + shareMemName);
                return true;
            }
            catch (Exception e1)
            {
                Trace.WriteLine($"Error:create file map failed：{e1.Message}");
            }
            return false;
        }

        public override bool acquireReaderLock()
        {
            // Queue mode coordinates through the read and write slots in the header instead of the
            // mutex.
            if (m_isQueueMode) return true;
            try
            {
                // Waits at most RenderWorker.WaitTimeMesc. A timeout returns false, and an
                // exception, such as one from an abandoned mutex or one thrown before Init, also
                // ends as false.
                return _mutex.WaitOne(RenderWorker.WaitTimeMesc);
            }
            catch { }
            return false;
        }

        public override void ReleaseReaderLock(VideoBlock block)
        {
            if (m_isQueueMode) return;
            try
            {
                // ReleaseMutex throws when this thread does not own the mutex; that is swallowed,
                // so a release after a failed acquire has no effect.
                _mutex.ReleaseMutex();
            }
            catch { }
        }

        public override void Add(uint width, uint height, uint y_stride, uint u_stride, uint v_stride, uint format, ulong pts, byte[] data, uint size)
        {
        }

        public override VideoBlock Read()
        {
            // Outside queue mode the block is returned unfilled; updateImage reads the header into
            // it.
            if (!m_isQueueMode)
                return m_videoBlock[0];
            // The header starts with the write slot at offset 0, the read slot at offset 4 and a
            // flag at offset 8.
            _mmfstream.Position = 0;
            writeIndex = _mmfstreamReader.ReadUInt32();
            readIndex = _mmfstreamReader.ReadUInt32();
            if (_mmfstreamReader.ReadUInt32() == 3)  // 级联
            {
                return null;
            }
            // Equal slots mean the producer has written nothing that has not been read.
            if (readIndex == writeIndex)
            {
                return null;
            }

            // Bounds the loop; each successful DropFrame call moves readIndex one slot.
            int cnt = 11;
            while (DropFrame() && cnt > 0) cnt--;

            // Publishes the slot chosen after dropping, so the producer sees the skipped frames as
            // consumed; the slot itself is only passed on by ReadComplete.
            _mmfstream.Position = 4;
            _mmfstreamWriter.Write((uint)readIndex);
            // Relies on the header's read slot being below capacity.
            VideoBlock block = m_videoBlock[readIndex];
            fillVideoBlock(block, readIndex);
            
            Logger.Instance.Debug("debug jdoe videoBlock read idx: " + readIndex + " timestamp: " + block.Timestamp);
            return block;
        }

        public override void setIsQueueMode(bool isQueueMode)
        {
            m_isQueueMode = isQueueMode;
        }

        public void ReadComplete()
        {
            // Wraps around the three slots: readIndex 2 becomes 0, and the new value is written
            // back at offset 4.
            readIndex = (readIndex + 1) % capacity;
            _mmfstream.Position = 4;
            _mmfstreamWriter.Write((uint)readIndex);
        }

        private void fillVideoBlock(VideoBlock targetBlock, long index)
        {
            // Skips the three leading header words (write slot, read slot, flag).
            _mmfstream.Position = 0;
            _mmfstreamReader.ReadUInt32();
            _mmfstreamReader.ReadUInt32();
            _mmfstreamReader.ReadUInt32();

            // Per-slot byte offsets of each frame's data inside the section.
            uint[] PictureOffsetArray = new uint[capacity];
            for (int i = 0; i < capacity; i++)
            {
                PictureOffsetArray[i] = _mmfstreamReader.ReadUInt32();
            }

            uint PictureWidth = _mmfstreamReader.ReadUInt32();
            uint PictureHeight = _mmfstreamReader.ReadUInt32();
            _mmfstreamReader.ReadUInt32();
            uint PictureStride = _mmfstreamReader.ReadUInt32();
            _mmfstreamReader.ReadUInt32();
            _mmfstreamReader.ReadUInt32();
            uint PictureFormat = _mmfstreamReader.ReadUInt32();

            // Per-slot values; for format 3 the entry for the slot is taken as a handle.
            uint[] PictureChunckArray = new uint[capacity];
            for (int i = 0; i < capacity; i++)
            {
                PictureChunckArray[i] = _mmfstreamReader.ReadUInt32();
            }

            if (PictureFormat == 3)//gpu data->解码纹理
            {
                // Only 32 bits are carried in the header entry, which are widened into the IntPtr.
                IntPtr hTmp = new IntPtr((Int32)(PictureChunckArray[index]));
                targetBlock.Handle = hTmp;
            }

            //数据偏移量->read偏移位置
            uint dataOffset = PictureOffsetArray[index];

            // Each frame's data begins with an 8-byte timestamp, followed by the pixels.
            _mmfstreamReader.BaseStream.Seek(dataOffset, SeekOrigin.Begin);
            //时间戳
            ulong pts = _mmfstreamReader.ReadUInt64();
            if (PictureFormat == 0)//cpu data ->I420 NV12
            {
                // For format 0 the handle is the section itself, and the frame's position inside
                // it is given by DataOffset. Formats other than 0 and 3 keep whatever Handle the
                // block already had.
                IntPtr ptrData = _mmf.SafeMemoryMappedFileHandle.DangerousGetHandle();
                targetBlock.Handle = ptrData;
            }

            targetBlock.Width = PictureWidth;
            targetBlock.Height = PictureHeight;
            targetBlock.Format = PictureFormat;
            targetBlock.YStride = PictureStride;
            // Skips the timestamp, so an offset of 4096 gives pixels at 4104.
            targetBlock.DataOffset = dataOffset + 8;
            targetBlock.Timestamp = pts;
        }

        /// <summary>
        /// The bitmap maps the section directly, so it is only rebuilt when the size changes or
        /// none exists yet. Later frames in the same section show up through the existing bitmap
        /// once it is invalidated.
        /// </summary>
        public bool updateImage(VideoBlock targetBlock, System.Windows.Controls.Image image)
        {
            // In queue mode the block was already filled by Read, so the header is not parsed
            // again here.
            if (m_isQueueMode)
            {
                // Formats 3 and 4 draw nothing here, yet the call still returns true.
                if (targetBlock.Format != 3 && targetBlock.Format != 4) //默认处理I420/NV12的数据
                {
                    if (targetBlock.Format == 0) //cpu data 默认处理I420/NV12的数据
                    {
                        // Rebuilds when there is no bitmap yet or the bitmap's own pixel size
                        // differs from the frame.
                        if (targetBlock.interopBuffer == null || targetBlock.interopBuffer.PixelWidth != targetBlock.Width || targetBlock.interopBuffer.PixelHeight != targetBlock.Height)
                        {
                            // With a zero stride no bitmap is made; a missing or stale bitmap then
                            // gets another try on the next call.
                            if (targetBlock.YStride != 0)
                            {
                                // The bitmap is a view of the section at DataOffset, using YStride
                                // bytes per row as Bgra32, so no pixels are copied.
                                targetBlock.interopBuffer = (System.Windows.Interop.InteropBitmap)System.Windows.Interop.Imaging.CreateBitmapSourceFromMemorySection(targetBlock.Handle
                                                                                                                                                          , (Int32)targetBlock.Width, (Int32)targetBlock.Height, PixelFormats.Bgra32
                                                                                                                                                          , (Int32)targetBlock.YStride, (Int32)targetBlock.DataOffset);
                                image.Source = targetBlock.interopBuffer;
                            }
                            lastWidth = targetBlock.Width;
                            lastHeight = targetBlock.Height;
                        }
                        else
                        {
                            // Reasserts the bitmap as the source, then Invalidate makes it redraw
                            // from the section's current contents.
                            image.Source = targetBlock.interopBuffer;
                            targetBlock.interopBuffer.Invalidate();
                        }
                    }
                }
                return true;
            }

            try
            {
                // Slot 0 is re-read from the header on every call, so size, stride and offset
                // follow the producer's latest values.
                fillVideoBlock(targetBlock, 0);

                if (targetBlock.Format != 3 && targetBlock.Format != 4) //默认处理I420/NV12的数据
                {
                    if (targetBlock.Format == 0) //cpu data 默认处理I420/NV12的数据
                    {
                        // Compares against the stored last size rather than the bitmap's own size.
                        if (targetBlock.interopBuffer == null || targetBlock.Width != lastWidth || targetBlock.Height != lastHeight)
                        {
                            if (targetBlock.YStride != 0)
                            {
                                targetBlock.interopBuffer = (System.Windows.Interop.InteropBitmap)System.Windows.Interop.Imaging.CreateBitmapSourceFromMemorySection(targetBlock.Handle
                                                                                                                                                          , (Int32)targetBlock.Width, (Int32)targetBlock.Height, PixelFormats.Bgra32
                                                                                                                                                          , (Int32)targetBlock.YStride, (Int32)targetBlock.DataOffset);
                                image.Source = targetBlock.interopBuffer;
                            }
                        }
                        else
                        {
                            // The bitmap set as the source when it was created still maps the
                            // section, so redrawing it shows the new frame.
                            targetBlock.interopBuffer.Invalidate();
                        }
                    }
                }

                // Updated even when a zero stride prevented building a bitmap.
                lastWidth = targetBlock.Width;
                lastHeight = targetBlock.Height;
                return true;
            }
            catch (Exception e1)
            {
                // Any failure while parsing or building the bitmap becomes a false result.
                Trace.WriteLine("Error:file map read data failed：" + e1.Message);
                return false;
            }

        }

        public override void Dispose()
        {
            try
            {
                // Blocks are disposed first, then the reader and writer, the view, the section and
                // the mutex; one exception stops the remaining steps.
                for (var i = 0; i < capacity; ++i)
                {
                    m_videoBlock[i].Dispose();
                }

                _mmfstreamReader?.Dispose();
                _mmfstreamWriter?.Dispose();
                _mmfstream?.Dispose();
                _mmf?.Dispose();
                _mutex?.Dispose();
            }
            catch (Exception e1)
            {
                Trace.WriteLine($"Error:close file map failed：{e1.Message}");
            }
        }

        private bool DropFrame()
        {
            // Counts unread slots across the wrap: write 2 and read 0 give 2, while write 0 and
            // read 2 give -2 + 3 = 1.
            long ditf = writeIndex - readIndex;
            if (ditf < 0) ditf += capacity;
            // capacity >> 1 is 1, so slots are dropped until one unread slot remains. For example,
            // write 2 and read 0 move read to 1 and then stop.
            if (ditf > (capacity >> 1))
            {
                Logger.Instance.Debug($"dropOneFrame writeIndex: {writeIndex} readIndex: {readIndex}");
                readIndex = (readIndex + 1) % capacity;
                return true;
            }
            return false;
        }

    }
}
