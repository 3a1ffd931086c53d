/*
 * Base for the frame sources read by the renderer. Producers call Add, and Read is paired with
 * acquireReaderLock and ReleaseReaderLock, which an implementation may make no-ops.
 */
using ElleRia;
using System;

namespace TeldaVio
{
    internal abstract class VideoSource: IDisposable
    {
        /// <summary>
        /// Set once by the constructor through the private setter.
        /// </summary>
        public SourceType SourceType { get; private set; }

        public abstract void Dispose();

        public abstract void Add(uint width, uint height, uint y_stride, uint u_stride, 
            uint v_stride, uint format, ulong pts, byte[] data, uint size);
        public abstract VideoBlock Read();

        public abstract void setIsQueueMode(bool isQueueMode);

        public abstract bool acquireReaderLock();
        public abstract void ReleaseReaderLock(VideoBlock block);

        protected VideoSource(SourceType sourceType)
        {
            this.SourceType = sourceType;
        }
    }
}
