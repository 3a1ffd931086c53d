/*
 * Holds decoded frames in an in-process ring of three reusable VideoBlocks, with a producer
 * calling Add and a reader calling Read. After construction every index and count change happens
 * under SyncLock. Add fills the next slot and, when it wraps onto the read slot, discards the
 * oldest frame. Read skips backlog so the reader gets recent frames. The reader lock calls are
 * no-ops because SyncLock already guards each operation.
 */
using TeldaVio.Common;
using ElleRia;
using Serilog;
using System;

namespace TeldaVio
{
    /// <summary>
    /// Ringbuffer 已废弃
    /// 考虑解码和渲染根据碰撞的状态判断进行数据交互
    /// </summary>
    ///
    internal sealed class VideoRingBuffer : VideoSource
    {
        VideoBlock[] buffer;
        int capacity = 3;
        int bufferSize;
        object SyncLock = new object();

        //队列缓存模式
        private bool m_isQueueMode;

        long readIndex;
        long writeIndex;
        /// <summary>
        /// Running totals whose difference gives the number of unread frames without wrap
        /// arithmetic; DropFrame relies on it.
        /// </summary>
        long readCount;
        long writeCount;

        public VideoRingBuffer() : base(SourceType.QueueCacheType)
        {
            buffer = new VideoBlock[capacity];
            bufferSize = capacity;
            for (int i = 0; i < bufferSize; i++)
            {
                VideoBlock v = new VideoBlock();
                buffer[i] = v;
            }
            readIndex = writeIndex = 0;
            readCount = writeCount = 0;
        }

        public override void Add(uint width, uint height, uint y_stride, uint u_stride, uint v_stride, uint format, ulong pts, byte[] data, uint size)
        {
            lock (SyncLock)
            {
                VideoBlock v = buffer[writeIndex];
                // The slot is resized to size and given the frame data before its metadata is set.
                v.reAllocate(size);
                v.assginFrame(data, size);
                v.Timestamp = pts;
                v.Width = width;
                v.Height = height;
                v.Format = format;
                v.YStride = y_stride;
                v.UStride = u_stride;
                v.VStride = v_stride;

                Logger.Instance.Information($"videoRingBuffer writeIndex: {writeIndex} readIndex: {readIndex}");
                writeIndex = ++writeIndex % bufferSize;
                writeCount++;
                // For example, with read 0 and write 2, this Add writes slot 2 and write becomes
                // 0, so read moves to 1 and the oldest frame is lost. At most two frames stay
                // unread.
                if (writeIndex == readIndex)
                {
                    readIndex = ++readIndex % bufferSize;
                    readCount++;
                    Logger.Instance.Information("drop frame");
                }
            }
        }

        public override bool acquireReaderLock()
        {
            return true;
        }

        public override void ReleaseReaderLock(VideoBlock block)
        {
        }

        public override VideoBlock Read()
        {
            lock (SyncLock)
            {
                if (readIndex == writeIndex)
                {
                    return null;
                }

                // Bounds the loop; each successful DropFrame call skips one frame.
                int cnt = 11; //调试使用
                while (DropFrame() && cnt > 0) cnt--;
                //读取数据位置
                VideoBlock block = buffer[readIndex];


                // The returned block stays in the ring; a later Add that reaches this slot writes
                // into the same object.
                readIndex = ++readIndex % bufferSize;
                readCount++;
                Logger.Instance.Debug("debug jdoe videoBlock read idx: " + readIndex + " timestamp: " + block.Timestamp);
                return block;
            }
        }

        public override void setIsQueueMode(bool isQueueMode)
        {
            m_isQueueMode = isQueueMode;
        }

        public bool IsEmpty()
        {
            lock (SyncLock)
            {
                return readIndex == writeIndex;
            }
        }

        public bool IsFull()
        {
            lock (SyncLock)
            {
                // True when only one slot is free, which is the most Add's overwrite ever leaves
                // unread.
                return (writeIndex + 1) % bufferSize == readIndex;
            }
        }

        public override void Dispose()
        {
            lock (SyncLock)
            {
                readIndex = 0;
                writeIndex = 0;
                foreach (var o in buffer)
                {
                    o.Dispose();
                }
                // The slots are null after this, so the ring cannot be used again.
                Array.Clear(buffer, 0, bufferSize);
            }
        }

        private bool DropFrame()
        {
            // More than one unread frame drops the oldest; for example, writeCount 5 and readCount
            // 3 give 2, so one frame is dropped.
            if ((writeCount - readCount) > (bufferSize >> 1))
            {
                Logger.Instance.Debug($"dropOneFrame writeCount: {writeCount} readCount: {readCount}");
                readIndex = ++readIndex % bufferSize;
                readCount++;
                return true;
            }
            return false;
        }
    }
}
