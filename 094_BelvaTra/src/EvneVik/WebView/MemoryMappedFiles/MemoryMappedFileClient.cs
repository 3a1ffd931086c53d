/*
 * Streams rendered frames to another process through a named shared-memory mapping. Send merges
 * each frame update into a full-frame copy, grows the mapping when a frame no longer fits, and
 * queues the update. A dedicated thread started by Start opens the mapping and named sync objects,
 * then loops. Each pass takes the named mutex, dequeues one update, writes it as a record at
 * offset 0, releases the mutex and waits for the reader to signal readPaintEvent before writing
 * the next record. Writer and reader find the mapping, mutex and events by the same base name, and
 * Stop ends the loop and disposes the handles.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;
using EvneVik.WebView.Args;

/// <summary>
/// 共享内存
/// writeTasks绘制队列，用于快速存储当前数据
/// 写入内存后，会等待其它线程的读取，然后再继续发送
/// </summary>
namespace EvneVik.WebView.MemoryMappedFiles;

public class MemoryMappedFileClient
{
    private MemoryMappedFile? mmf;
    private MemoryMappedViewAccessor? mmfAccessor;
    /// <summary>
    /// mmfstream and mmfstreamWrite carry every record; the stream position is put back to 0 after
    /// each one, so each record overwrites the previous one.
    /// </summary>
    private MemoryMappedViewStream? mmfstream;
    private BinaryWriter? mmfstreamWrite;
    /// <summary>
    /// Named mutex shared with the reader; held while a record is written and while ResetSize
    /// reopens the views.
    /// </summary>
    private Mutex? mutex;
    /// <summary>
    /// Pending frame updates, guarded by locking the queue itself because Send and the write thread
    /// both use it.
    /// </summary>
    private Queue<PaintBitUpdatedArgs> writeTasks = new Queue<PaintBitUpdatedArgs>();
    /// <summary>
    /// Cleared by Stop to end both loops in WriteThread.
    /// </summary>
    private bool writeThreadRunning = true;
    /// <summary>
    /// connectEvent is set once, on the first mutex acquisition. readPaintEvent is reset before
    /// each record is released and then awaited, so the reader sets it when done. workThreadEvent
    /// wakes the write thread when Send queues work.
    /// </summary>
    private EventWaitHandle? connectEvent;
    private EventWaitHandle? readPaintEvent;
    private EventWaitHandle? workThreadEvent;
    private Thread? writeThread;

    /// <summary>
    /// Starts at the constructor size and only grows, through ResetSize.
    /// </summary>
    private long capacity;  // 共享内存容量大小
    private string name;
    /// <summary>
    /// Full-frame copy of the latest image at 4 bytes per pixel, updated by every Send and used to
    /// rebuild one full frame when the queue is dropped.
    /// </summary>
    private byte[]? _osrImageData;
    private int _osrImageWidth = 0;
    private int _osrImageHeight = 0;
    private bool _outputLog = false;
    // 连接服务器
    private bool connected = false;

    // 最后写入的序号
    private long _writeIndex = 0;

    /// <summary>
    /// Only stores the mapping name and starting size; nothing is opened until the write thread
    /// runs Init.
    /// </summary>
    public MemoryMappedFileClient(string filename, long size)
    {
        name = filename;
        capacity = size;
    }

    // 开启数据绘制处理线程
    public void Start()
    {
        // Init runs on this new thread, so Start returns before the mapping is open.
        writeThread = new Thread(WriteThread);
        writeThread.Start();
    }

    // 关闭数据绘制线程
    public void Stop()
    {
        try
        {
            // The flag is cleared before the thread is woken, so a thread waiting in
            // SuspendWriteThread sees it on waking.
            writeThreadRunning = false;
            ResumeWriteThread();
            // Waits at most five seconds; Uninit runs whether or not the thread has ended.
            writeThread!.Join(5*1000);
            Uninit();
        }
        catch (Exception ex)
        {
            Trace.WriteLine("[Kov] MMFClient stop write thread exception : " + ex.Message);
            Logging.Exception("MMFClient stop write thread exception : " + ex.Message);
        }
    }

    private void Init()
    {
        int tryTimes = 0;
        while (true)
        {
            try
            {
                // Opens but never creates the mapping, so the other process must have made it
                // first. A failed open is retried once a second, and after 20 failures the whole
                // process exits with code -1.
                mmf = MemoryMappedFile.OpenExisting(name, MemoryMappedFileRights.FullControl);
                if (mmf != null)
                {
                    mmfAccessor = mmf.CreateViewAccessor(0, capacity);
                    // A size of 0 makes the stream view reach to the end of the mapping.
                    mmfstream = mmf.CreateViewStream(0, 0);
                    mmfstreamWrite = new BinaryWriter(mmfstream);
                    Logging.Info("mutex = " + name + "_mutex");
                    // The mutex and events are named from the mapping name plus fixed suffixes, so
                    // the reader uses the same kernel objects. The connect and read events are
                    // manual-reset and the work event is auto-reset.
                    mutex = new Mutex(false, name + "_mutex");
                    connectEvent = new EventWaitHandle(false, EventResetMode.ManualReset, name + "_connectEvent");
                    readPaintEvent = new EventWaitHandle(false, EventResetMode.ManualReset, name + "_readPaintEvent");
                    workThreadEvent = new EventWaitHandle(false, EventResetMode.AutoReset, name + "_workThreadEvent");
                    break;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("[Kov] Error:创建文件映射client失败：{0}", ex.Message));
                Logging.Exception("创建文件映射client失败 exception : " + ex.Message);
            }

            tryTimes++;
            if (tryTimes >= 20)
            {
                Logging.Exception("创建文件映射client失败 超过20次 退出进程");
                Environment.Exit(-1);
                break;
            }

            Thread.Sleep(1*1000);
        }
    }

    private void Uninit()
    {
        try
        {
            if (connectEvent != null)
                connectEvent.Dispose();
            if (readPaintEvent != null)
                readPaintEvent.Dispose();
            if (mutex != null)
                mutex.Dispose();

            if (mmfAccessor != null)
                mmfAccessor.Dispose();
            if (mmfstream != null)
                mmfstream.Dispose();
            if (mmf != null)
                mmf.Dispose();
            if (mmfstreamWrite != null)
                mmfstreamWrite.Close();

        }
        catch (Exception ex)
        {
            Trace.WriteLine("[Kov] MMFClient Uninit exception : " + ex.Message);
            Logging.Exception("MMFClient Uninit exception : " + ex.Message);
        }
    }

    // 扩大容量
    public void ResetSize(long newSize)
    {
        // A newSize at or below capacity is ignored. The mutex keeps the reader out while the
        // views are torn down and reopened over the same name. OpenExisting can't enlarge the
        // mapping, so if it is smaller than newSize the view calls throw, the error is logged and
        // capacity keeps its old value.
        if (capacity < newSize)
        {
            bool owned = false;
            try
            {
                mutex!.WaitOne();
                // owned records that WaitOne returned, so finally releases only a mutex this call
                // holds.
                owned = true;
                if (mmfAccessor != null)
                    mmfAccessor.Dispose();
                if (mmfstream != null)
                    mmfstream.Dispose();
                if (mmf != null)
                    mmf.Dispose();
                if (mmfstreamWrite != null)
                    mmfstreamWrite.Close();

                mmf = MemoryMappedFile.OpenExisting(name, MemoryMappedFileRights.FullControl);
                mmfAccessor = mmf.CreateViewAccessor(0, newSize);
                mmfstream = mmf.CreateViewStream(0, newSize);
                mmfstreamWrite = new BinaryWriter(mmfstream);
                capacity = newSize;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("ResetSize exception : " + ex.Message);
                Logging.Exception("ResetSize exception : " + ex.Message);
            }
            finally
            {
                if (owned)
                    mutex!.ReleaseMutex();
            }
        }
    }

    // 向写入任务队列中插入任务
    public void Send(PaintBitUpdatedArgs task)
    {
        if (_outputLog) Logging.Info("Enter");
        try
        {
            // A null task is logged and dropped.
            if (task == null)
            {
                Logging.Error("task == null");
                return;
            }
            if (_outputLog) Logging.Info("Begin enter lock");
            // The snapshot is updated before queueing, so it already includes this update if the
            // queue is replaced below.
            UpdataGlobalImage(task);

            lock (writeTasks)
            {
                // The limit is 104857600 divided by the frame size in bytes, which is 100 MiB of
                // full frames. A 1920x1080 frame is 8,294,400 bytes, giving a limit of 12 queued
                // updates. Past it, all pending updates are discarded and replaced by one
                // full-frame update built from the snapshot, which already holds their changes.
                if ((writeTasks.Count) > 104857600 / _osrImageData!.Length)
                {
                    writeTasks.Clear();

                    PaintBitUpdatedArgs bmpMsg = new PaintBitUpdatedArgs();
                    bmpMsg.Width = _osrImageWidth;
                    bmpMsg.Height = _osrImageHeight;
                    // The snapshot is copied, so later updates to it don't change the queued
                    // message.
                    bmpMsg.Buffer = new byte[_osrImageData!.Length];
                    MemoryStream stm = new MemoryStream(bmpMsg.Buffer);
                    stm.Write(_osrImageData, 0, _osrImageData.Length);
                    bmpMsg.DirtyX = 0;
                    bmpMsg.DirtyY = 0;
                    bmpMsg.DirtyW = _osrImageWidth;
                    bmpMsg.DirtyH = _osrImageHeight;

                    writeTasks.Enqueue(bmpMsg);
                }
                else
                {
                    writeTasks.Enqueue(task);
                }
            }
            if (_outputLog) Logging.Info("End enter lock " + writeTasks.Count);
            // Wakes the write thread in case it is waiting for work.
            ResumeWriteThread();
        }
        catch (Exception e)
        {
            Trace.WriteLine("[Kov] MMFClient Send exception : " + e.Message);
            Logging.Exception("MMFClient Send exception : " + e.Message);
        }
    }


    void UpdataGlobalImage(PaintBitUpdatedArgs task)
    {
        int bufferLen = task.Width * task.Height * 4;
        try
        {
            // Frames take 4 bytes per pixel, and 1000 extra bytes leave room for the 36 bytes of
            // header fields written with each record. For example, 800x600 gives 1,920,000 bytes
            // and a required capacity of 1,921,000.
            if ((bufferLen + 1000) > capacity)
            {
                ResetSize(bufferLen + 1000);
            }
            // A first frame or a change in byte size rebuilds the snapshot from the first
            // bufferLen bytes of this update, which must therefore be a full frame; a shorter
            // buffer throws and is only logged.
            if (_osrImageData == null || _osrImageData.Length != bufferLen)
            {
                _osrImageData = new byte[bufferLen];
                MemoryStream memStreamChrome = new MemoryStream(_osrImageData);
                memStreamChrome.Write(task.Buffer, 0, bufferLen);
                memStreamChrome.Flush();
                memStreamChrome.Close();
                _osrImageWidth = task.Width;
                _osrImageHeight = task.Height;
            }
            else
            {
                // A dirty rectangle covering the whole frame is copied in one write.
                if (task.DirtyW == task.Width && task.DirtyH == task.Height)
                {
                    MemoryStream memStreamChrome = new MemoryStream(_osrImageData);
                    memStreamChrome.Write(task.Buffer, 0, task.Buffer.Length);
                    memStreamChrome.Flush();
                    memStreamChrome.Close();
                }
                else
                {
                    Stream updataStream = new MemoryStream(_osrImageData);
                    // Otherwise the update buffer holds only the dirty rectangle, packed at
                    // DirtyW*4 bytes per row, and each row is copied to its place in the frame.
                    // With Width 800, DirtyX 10, DirtyY 20 and DirtyW 100, row 0 goes to 10*4 +
                    // 20*800*4 = 64,040 from source offset 0, and row 1 goes to 67,240 from offset
                    // 400.
                    for (int i = 0; i < task.DirtyH; i++)
                    {
                        int pos = ((task.DirtyX) * 4) + ((i + task.DirtyY) * task.Width) * 4;
                        updataStream.Seek(pos, SeekOrigin.Begin);
                        updataStream.Write(task.Buffer, i * task.DirtyW * 4, task.DirtyW * 4);
                    }
                    updataStream.Flush();
                    updataStream.Close();
                }
            }
        }
        catch (Exception e)
        {
            Trace.WriteLine("UpdataGlobalImage exception : " + e.Message);
            Logging.Exception("UpdataGlobalImage exception: " + bufferLen + " " + e.Message);
        }
    }

    // 数据写入线程 主要操作共享内存
    private void WriteThread()
    {
        try
        {
            // Blocks until the mapping opens or the process exits.
            Init();
            while (writeThreadRunning)
            {
                if (mutex != null)
                {
                    if (_outputLog) Logging.Info("MMFClient mutex.WaitOne() begin");
                    // Blocks until the reader releases the mutex.
                    mutex.WaitOne();
                    if (_outputLog) Logging.Info("MMFClient mutex.WaitOne() end");
                    // client连接上之后设置connectEvent
                    if (!connected)
                    {
                        if (_outputLog) Logging.Info("MMFClient set connectEvent!");
                        // connectEvent is manual-reset, so after this one Set it stays signaled
                        // for the reader.
                        connectEvent!.Set();
                        connected = true;
                    }
                    // 取出任务
                    PaintBitUpdatedArgs? task = null;
                    // The mutex stays held while waiting for work here, so the reader can't take
                    // it until an update arrives or the 30-second wait times out. A timeout leaves
                    // task null, and the loop still releases the mutex and waits for
                    // readPaintEvent below.
                    while (writeThreadRunning)
                    {
                        if (_outputLog) Logging.Info("Begin enter lock");
                        lock (writeTasks)
                        {
                            if (writeTasks.Count > 0)
                            {
                                task = writeTasks.Dequeue();
                            }
                        }
                        if (_outputLog) Logging.Info("End enter lock");
                        if (task != null) break;
                        // 若取不出任务则挂起线程
                        if (!SuspendWriteThread())
                        {
                            Logging.Exception("SuspendWriteThread Time out");
                            break;
                        }
                    }
                    // Reset while the mutex is still held, so a signal left from the previous
                    // record can't let the wait below pass before the reader has taken this one.
                    readPaintEvent!.Reset();
                    // 处理任务
                    if (task != null)
                    {
                        // step 1: Client 写数据到内存映射文件
                        mmfstreamWrite!.Write(++_writeIndex);
                        // The record at offset 0 is a long sequence number that starts at 1 and
                        // rises by one per record, then int width, int height, int buffer length,
                        // the buffer bytes, and finally int DirtyX, DirtyY, DirtyW and DirtyH.
                        mmfstreamWrite.Write(task.Width);
                        mmfstreamWrite.Write(task.Height);
                        mmfstreamWrite.Write(task.Buffer.Length);
                        mmfstreamWrite.Write(task.Buffer);
                        mmfstreamWrite.Write(task.DirtyX);
                        mmfstreamWrite.Write(task.DirtyY);
                        mmfstreamWrite.Write(task.DirtyW);
                        mmfstreamWrite.Write(task.DirtyH);

                        // Rewinds so the next record overwrites this one at offset 0 instead of
                        // following it.
                        mmfstream!.Position = 0;
                    }

                    if (_outputLog) Logging.Info("MMFClient release mutex! index:" + _writeIndex);
                    mutex.ReleaseMutex();
                    // 写入结束,等待read线程读取数据
                    if (_outputLog) Logging.Info("MMFClient readPaintEvent.WaitOne() begin");
                    // Waits with no timeout for the reader to set readPaintEvent; the next record
                    // is not written until then.
                    readPaintEvent!.WaitOne();
                    if (_outputLog) Logging.Info("MMFClient readPaintEvent.WaitOne() end");
                }
                else
                {
                    Thread.Sleep(100);
                }
            }
        }
        catch (Exception ex)
        {
            // On any failure the thread ends. It gives back the mutex if it holds it, where an
            // ApplicationException means it did not, and it sets readPaintEvent.
            if (mutex != null)
            {
                try
                {
                    mutex.ReleaseMutex();
                }
                catch (ApplicationException) { }
                catch (ObjectDisposedException) { }
            }
            if (readPaintEvent != null)
                readPaintEvent.Set();
            Logging.Exception("MMFClient writeThread exception : " + ex.Message);
            Trace.WriteLine("[Kov] Error:文件映射内存写入数据异常：" + ex.Message);
        }
    }

    private bool SuspendWriteThread()
    {
        if (_outputLog) Logging.Info("Enter");
        if (_outputLog) Logging.Info("MMFClient workThreadEvent.WaitOne() begin");
        // Returns false if no wakeup comes within 30 seconds.
        bool waitResult = workThreadEvent!.WaitOne(30*1000);
        if (_outputLog) Logging.Info("MMFClient workThreadEvent.WaitOne() end");
        return waitResult;
    }

    private void ResumeWriteThread()
    {
        if (_outputLog) Logging.Info("Enter");
        // Does nothing before Start or after the thread has ended.
        if (writeThread == null)
        {
            return;
        }

        // The event is AutoReset and stays set until the next wait, so a wakeup sent while the
        // worker is busy is not lost.
        if (writeThread.IsAlive)
        {
            if (_outputLog) Logging.Info("MMFClient set workThreadEvent");
            workThreadEvent?.Set();
        }
    }
}
