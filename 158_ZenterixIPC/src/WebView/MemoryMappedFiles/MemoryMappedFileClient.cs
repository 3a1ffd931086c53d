/*
 * Writes paint frames into a named shared-memory section that a reader process consumes, and keeps
 * a local copy of the full frame so a long backlog can be replaced by one complete image. Send
 * merges each update's dirty rectangle into that copy, queues the update and wakes a private write
 * thread. The write thread takes the named mutex, signals the connect event once, and waits for a
 * queued task while still holding the mutex. It then writes a record (index, size, length, pixels,
 * dirty rectangle), rewinds, releases the mutex and blocks until the reader sets the read event.
 * Start must run before Send.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;
using BelvaTra.Log;
using Zenterix.IPC.WebView.Args;
using System.Diagnostics;

namespace Zenterix.IPC.WebView.MemoryMappedFiles
{
    public class MemoryMappedFileClient
    {
        private MemoryMappedFile mmf;
        private MemoryMappedViewAccessor mmfAccessor = null;
        /// <summary>
        /// Writes go through this stream via mmfstreamWrite; its position is rewound to 0 after
        /// each record, so every record starts at the beginning of the section.
        /// </summary>
        private MemoryMappedViewStream mmfstream = null;
        private BinaryWriter mmfstreamWrite = null;

        /// <summary>
        /// The server opens the mutex and the connect and read events under the same names. The
        /// mutex guards the section, connectEvent is set once when this writer first holds the
        /// mutex, and readPaintEvent is set by the reader after it has consumed a record.
        /// </summary>
        private Mutex mutex;
        private EventWaitHandle connectEvent;
        private EventWaitHandle readPaintEvent;
        /// <summary>
        /// Wakes the write thread when Send queues a task or when Stop runs.
        /// </summary>
        private EventWaitHandle workThreadEvent;

        private Thread writeThread;
        /// <summary>
        /// Current view size in bytes; it only changes through ResetSize, and only upward.
        /// </summary>
        private long capacity;
        private string name;
        /// <summary>
        /// Set after the first connectEvent.Set, so the connect event is signalled once per
        /// instance.
        /// </summary>
        private bool connected;
        private bool writeThreadRunning = true;
        /// <summary>
        /// Record counter, pre-incremented on each write, so the first record carries 1 and the
        /// reader can tell a new record from one it has already read.
        /// </summary>
        private long _writeIndex = 0;

        /// <summary>
        /// Pending frames, guarded by a lock on the queue itself; Send fills it and the write
        /// thread drains it. It is created in Init, so Start must run before Send.
        /// </summary>
        Queue<PaintBitUpdatedArgs> writeTasks;
        
        /// <summary>
        /// The full current frame at 4 bytes per pixel, built up from every update passed to Send;
        /// it backs the full-frame snapshot that is queued when the backlog grows too long.
        /// </summary>
        private byte[] _osrImageData = null;   //uint8_t
        private int _osrImageWidth = 0;
        private int _osrImageHeight = 0;
        /// <summary>
        /// Gates the verbose step-by-step trace logging in this class.
        /// </summary>
        private bool _outputLog = false;

        /// <summary>
        /// Only records the section name and initial view size; nothing is opened until Start.
        /// </summary>
        public MemoryMappedFileClient(string filename, long size)
        {
            name = filename;
            capacity = size;
        }
        /// <summary>
        /// Init must come first, because the thread uses the mutex, events and queue that Init
        /// creates.
        /// </summary>
        public void Start()
        {
            Init();
            writeThread = new Thread(WriteThread);
            writeThread.Start();
        }

        /// <summary>
        /// Clears the flag before waking the thread, so the woken thread sees it, releases the
        /// mutex and ends. A thread waiting on readPaintEvent notices only after the reader sets
        /// that event. The join waits at most 5 seconds, and the handles are freed after that
        /// either way.
        /// </summary>
        public void Stop()
        {
            try
            {
                writeThreadRunning = false;
                ResumeWriteThread();

                writeThread.Join(5000);

                Uninit();
            }
            catch (Exception e)
            {
                Trace.WriteLine("[Kmz] MMFClient stop write thread exception : " + e.Message);
                Logging.Impl.Exception("MMFClient stop write thread exception : " + e.Message);
            }
        }

        /// <summary>
        /// Opens the section but does not create it, so the server must already have created it
        /// under the same name; otherwise OpenExisting throws and the failure is only logged. A
        /// view stream of size 0 maps from offset 0 to the end of the section.
        /// </summary>
        private void Init()
        {
            try
            {
                mmf = MemoryMappedFile.OpenExisting(name, System.IO.MemoryMappedFiles.MemoryMappedFileRights.FullControl);
                mmfAccessor = mmf.CreateViewAccessor(0, capacity);
                mmfstream = mmf.CreateViewStream(0, 0);
                mmfstreamWrite = new BinaryWriter(mmfstream);

                Logging.Impl.Info("mutex = " + name + "_mutex");
                // A named mutex or event that already exists under this name is opened rather than
                // created, which is what links this side to the server.
                mutex = new Mutex(false, name + "_mutex");
                connectEvent = new EventWaitHandle(false, EventResetMode.ManualReset, name + "_connectEvent");
                readPaintEvent = new EventWaitHandle(false, EventResetMode.ManualReset, name + "_readPaintEvent");
                // AutoReset, so each Set releases a single wait of the write thread.
                workThreadEvent = new EventWaitHandle(false, EventResetMode.AutoReset, name + "_workThreadEvent");

                writeTasks = new Queue<PaintBitUpdatedArgs>();
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format("[Kmz] Error:创建文件映射client失败：{0}", e.Message));
                Logging.Impl.Exception("创建文件映射client失败 exception : " + e.Message);
            }
        }

        /// <summary>
        /// Frees each handle that Init created, skipping nulls; an exception stops the remaining
        /// disposals and is only logged.
        /// </summary>
        private void Uninit()
        {
            try
            {
                if (connectEvent != null)
                {
                    connectEvent.Dispose();
                }
                if (readPaintEvent != null)
                {
                    readPaintEvent.Dispose();
                }
                if (mutex != null)
                {
                    mutex.Dispose();
                }

                if (mmfAccessor != null)
                {
                    mmfAccessor.Dispose();
                }
                if (mmfstream != null)
                {
                    mmfstream.Dispose();
                }
                if (mmf != null)
                {
                    mmf.Dispose();
                }
                if (mmfstreamWrite != null)
                {
                    mmfstreamWrite.Close();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("[Kmz] MMFClient Uninit exception : " + e.Message);
                Logging.Impl.Exception("MMFClient Uninit exception : " + e.Message);
            }
        }

        /// <summary>
        /// Only grows the view: a size at or below capacity is ignored. Growing drops both views
        /// and the section handle, then reopens them at the new size under the named mutex, so the
        /// reader does not read while the views are swapped. Reopening does not enlarge the section
        /// the server created. The write thread calls this while it already owns the mutex; the
        /// mutex is re-entrant for its owner, and the finally releases only the count taken here.
        /// Example: a 1920x1080 frame asks for 8,294,400 + 1000 = 8,295,400 bytes.
        /// </summary>
        public void ResetSize(long newSize)
        {
            if (capacity < newSize)
            {
                bool owned = false;
                try
                {
                    // owned records that WaitOne returned, so the finally releases only a mutex
                    // that was actually taken.
                    mutex.WaitOne();
                    owned = true;
                    if (mmfAccessor != null)
                    {
                        mmfAccessor.Dispose();
                    }
                    if (mmfstream != null)
                    {
                        mmfstream.Dispose();
                    }
                    if (mmf != null)
                    {
                        mmf.Dispose();
                    }
                    if (mmfstreamWrite != null)
                    {
                        mmfstreamWrite.Close();
                    }
                    mmf = MemoryMappedFile.OpenExisting(name, System.IO.MemoryMappedFiles.MemoryMappedFileRights.FullControl);
                    mmfAccessor = mmf.CreateViewAccessor(0, newSize);
                    mmfstream = mmf.CreateViewStream(0, newSize);
                    mmfstreamWrite = new BinaryWriter(mmfstream);
                    capacity = newSize;
                }
                catch (Exception e)
                {
                    Trace.WriteLine("ResetSize exception : " + e.Message);
                    Logging.Impl.Exception("ResetSize exception : " + e.Message);
                }
                finally
                {
                    if (owned)
                        mutex.ReleaseMutex();
                }
            }
        }
        /// <summary>
        /// Merges the update into the local full frame first, so any snapshot made below already
        /// contains this update.
        /// </summary>
        public void Send(PaintBitUpdatedArgs task)
        {
            if (_outputLog)
            { 
                Logging.Impl.Info("Enter");
            }  
            try
            {
                if (task == null)
                {
                    Logging.Impl.Error("task == null");
                    return;
                }
                if (_outputLog)
                {
                    Logging.Impl.Info("Begin enter lock");
                }
                UpdataGlobalImage(task);

                lock (writeTasks)
                {
                    // The backlog limit is 100 MiB worth of full frames, counted in whole frames.
                    // For a 1920x1080 image of 8,294,400 bytes, 104,857,600 / 8,294,400 = 12, so a
                    // Send that finds more than 12 queued tasks drops them all and queues one
                    // full-frame copy in place of this task.
                    if (writeTasks.Count > (100 * 1024 * 1024) /_osrImageData.Length )
                    {
                        writeTasks.Clear();

                        // The snapshot gets its own copy of the buffer, so later merges into
                        // _osrImageData do not change a frame already queued. Its dirty rectangle
                        // covers the whole frame, and PaintIndex stays 0 because the write thread
                        // numbers records itself.
                        PaintBitUpdatedArgs fullImage = new PaintBitUpdatedArgs();
                        fullImage.Width = _osrImageWidth;
                        fullImage.Height = _osrImageHeight;
                        fullImage.Buffer = new byte[_osrImageData.Length];
                        MemoryStream stream = new MemoryStream(_osrImageData);
                        stream.Read(fullImage.Buffer, 0, _osrImageData.Length);
                        fullImage.DirtyX = 0;
                        fullImage.DirtyY = 0;
                        fullImage.DirtyW = _osrImageWidth;
                        fullImage.DirtyH = _osrImageHeight;

                        writeTasks.Enqueue(fullImage);
                    }
                    else
                    {
                        writeTasks.Enqueue(task);
                    }
                }

                if (_outputLog)
                {
                    Logging.Impl.Info(string.Format("End enter lock {0}", writeTasks.Count));
                }

                // Wakes the write thread, which may be waiting in SuspendWriteThread while holding
                // the named mutex.
                ResumeWriteThread();
            }
            catch (Exception e)
            {
                Trace.WriteLine("[Kmz] MMFClient Send exception : " + e.Message);
                Logging.Impl.Exception("MMFClient Send exception : " + e.Message);
            }
        }


        /// <summary>
        /// Keeps _osrImageData equal to the latest full frame at 4 bytes per pixel. A first frame
        /// or a size change reallocates the copy and takes the first Width*Height*4 bytes of
        /// Buffer, so such an update must carry a full frame. An update whose dirty rectangle
        /// equals the frame overwrites the copy with Buffer. Any other update holds only the dirty
        /// rows, packed, and is copied row by row.
        /// </summary>
        void UpdataGlobalImage(PaintBitUpdatedArgs task)
        {
            int length = task.Width * task.Height * 4;
            try
            {
                if (_osrImageData == null || _osrImageData.Length != length)
                {
                    _osrImageData = new byte[length];
                    MemoryStream stream = new MemoryStream(_osrImageData);
                    stream.Write(task.Buffer, 0, length);
                    stream.Flush();
                    stream.Close();
                    _osrImageWidth = task.Width;
                    _osrImageHeight = task.Height;
                }
                else if (task.DirtyW == task.Width && task.DirtyH == task.Height)
                {
                    MemoryStream stream = new MemoryStream(_osrImageData);
                    stream.Write(task.Buffer, 0, task.Buffer.Length);
                    stream.Flush();
                    stream.Close();
                }
                else
                {
                    Stream destination = new MemoryStream(_osrImageData);
                    for (int i = 0; i < task.DirtyH; i++)
                    {
                        // Row i of the rectangle lands at pixel (DirtyX, DirtyY + i). With Width
                        // 100, DirtyX 10, DirtyY 20 and DirtyW 5, row 0 goes to byte (10 +
                        // 20*100)*4 = 8040 and takes source bytes 0 to 19; row 1 goes to byte 8440
                        // and takes bytes 20 to 39.
                        int startDataPos = (task.DirtyX + (i + task.DirtyY) * task.Width) * 4;
                        destination.Seek(startDataPos, SeekOrigin.Begin);
                        destination.Write(task.Buffer, i * task.DirtyW * 4, task.DirtyW * 4);
                    }
                    destination.Flush();
                    destination.Close();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("UpdataGlobalImage exception : " + e.Message);
                Logging.Impl.Exception(string.Format("UpdataGlobalImage exception: {0} {1}",length, e.Message));
            }
        }

        /// <summary>
        /// The mutex stays held from the moment it is taken until a record has been written,
        /// including the whole wait for a task. The server takes the same mutex before each read,
        /// so it gets in only after a new record or on stop. After releasing, this thread waits for
        /// readPaintEvent before taking the mutex again, which paces one record per read.
        /// </summary>
        private void WriteThread()
        {
            try
            {
                while (writeThreadRunning)
                {
                    //获取写入锁
                    if (mutex != null)
                    {
                        if (_outputLog)
                        { 
                            Logging.Impl.Info("MMFClient mutex.WaitOne() begin");
                        }
                        mutex.WaitOne();
                        if (_outputLog)
                        {
                            Logging.Impl.Info("MMFClient mutex.WaitOne() end");
                        }
                        // connectEvent is ManualReset, so this single Set stays signalled for the
                        // reader, which waits on it only before its first read.
                        if (!connected)
                        {
                            //如果没有连接服务器的话，就设置一次连接event的set。
                            if (_outputLog)
                            {
                                Logging.Impl.Info("MMFClient set connectEvent!");
                            }
                            connectEvent.Set();

                            connected = true;
                        }

                        PaintBitUpdatedArgs task = null;

                        // Polls the queue and sleeps on workThreadEvent between polls, still
                        // holding the mutex; the loop ends with a task or when Stop has cleared
                        // the flag.
                        while (writeThreadRunning)
                        {
                            if (_outputLog)
                            {
                                Logging.Impl.Info("Begin enter lock");
                            }
                            lock (writeTasks)
                            {
                                if (writeTasks.Count > 0)
                                {
                                    task = writeTasks.Dequeue();
                                }
                            }
                            if (_outputLog)
                            {
                                Logging.Impl.Info("End enter lock");
                            }
                             
                            if (task != null)
                            {
                                break;
                            }
                            SuspendWriteThread();
                        }

                        // On stop the mutex is released here, because the later release below is
                        // skipped by the break.
                        if (!writeThreadRunning)
                        {
                            mutex.ReleaseMutex();
                            break;
                        }

                        //如果有心跳信号的话，则变为没有信号状态，这么做是为了让服务器在使用过程中不会误判为没有信号。
                        readPaintEvent.Reset();

                        if (task != null)
                        {
                            // The view grows here, under the mutex this thread already holds: Send
                            // cannot take it while this thread waits for a task. The extra 1000
                            // bytes leave room for the header and trailer fields written around
                            // the pixels: an 8-byte index and seven 4-byte ints, 36 bytes in total.
                            ResetSize(task.Width * task.Height * 4 + 1000);
                            //将要发送的数据写入映射内存区
                            mmfstreamWrite.Write(++_writeIndex);
                            // Record layout, which the server reads back in the same order: Int64
                            // index; Int32 width, height and buffer length; the pixels; then Int32
                            // dirty X, Y, W and H. Write(byte[]) adds no length prefix, which is
                            // why the length goes first.
                            mmfstreamWrite.Write(task.Width);
                            mmfstreamWrite.Write(task.Height);
                            mmfstreamWrite.Write(task.Buffer.Length);
                            mmfstreamWrite.Write(task.Buffer);
                            mmfstreamWrite.Write(task.DirtyX);
                            mmfstreamWrite.Write(task.DirtyY);
                            mmfstreamWrite.Write(task.DirtyW);
                            mmfstreamWrite.Write(task.DirtyH);
                            mmfstream.Position = 0;// position = 0 表示从头开始读取数据
                        }

                        if(_outputLog)
                        {
                            Logging.Impl.Info(string.Format("MMFClient release mutex! index:{0}", _writeIndex));
                        }
                        mutex.ReleaseMutex();//出写入区

                        //等待CefSharp的应答数据

                        //CefSharp的应答数据回收之后，会SET readPaintEvent这个数据
                        //然后把这个事件变为有信号状态
                        if (_outputLog)
                        {
                            Logging.Impl.Info("MMFClient readPaintEvent.WaitOne() begin");
                        }
                        // Blocks until the reader sets readPaintEvent after taking the mutex; with
                        // no reader running, this wait does not end.
                        readPaintEvent.WaitOne();
                        if (_outputLog)
                        {
                            Logging.Impl.Info("MMFClient readPaintEvent.WaitOne() end");
                        }

                    }
                }
            }

            catch (Exception e)
            {

                // ReleaseMutex throws ApplicationException when this thread does not own the mutex
                // and ObjectDisposedException after Uninit; both are ignored so the read event can
                // still be set.
                if (mutex != null)
                {
                    try
                    {
                        mutex.ReleaseMutex();//因为在读数据过程中，如果服务端断开了连接，则需要关闭写入的锁
                    }
                    catch (ApplicationException) { }
                    catch (ObjectDisposedException) { }
                }

                //如果读服务端返回数据失败，则应该关掉等待服务端的串口
                if (readPaintEvent != null)
                {
                    readPaintEvent.Set();
                }

                Logging.Impl.Exception("MMFClient writeThread exception : " + e.Message);
                Trace.WriteLine("[Kmz] Error:文件映射内存写入数据异常：" + e.Message);
            }
        }

        /// <summary>
        /// Waits with no timeout for workThreadEvent and returns the wait result, which the caller
        /// does not use.
        /// </summary>
        private bool SuspendWriteThread()
        {
            if (_outputLog)
            {
                Logging.Impl.Info("Enter");
            }

            if (_outputLog)
            {
                Logging.Impl.Info("MMFClient workThreadEvent.WaitOne() begin");
            }
            bool ret = workThreadEvent.WaitOne();
            if (_outputLog)
            {
                Logging.Impl.Info("MMFClient workThreadEvent.WaitOne() end");
            }
            return ret;
        }

        /// <summary>
        /// Signals only while the write thread is alive, so a call after the thread has ended does
        /// nothing.
        /// </summary>
        private void ResumeWriteThread()
        {
            if (_outputLog)
            {
                Logging.Impl.Info("Enter");
            }

            // The event is AutoReset and stays set until the next wait, so a wakeup sent while the
            // thread is busy is not lost.
            if (writeThread.IsAlive)
            {
                if (_outputLog)
                {
                    Logging.Impl.Info("MMFClient set workThreadEvent");
                }
                workThreadEvent.Set();
            }
        }

    }
}
