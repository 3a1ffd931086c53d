/*
 * Owns one named shared-memory segment of ImageSize bytes and exposes the raw address of its
 * mapped view, into which the media render copies video frames. The constructor creates the
 * segment, or opens it when a segment of that name already exists. Any failure is logged and
 * leaves viewHandle at IntPtr.Zero, which callers check before writing. Dispose releases the
 * mapping and resets the address.
 */
using System;
using System.IO.MemoryMappedFiles;

namespace TeltaTix.Model
{
    public class MmfModel : IDisposable
    {
        /// <summary>
        /// This raw pointer comes from DangerousGetHandle and is valid only while memoryMappedView
        /// is alive, so it must not be used after Dispose.
        /// </summary>
        public IntPtr viewHandle { get { return _viewHandle; } }
        private MemoryMappedFile memoryMappedFile;
        private MemoryMappedViewAccessor memoryMappedView;


        private IntPtr _viewHandle = IntPtr.Zero;
        public string sMmfName { get { return _sMmfName; } }
        private long _ImageSize;
        public long ImageSize { get { return _ImageSize; } }
        private string _sMmfName = "";

        public MmfModel(string name, long size)
        {
            BelvaTra.Log.LogUtils.Log("MediaPlayerMmf", string.Format("跨进程MediaPlay代理：创建mmf, sMmfName={0}, ImageSize={1}", name, size));
            try
            {
                this._sMmfName = name;
                this._ImageSize = size;
                // If the name already exists this process cannot create it anew, so the local
                // handles are released and the existing segment is opened.
                if (this.IsMemoryMappedFileCreated())
                {
                    this.Dispose();
                    this.Open();
                }
                else
                {
                    this.Setup();
                }
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Log("MediaPlayerMmf", "跨进程MediaPlay代理：启动mmf失败，" + ex.ToString());
            }
        }

        private void Setup()
        {
            // CreateNew sizes the segment to ImageSize bytes, and the parameterless
            // CreateViewAccessor maps all of it.
            this.memoryMappedFile = MemoryMappedFile.CreateNew(this.sMmfName, this.ImageSize);
            this.memoryMappedView = this.memoryMappedFile.CreateViewAccessor();
            this._viewHandle = this.memoryMappedView.SafeMemoryMappedViewHandle.DangerousGetHandle();
        }

        private void Open()
        {
            this.memoryMappedFile = MemoryMappedFile.OpenExisting(this.sMmfName);
            // A segment left at an older, smaller size fails to map ImageSize bytes, so the frame
            // copy never writes past its end.
            this.memoryMappedView = this.memoryMappedFile.CreateViewAccessor(0, this.ImageSize);
            this._viewHandle = this.memoryMappedView.SafeMemoryMappedViewHandle.DangerousGetHandle();
        }
        /// <summary>
        /// Probes by opening the name and closing it at once. Only FileNotFoundException means the
        /// segment is absent; any other exception propagates to the constructor's catch.
        /// </summary>
        public bool IsMemoryMappedFileCreated()
        {
            try
            {
                using (var mmf = System.IO.MemoryMappedFiles.MemoryMappedFile.OpenExisting(this.sMmfName))
                {
                    return true;
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                return false;
            }
        }
        public void Dispose()
        {
            // The address is cleared first, so a render that checks viewHandle sees Zero and skips
            // copying.
            this._viewHandle = IntPtr.Zero;
            this.memoryMappedFile?.Dispose();
            this.memoryMappedView?.Dispose();
            this.memoryMappedView = null;
            this.memoryMappedFile = null;
        }
    }
}
