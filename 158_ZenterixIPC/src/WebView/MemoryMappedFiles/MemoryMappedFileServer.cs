/*
 * Reads paint records from a named shared-memory section on a background thread and raises
 * OnReceived for each new one. Start creates or opens the section along with the same named mutex
 * and events the writer uses. The read thread waits once for the writer's connect event, then
 * repeatedly takes the mutex and reads a record from offset 0, skipping it unless its index is
 * higher than the last one seen. It then rewinds, sets the read event so the writer can continue,
 * and releases the mutex. Stop only clears a flag; the thread frees the handles itself when it
 * leaves its loop.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;
using Zenterix.IPC.WebView.Args;
using BelvaTra.Log;
using System.Diagnostics;

namespace Zenterix.IPC.WebView.MemoryMappedFiles
{
    public class MemoryMappedFileServer
    {

        /// <summary>
        /// Raised on the read thread while the named mutex is held, so the writer stays blocked
        /// until every handler returns.
        /// </summary>
        public event EventHandler<PaintBitUpdatedArgs> OnReceived;


        private MemoryMappedFile mmf;
        private MemoryMappedViewStream mmfstream = null;
        private BinaryReader mmfstreamReader = null;

        private Mutex mutex;
        private EventWaitHandle connectEvent;
        private EventWaitHandle readPaintEvent;

        private Thread readThread;
        bool readThreadRunning = true;

        /// <summary>
        /// Replaced by a new array for each record, so the Buffer handed to OnReceived is not
        /// overwritten by later reads.
        /// </summary>
        private byte[] readBuffer;
        /// <summary>
        /// Size used to create the section and its view, fixed for the life of the server; the
        /// writer's ResetSize asks for Width*Height*4 + 1000 bytes of view.
        /// </summary>
        private long capacity;
        private string name;
        private bool connected = false;
        /// <summary>
        /// Index of the last record accepted; starting at -1 lets the writer's first index, 1,
        /// through.
        /// </summary>
        private long _curLastWrtiteIndex = -1;
        private bool _bIsDebugOutputFile = false;

        public MemoryMappedFileServer(string filename, long size)
        {
            name = filename;
            capacity = size;
        }

        /// <summary>
        /// A background thread, so a read thread blocked on the mutex does not keep the process
        /// alive.
        /// </summary>
        public void Start()
        {
            Init();

            readThread = new Thread(ReadThread);
            readThread.IsBackground = true;
            readThread.Start();
        }

        /// <summary>
        /// Takes effect only when the loop next checks the flag; a thread blocked on the mutex
        /// stays there until the writer releases it.
        /// </summary>
        public void Stop()
        {
            try
            {
                readThreadRunning = false;
            }
            catch (Exception e)
            {
                Trace.WriteLine("[Kmz] MMFServer stop read thread exception : " + e.Message);
            }
        }

        private void Init()
        {
            try
            {
                // Creates the section if it is missing and otherwise opens it; the writer only
                // opens, so this Init must run before the writer's Start.
                mmf = MemoryMappedFile.CreateOrOpen(name, capacity, System.IO.MemoryMappedFiles.MemoryMappedFileAccess.ReadWrite);
                mmfstream = mmf.CreateViewStream(0, capacity);
                mmfstreamReader = new BinaryReader(mmfstream);

                Logging.Impl.Info("mutex = " + name + "_mutex");
                mutex = new Mutex(false, name + "_mutex");
                connectEvent = new EventWaitHandle(false, EventResetMode.ManualReset, name + "_connectEvent");
                readPaintEvent = new EventWaitHandle(false, EventResetMode.ManualReset, name + "_readPaintEvent");

                readBuffer = new byte[0];
            }
            catch (Exception e)
            {
                Trace.WriteLine(string.Format("[Kmz] Error:创建文件映射server失败：{0}", e.Message));
            }
        }

        private void Uninit()
        {
            if (_bIsDebugOutputFile)
            {
                Logging.Impl.Info("Enter");
            }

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
            if (mmfstream != null)
            {
                mmfstream.Dispose();
            }
            if (mmf != null)
            {
                mmf.Dispose();
            }
        }

        private void ReadThread()
        {
            try
            {
                while (readThreadRunning)
                {
                    if (_bIsDebugOutputFile)
                    { 
                        Logging.Impl.Info("MMFServer begin new loop");
                    }
                    // Null handles mean Init failed; the thread then returns without calling
                    // Uninit.
                    if (connectEvent == null || mutex == null)
                    {
                        //清理资源时，会触发此问题
                        Logging.Impl.Info("connectEvent mutex == null?????");
                        return;
                    }
                    if (!connected)
                    {
                        //等待客户端写数据的第一次应答，然后将connected设置为true，以后再不等这个事件了
                        if (_bIsDebugOutputFile)
                        {
                            Logging.Impl.Info("MMFServer connectEvent.WaitOne() begin");
                        }
                        if(connectEvent != null )
                        {
                            // Set once by the writer and never reset, so after this first wait the
                            // event is not waited on again.
                            connectEvent.WaitOne();
                        }
                        connected = true;
                        if (_bIsDebugOutputFile)
                        {
                            Logging.Impl.Info("MMFServer connectEvent.WaitOne() end");
                        }
                    }
                    if (_bIsDebugOutputFile)
                    {
                        Logging.Impl.Info("MMFServer mutex.WaitOne() begin");
                    }
                    if(mutex!= null )
                    {
                        // The writer holds this mutex while it has nothing to send, so this wait
                        // paces the reader to new records.
                        mutex.WaitOne();
                    }
                    if (_bIsDebugOutputFile)
                    {
                        Logging.Impl.Info("MMFServer mutex.WaitOne() end");
                    }

                    if (mmfstreamReader == null)
                    {
                        //清理资源时，会触发此问题
                        Logging.Impl.Info("mmfstreamReader == null?????");
                        return;
                    }

                    long index = mmfstreamReader.ReadInt64();
                    // Same index: the writer has not written since the last read, for example when
                    // this thread retook the mutex first, so nothing is raised.
                    if (index == _curLastWrtiteIndex)
                    {
                        mmfstream.Position = 0;
                    }
                    else  if (index < _curLastWrtiteIndex)
                    {
                        mmfstream.Position = 0;
                        if (_bIsDebugOutputFile)
                        {
                            Logging.Impl.Info(string.Format("PaintUpdate paint Index exception: cur:{0}, ipcIndex={1}", _curLastWrtiteIndex, index));
                        }
                    }
                    else
                    {
                        // Only a rising index is read in full; the fields follow the writer's
                        // order, and ReadBytes(lenght) leaves the stream right after the pixels
                        // for the dirty rectangle.
                        _curLastWrtiteIndex = index;

                        int width = (int)mmfstreamReader.ReadInt32();
                        int height = (int)mmfstreamReader.ReadInt32();
                        int lenght = (int)mmfstreamReader.ReadInt32();

                        readBuffer = mmfstreamReader.ReadBytes(lenght);

                        int dirtyX = mmfstreamReader.ReadInt32();
                        int dirtyY = mmfstreamReader.ReadInt32();
                        int dirtyW = mmfstreamReader.ReadInt32();
                        int dirtyH = mmfstreamReader.ReadInt32();
                        
                        PaintBitUpdatedArgs args = new PaintBitUpdatedArgs
                        {
                            Buffer = readBuffer,
                            Width = width,
                            Height = height,
                            DirtyX = dirtyX,
                            DirtyY = dirtyY,
                            DirtyW = dirtyW,
                            DirtyH = dirtyH,
                            PaintIndex = index
                        };
                        // A zero-length record is consumed without an event: a zero-filled section
                        // read as index 0 passes the -1 check but has width, height and length 0.
                        if(lenght > 0)
                        {
                            if (_bIsDebugOutputFile)
                            {
                                Logging.Impl.Info(string.Format("MMFServer OnReceived PaintIndex:{0}",  index));
                            }
                            OnReceived?.Invoke(this, args);
                        }
                        
                    }

                    //存储完proto，将读取指针重置为0
                    mmfstream.Position = 0;
                    if (_bIsDebugOutputFile)
                    {
                        Logging.Impl.Info(string.Format("MMFServer release mutex! paintIndex:{0} ", index));
                    }
  
                    // Set before the mutex is released, so the writer waiting on this event wakes
                    // and then waits on the mutex.
                    if(readPaintEvent!= null)
                    {
                        readPaintEvent.Set();
                    }
                    if(mutex!= null)
                    {
                        mutex.ReleaseMutex();//读取并处理完了数据，出读取区
                    }
                }
                Logging.Impl.Info("MMFServer ReadThread exit loop!");
                Uninit();
            }
            catch (Exception e)
            {
                // Any failure unblocks the writer and releases the mutex, then frees the handles;
                // reading stops for good.
                readPaintEvent.Set();
                mutex.ReleaseMutex();//因为在读数据过程中，如果服务端断开了连接，则需要关闭写入的锁
                Logging.Impl.Exception("MMFServer readThread exception : " + e.Message);
                Trace.WriteLine("[Kmz] Error:文件映射内存读取数据异常：" + e.Message);
                Uninit();
            }
        }

    }
}
