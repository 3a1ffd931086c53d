/*
 * Creates or opens a named shared memory section, a named mutex and two named events. A background
 * thread then pulls paint frames written by another party into the section and raises OnReceived
 * for each new one. The thread first waits for the connect event or Stop. It then repeatedly takes
 * the mutex, reads a frame header at offset 0 and skips frames whose index is not newer than the
 * last one seen. After each read it rewinds the stream, signals the read-paint event and releases
 * the mutex. Init creates all handles on that thread and Uninit releases them when the loop ends,
 * so Start must come before any frame and Stop only asks the thread to finish.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.IO.MemoryMappedFiles;
using System.IO;
using BelvaTra.UI;

namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    public class RpcControlProxyMMF
    {
        private MemoryMappedFile _mmf;
        private MemoryMappedViewStream _mmfstream;
        private BinaryReader _mmfstreamReader;
        private Mutex _mutex;
        private EventWaitHandle _connectEvent;
        private EventWaitHandle _readPaintEvent;
        private Thread _readThread;
        private byte[] _readBuffer;
        /// <summary>
        /// Base name for the shared kernel objects, and Init appends suffixes to it for the mutex
        /// and events.
        /// </summary>
        private string _name = "";
        private string _guid = "";
        /// <summary>
        /// Volatile because Stop writes it from another thread while ReadThread polls it.
        /// </summary>
        private volatile bool readThreadRunning = true;
        /// <summary>
        /// Lets Stop wake the thread while it is blocked waiting for the connect event.
        /// </summary>
        private readonly ManualResetEvent _stopEvent = new ManualResetEvent(false);
        /// <summary>
        /// Index of the last accepted frame, and starting at -1 lets a first frame with index 0 or
        /// more through.
        /// </summary>
        private long _curLastWrtiteIndex = -1;
        private long _capacity;
        /// <summary>
        /// Set once the connect event fires and never cleared, so the connect wait happens only
        /// once per thread.
        /// </summary>
        private bool connected = false;
        private bool _bIsDebugOutputFile = false;

        /// <summary>
        /// Raised on the read thread while the named mutex is still held, so handlers block the
        /// writer until they return.
        /// </summary>
        public event EventHandler<PaintBitUpdatedArgs> OnReceived;

        public RpcControlProxyMMF(string guid, long size)
        {
            _guid = guid;
            // A guid of "abc" gives "abc_WVOffScreenData", and the mutex then becomes
            // "abc_WVOffScreenData_mutex".
            _name = _guid + "_WVOffScreenData";
            _capacity = size;
        }

        /// <summary>
        /// Opens no handles itself, because Init runs at the start of the new background thread.
        /// </summary>
        public void Start()
        {
            _readThread = new Thread(ReadThread);
            _readThread.IsBackground = true;
            _readThread.Start();
        }

        /// <summary>
        /// Only clears the loop flag and signals _stopEvent, and the thread notices the flag at its
        /// next pass and then calls Uninit itself.
        /// </summary>
        public void Stop()
        {
            try
            {
                this.readThreadRunning = false;
                _stopEvent.Set();
            }
            catch (Exception exception)
            {
                Trace.WriteLine("[Dev] MMFServer stop read thread exception : " + exception.Message);
            }
        }

        /// <summary>
        /// Logs and returns false if any object cannot be created, and the thread then exits
        /// without entering its loop.
        /// </summary>
        private bool Init()
        {
            try
            {
                _mmf = MemoryMappedFile.CreateOrOpen(_name, _capacity, MemoryMappedFileAccess.ReadWrite);
                _mmfstream = _mmf.CreateViewStream(0, _capacity);
                _mmfstreamReader = new BinaryReader(_mmfstream);
                LogHelper.LogInfo("mutex = " + _name + "_mutex");
                this._mutex = new Mutex(false, _name + "_mutex");
                this._connectEvent = new EventWaitHandle(false, EventResetMode.ManualReset, _name + "_connectEvent");
                this._readPaintEvent = new EventWaitHandle(false, EventResetMode.ManualReset, _name + "_readPaintEvent");
                // Stays empty until the first frame, and each accepted frame replaces it with a
                // new array.
                this._readBuffer = new byte[0];
                return true;
            }
            catch (Exception exception)
            {
                LogHelper.LogError(string.Format("[Dev] Error:创建文件映射server失败：{0}", exception.Message));
            }
            return false;
        }

        /// <summary>
        /// Releases the events, the mutex, the view stream and the section, nulling each one so
        /// that a second call skips it.
        /// </summary>
        private void Uninit()
        {
            if (_bIsDebugOutputFile)
            {
                LogHelper.LogInfo("Enter");
            }
            if (this._connectEvent != null)
            {
                this._connectEvent.Dispose();
                this._connectEvent = null;
            }
            if (this._readPaintEvent != null)
            {
                this._readPaintEvent.Dispose();
                this._readPaintEvent = null;
            }
            if (this._mutex != null)
            {
                this._mutex.Dispose();
                this._mutex = null;
            }
            if (this._mmfstream != null)
            {
                this._mmfstream.Dispose();
                this._mmfstream = null;
            }
            if (this._mmf != null)
            {
                this._mmf.Dispose();
                this._mmf = null;
            }
        }

        private void ReadThread()
        {
            try
            {
                if (!Init())
                    return;

                while (readThreadRunning)
                {
                    if (_bIsDebugOutputFile)
                    {
                        LogHelper.LogInfo("MMFServer begin new loop");
                    }
                    if (!connected)
                    {
                        if (_bIsDebugOutputFile)
                        {
                            LogHelper.LogInfo("MMFServer connectEvent.WaitOne() begin");
                        }
                        // WaitAny returns the index of the signalled handle. Index 0 means the
                        // connect event, and index 1 means Stop was called, which leaves the loop.
                        if (WaitHandle.WaitAny(new WaitHandle[] { _connectEvent, _stopEvent }) != 0)
                            break;
                        connected = true;
                        if (_bIsDebugOutputFile)
                        {
                            LogHelper.LogInfo("MMFServer connectEvent.WaitOne() end");
                        }
                    }

                    if (_bIsDebugOutputFile)
                    {
                        LogHelper.LogInfo("MMFServer mutex.WaitOne() begin");
                    }

                    // Once connected, nothing else blocks the loop, so each pass re-reads the
                    // header as soon as the mutex is free.
                    if (_mutex != null)
                    {
                        _mutex.WaitOne();
                        if (_bIsDebugOutputFile)
                        {
                            LogHelper.LogInfo("MMFServer mutex.WaitOne() end");
                        }
                        // The frame layout read below is an Int64 paint index, Int32 width, height
                        // and byte count, the pixel bytes, and then Int32 dirty x, y, width and
                        // height.
                        long paintIndex = _mmfstreamReader.ReadInt64();
                        // With a last index of 5, a header of 5 is the same frame and 4 is older,
                        // so only 6 or more is parsed.
                        if (paintIndex == _curLastWrtiteIndex)
                        {
                            _mmfstream.Position = 0;
                        }
                        else if (paintIndex < _curLastWrtiteIndex)
                        {
                            _mmfstream.Position = 0;
                            if (_bIsDebugOutputFile)
                            {
                                LogHelper.LogInfo(string.Format("PaintUpdate paint Index exception: cur:{0}, ipcIndex={1}", _curLastWrtiteIndex, paintIndex));
                            }
                        }
                        else
                        {
                            _curLastWrtiteIndex = paintIndex;
                            int width = _mmfstreamReader.ReadInt32();
                            int height = _mmfstreamReader.ReadInt32();
                            int byteLen = _mmfstreamReader.ReadInt32();
                            _readBuffer = _mmfstreamReader.ReadBytes(byteLen);
                            int dirtyX = _mmfstreamReader.ReadInt32();
                            int dirtyY = _mmfstreamReader.ReadInt32();
                            int dirtyW = _mmfstreamReader.ReadInt32();
                            int dirtyH = _mmfstreamReader.ReadInt32();
                            PaintBitUpdatedArgs args = new PaintBitUpdatedArgs
                            {
                                Buffer = _readBuffer,
                                Width = width,
                                Height = height,
                                DirtyX = dirtyX,
                                DirtyY = dirtyY,
                                DirtyW = dirtyW,
                                DirtyH = dirtyH,
                                PaintIndex = paintIndex
                            };
                            // A frame with no pixel bytes still advances the index but raises no
                            // event.
                            if (byteLen > 0)
                            {
                                if (_bIsDebugOutputFile)
                                {

                                    LogHelper.LogInfo(string.Format("MMFServer OnReceived PaintIndex:{0}", paintIndex));
                                }
                                this.OnReceived?.Invoke(this, args);
                            }
                        }
                        // Rewinds so the next pass reads the header from offset 0 again.
                        _mmfstream.Position = 0;
                        if (_bIsDebugOutputFile)
                        {
                            LogHelper.LogInfo(string.Format("MMFServer release mutex! paintIndex:{0} ", paintIndex));
                        }

                        // Signals the other side that the read is finished before the mutex is
                        // released.
                        _readPaintEvent?.Set();
                        _mutex?.ReleaseMutex();
                    }
                }
                LogHelper.LogInfo("MMFServer ReadThread exit loop!");
                Uninit();
            }
            catch (Exception exception)
            {
                LogHelper.LogError("MMFServer readThread exception : " + exception.Message);
                Trace.WriteLine("[Dev] Error:文件映射内存读取数据异常：" + exception.Message);
                // Sets the event and releases the mutex in case the exception struck while the
                // mutex was held. ReleaseMutex throws when this thread does not own it, and the
                // inner catch logs that.
                try
                {
                    this._readPaintEvent?.Set();
                    this._mutex?.ReleaseMutex();
                    Uninit();
                }
                catch (Exception ex)
                {
                    LogHelper.LogError("_mutex : " + ex.Message);
                }
            }

        }

    }
}
