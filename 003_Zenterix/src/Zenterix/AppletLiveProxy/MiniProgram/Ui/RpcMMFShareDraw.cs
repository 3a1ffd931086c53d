/*
 * Opens an existing shared memory section named by a guid and exposes its pixels as a WPF
 * ImageSource for the UI to bind. A background thread waits up to one second on a named draw
 * event, takes a named draw mutex and runs Read on the UI thread. Read takes the width and height
 * from offset 0 and builds a new InteropBitmap over the section, starting past that 8-byte header.
 * If the size has not changed, Read instead invalidates the existing bitmap so WPF re-reads the
 * shared pixels. IsTransparency samples one byte straight from the section. Init retries until the
 * section exists or Stop is called, and Uninit releases everything when the thread ends or the
 * object is finalised.
 */
using BelvaTra.UI;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    internal class RpcMMFShareDraw : ViewModelBase
    {
        private MemoryMappedFile _mmf;
        private MemoryMappedViewStream _mmfstream;
        private MemoryMappedViewAccessor _mmfAccessor;
        private BinaryReader _mmfstreamReader;
        private Mutex mutex;
        private EventWaitHandle _connectEvent;
        private EventWaitHandle _readPaintEvent;
        private Thread _readThread;
        private string _guid;
        private bool _readThreadRunning;
        /// <summary>
        /// Cleared by Stop so that a pending Init retry loop gives up.
        /// </summary>
        private bool _isRuning = true;
        private long CurWriteIndex => _curLastWrtiteIndex;
        private long _curLastWrtiteIndex = -1;
        private long _capacity;
        /// <summary>
        /// Size last used to build the bitmap, while _newSise holds the size just read from the
        /// header.
        /// </summary>
        private Size _curSise = new Size(0.0, 0.0);
        private Size _newSise = new Size(0.0, 0.0);
        /// <summary>
        /// Makes Init return at once after a success, until Uninit clears it.
        /// </summary>
        private bool _init;
        /// <summary>
        /// Init checks it before each attempt, so up to 51 attempts are made, about five seconds
        /// with the 100 ms pause.
        /// </summary>
        private const int MaxReTry = 50;
        private RpcControl _ctrl;

        private ImageSource _ImageSource;
        public ImageSource ImageSource
        {
            get => _ImageSource;
            set => Set(nameof(ImageSource), ref _ImageSource, value);
        }

        public RpcMMFShareDraw(string guid, long size, RpcControl ctrl)
        {
            _isRuning = true;
            _capacity = size;
            _guid = guid;
            _ctrl = ctrl;
        }

        ~RpcMMFShareDraw()
        {
            Uninit();
        }

        public event EventHandler<byte[]> OnReceived;

        public void Start()
        {
            _isRuning = true;
            _readThreadRunning = true;
            _readThread = new Thread(ReadThread);
            _readThread.IsBackground = true;
            _readThread.Start();
        }

        public void Stop()
        {
            try
            {
                _readThreadRunning = false;
                _isRuning = false;
            }
            catch (Exception exception)
            {
                Trace.WriteLine(" MMFServer stop read thread exception : " + exception.Message);
            }
        }

        /// <summary>
        /// Retries OpenExisting every 100 ms because the writer may not have created the section
        /// yet, and each failure is logged. Returns false when Stop clears _isRuning or the retries
        /// run out.
        /// </summary>
        private bool Init()
        {
            if (_init)
            {
                return true;
            }
            int reTry = 0;
            while (_isRuning)
            {
                try
                {
                    if (reTry > MaxReTry)
                    {
                        break;
                    }
                    _mmf = MemoryMappedFile.OpenExisting(_guid ?? "");
                    _mmfAccessor = _mmf.CreateViewAccessor(0, _capacity);
                    _mmfstream = _mmf.CreateViewStream(0, _capacity);
                    _mmfstreamReader = new BinaryReader(_mmfstream);
                    mutex = new Mutex(false, _guid + "_DrawMutex");
                    _readPaintEvent = new EventWaitHandle(false, EventResetMode.ManualReset, _guid + "_DrawEvent");
                    _init = true;
                    return true;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("Error:创建文件映射server失败: " + ex.Message);
                }
                reTry++;
                Thread.Sleep(100);
            }
            return false;
        }

        private void Uninit()
        {
            try
            {
                // Clears the backing field directly, so no change notification is raised.
                _ImageSource = null;

                if (_readPaintEvent != null)
                {
                    _readPaintEvent.Dispose();
                    _readPaintEvent = null;
                }


                if (mutex != null)
                {
                    mutex.Dispose();
                    mutex = null;
                }

                if (_mmfstreamReader != null)
                {
                    _mmfstreamReader.Close();
                    _mmfstreamReader.Dispose();
                    _mmfstreamReader = null;
                }

                if (_mmfstream != null)
                {
                    _mmfstream.Close();
                    _mmfstream.Dispose();
                    _mmfstream = null;
                }

                if (_mmfAccessor != null)
                {
                    _mmfAccessor.Dispose();
                    _mmfAccessor = null;
                }

                if (_mmf != null)
                {
                    _mmf.Dispose();
                    _mmf = null;
                }

                // Forces a full collection and a finaliser run after the section handles are
                // disposed.
                GC.Collect();
                GC.WaitForFullGCComplete();
                GC.WaitForPendingFinalizers();
                _init = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }

        }



        /// <summary>
        /// Returns true when the byte sampled for pt is not 255. The offset is pt.Y times a row
        /// stride of width*4, plus pt.X*4, plus 3, counted from the start of the view. For a width
        /// of 100 and pt (2,1), that gives 400 + 8 + 3 = 411. Returns false before Init or on any
        /// read error.
        /// </summary>
        public bool IsTransparency(Point pt)
        {
            try
            {
                if (_mmfstream == null)
                {
                    return false;
                }
                uint align = (uint)(_curSise.Width * ((float)32 / 8));
                int offset = (int)pt.Y * (int)align + (int)pt.X * 4 + 3;
                _mmfstream.Position = offset;
                byte value = _mmfstreamReader.ReadByte();
                if (value != 0xff)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
            return false;
        }

        private void ReadThread()
        {
            try
            {

                if (!Init())
                {
                    return;
                }

                while (_readThreadRunning)
                {
                    // The wait times out after one second, so the loop also refreshes without a
                    // signal and rechecks _readThreadRunning.
                    _readPaintEvent.WaitOne(1000);
                    mutex.WaitOne();
                    try
                    {
                        // Reading on the UI thread lets Read replace ImageSource. Any exception is
                        // swallowed so the mutex is still released.
                        Helper.InvokeOnUI(Read);
                    }
                    catch
                    {

                    }

                    mutex.ReleaseMutex();
                }
            }
            catch (Exception exception)
            {

                _readPaintEvent?.Set();
                mutex?.ReleaseMutex();
                Trace.WriteLine("Error:文件映射内存读取数据异常：" + exception.Message);
                LogHelper.LogError(exception.Message ?? "");
            }
            // Runs after both a normal exit and an exception, releasing all handles.
            try
            {
                Uninit();

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
        }

        /// <summary>
        /// Rounds dimension up to a multiple of mod, so 13 with mod 4 gives 16 and 12 stays 12. A
        /// mod of 0 would divide by zero.
        /// </summary>
        private uint GetAlignedDimension(uint dimension, uint mod)
        {
            return (dimension % mod == 0u) ? dimension : (dimension + mod - dimension % mod);
        }

        internal void ResizeImage(int width, int height)
        {

        }

        /// <summary>
        /// Needs Init to have succeeded, because it uses the stream, the reader and the section
        /// without null checks.
        /// </summary>
        private void Read()
        {
            try
            {
                _mmfstream.Position = 0L;
                _newSise.Width = _mmfstreamReader.ReadInt32();
                _newSise.Height = _mmfstreamReader.ReadInt32();
                // A changed size rebuilds the bitmap. An unchanged size only invalidates it, and
                // only when there is no control or the control's size equals the current size.
                if (_newSise != _curSise)
                {
                    _curSise = _newSise;
                    // Uses four bytes per Bgra32 pixel, so a width of 800 gives a stride of 3200.
                    uint stride = (uint)(_newSise.Width * 32d) / 8u;
                    // The bitmap maps the section handle directly at offset 8, past the two Int32
                    // size fields, so no pixels are copied.
                    IntPtr ptr = _mmf.SafeMemoryMappedFileHandle.DangerousGetHandle();
                    var pm = new { width = _newSise.Width, height = _newSise.Height, pixelFormat = PixelFormats.Bgra32, pitches = stride };
                    ImageSource = Imaging.CreateBitmapSourceFromMemorySection(ptr, (int)_newSise.Width, (int)_newSise.Height, pm.pixelFormat, (int)pm.pitches, 8) as InteropBitmap;
                }
                else if (_ctrl == null || _ctrl.Width == _curSise.Width && _curSise.Height == _ctrl.Height)
                {
                    (ImageSource as InteropBitmap)?.Invalidate();
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message ?? "");
            }
        }
    }
}
