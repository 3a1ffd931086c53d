/*
 * Client end of a two-pipe link on the local machine: it reads from the pipe named sName and
 * writes to sName + "_1", the reverse of PipeServer's naming. Connect builds both streams and a
 * 10-second timeout timer, then StartConnect queues two thread-pool items. One item connects the
 * read pipe and loops over length-prefixed frames, handing each decoded envelope to another pool
 * thread that raises an event by kind. The other item connects the write pipe, sets bIsWriteOk,
 * raises EventConnected and starts an 800 ms heartbeat. Each incoming heartbeat restarts the
 * timeout timer, and ten seconds without one raises EventTimeout. close sets bClose, closes both
 * streams and stops the timers.
 */
using System;
using System.Text;
using System.Timers;

using System.IO.Pipes;
using System.Diagnostics;
using System.Threading;

using Wup;
using OblaRa;
using Wup.Jce;
using System.Linq;
using Timer = System.Timers.Timer;



namespace Zenterix.IPC
{
    /// <summary>
    /// Carries no data; it only signals that a frame could not be read and the read loop has
    /// stopped.
    /// </summary>
    public class ErrorArgs : EventArgs
    {

    }

    public class PipeClient
    {
        string sReadName = "";
        string sWriteName = "";
        NamedPipeClientStream readPipe;
        NamedPipeClientStream writePipe;

        public event EventHandler EventConnected;
        public event EventHandler EventTimeout;
        public event EventHandler<ErrorArgs> EventError;
        public event EventHandler<RecvArgs> EventTafPush;
        public event EventHandler<RecvArgs> EventTafRsp;
        public event EventHandler<RecvArgs> EventBusiness;

        /// <summary>
        /// Becomes true only after the write pipe connects; until then Send drops every message.
        /// </summary>
        bool bIsWriteOk = false;
        Timer timeoutTimer;
        Timer heartbeatTimer;
        /// <summary>
        /// Checked before each frame is read, so setting it ends the read loop at its next
        /// iteration.
        /// </summary>
        bool bClose = false;


        public void Connect(string sName)
        {
            try
            {
                Trace.WriteLine(string.Format("dev: 连接管道Connect ..... "));
                // 设置 读管道名称  和 写管道名称 
                this.sReadName = sName;
                // The "_1" suffix pairs with PipeServer, which reads on sName + "_1" and writes on
                // sName, so the client's write pipe is the server's read pipe.
                this.sWriteName = sReadName + "_1";
                this.bClose = false;

                // "." names the local machine; both streams allow in/out, although each is used in
                // one direction only.
                this.readPipe = new NamedPipeClientStream(".", sReadName, PipeDirection.InOut);
                this.writePipe = new NamedPipeClientStream(".", sWriteName, PipeDirection.InOut);

                // The timer and its handler are created only once, so repeated Connect calls reuse
                // them and do not stack extra Elapsed handlers.
                if (timeoutTimer == null)
                {
                    // 超时设置 10s
                    timeoutTimer = new Timer(10000);
                    // The countdown starts with the first heartbeat received, not here, because
                    // only the receive path calls Start.
                    timeoutTimer.Elapsed += (s, e) =>
                    {
                        try
                        {
                            Trace.TraceInformation("管道超时。。。。。。。。。。。。");
                            // Stopping first makes the event fire once per silence; the next
                            // heartbeat received restarts the timer.
                            timeoutTimer.Stop();

                            // Subscribers get a null EventArgs.
                            if (EventTimeout != null) EventTimeout(this, null);
                        }
                        catch
                        {

                        }
                    };
                }

                
                // Returns at once; both connections complete later on pool threads.
                this.StartConnect();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("dev: 管道Connect ...{0}", ex.Message);

            }
        }
        /// <summary>
        /// Serialization and the write run on a pool thread, so the call returns at once and two
        /// Send calls may reach the pipe in either order.
        /// </summary>
        public void Send<PIPEObj>(PIPEObj obj)
        {
            try
            {
                // Messages sent before the write pipe connects, and null messages, are dropped
                // without notice.
                if (obj == null || bIsWriteOk == false)
                    return;

                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        PipeProtocol proto = new PipeProtocol();
                        bool bValid = false;
                        // The envelope kind comes from the runtime type; only heartbeats, Taf
                        // requests and business messages are recognized, and any other type leaves
                        // bValid false so nothing is written.
                        if (state is SecHeartBeat)
                        {
                            // 心跳
                            proto.lUri = (long)kPipeProtocol.kPackTypeHeartBeat;
                            proto.vData = (state as SecHeartBeat).RespToBytes().ToList();

                            bValid = true;
                        }
                        else if (state is SecTafReq)
                        {
                            // 请求
                            proto.lUri = (long)kPipeProtocol.kPackTypeTafReq;
                            proto.vData = (state as SecTafReq).RespToBytes().ToList();

                            bValid = true;
                        }
                        else if (state is SecBusiness)
                        {
                            proto.lUri = (long)kPipeProtocol.kPackTypeBusiness;
                            proto.vData = (state as SecBusiness).RespToBytes().ToList();

                            bValid = true;
                        }

                        if (bValid)
                        {
                            // 序列化数据 长度为 byte[].length + sizeof(int)
                            byte[] data = proto.RespToBytes();
                            // Example: a 20-byte envelope gives a 24-byte frame whose first 4
                            // bytes hold 24, because the prefix counts itself; ReadArgs subtracts
                            // 4 to get the 20-byte body.
                            byte[] dataN = new byte[data.Length + sizeof(int)];
                            // BitConverter uses the machine byte order, the same order
                            // BitConverter.ToInt32 expects on the reading side.
                            byte[] dataLen = BitConverter.GetBytes(data.Length + sizeof(int));
                            Array.Copy(dataLen, 0, dataN, 0, dataLen.Length);
                            Array.Copy(data, 0, dataN, sizeof(int), data.Length);


                            

                            // 读写
                            lock (this.writePipe)
                            {
                                // Holding the lock for the whole write stops concurrent pool items
                                // from interleaving bytes of different frames.
                                this.writePipe.Write(dataN, 0, dataN.Length);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            Trace.WriteLine(string.Format("Error:管道发送数据异常：{0}", ex.Message));
                        }
                        catch
                        {

                        }
                    }
                }, obj);
            }
            catch { }
        }



        /// <summary>
        /// The read and write connections are made by separate pool items, so they complete
        /// independently and in either order.
        /// </summary>
        private void StartConnect()
        {
            try
            {

                // 读管道
                ThreadPool.QueueUserWorkItem((state) =>
                {
                  try
                  {
                    Trace.WriteLine(string.Format("dev: 开始连 ..."));
                    // Blocks with no timeout until the server side of this pipe is available.
                    readPipe.Connect();
                    Trace.WriteLine(string.Format("dev: 连接管道Connect OK..... "));
                    while (!bClose)
                    {

                        // Blocks until a full frame arrives or the stream fails.
                        ReadArgs ra = ReadArgs.GenerateReadArgsFromStream(readPipe);
                        // A null result means a short header, a bad length, a truncated body or an
                        // exception. The client raises EventError and stops reading, but does not
                        // close or reconnect on its own.
                        if (ra == null)
                        {
                            ErrorArgs error = new ErrorArgs();

                            // 系统错误
                            if (this.EventError != null)
                                this.EventError(this, error);
                            break;
                        }

                        // Each frame is handled on its own pool thread so the loop can read the
                        // next frame at once; handlers can therefore run concurrently and out of
                        // order.
                        ThreadPool.QueueUserWorkItem((obj) =>
                        {
                            try
                            {
                                ReadArgs ra1 = obj as ReadArgs;
                                if (ra1 == null)
                                    return;

                                // Empty frames are ignored.
                                if (ra1.ByteBuf != null && ra1.ByteBuf.Length > 0)
                                {
                                    // 反序列化 
                                    PipeProtocol proto = ra1.ByteBuf.ByteToResp<PipeProtocol>();

                                    // The payload is copied to an array before the switch, even
                                    // for heartbeats, whose payload is not used.
                                    RecvArgs arg = new RecvArgs() { vData = proto.vData.ToArray() };
                                    // Kinds without a case, including Taf requests, fall to
                                    // default and are dropped.
                                    switch ((kPipeProtocol)proto.lUri)
                                    {
                                        case kPipeProtocol.kPackTypeHeartBeat:
                                            {
                                                // Timeout reset 超时时间
                                                if (this.timeoutTimer != null)
                                                {
                                                    // Stopping before starting restarts the countdown
                                                    // from the full 10 seconds; this is what keeps the
                                                    // timeout from firing while heartbeats keep
                                                    // arriving.
                                                    if (this.timeoutTimer.Enabled == true)
                                                        this.timeoutTimer.Stop();
                                                    this.timeoutTimer.Start();
                                                }
                                            }
                                            break;
                                        case kPipeProtocol.kPackTypeTafRsp:
                                            {
                                                if (this.EventTafRsp != null)
                                                    this.EventTafRsp(this, arg);
                                            }
                                            break;
                                        case kPipeProtocol.kPackTypeTafPush:
                                            {
                                                if (this.EventTafPush != null)
                                                    this.EventTafPush(this, arg);
                                            }
                                            break;
                                        case kPipeProtocol.kPackTypeBusiness:
                                            {
                                                if (this.EventBusiness != null)
                                                    this.EventBusiness(this, arg);
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }

                            }
                            catch (Exception ex)
                            {

                                Trace.WriteLine("dev: 开始连 error...{0}", ex.Message);

                            }
                        }, ra);
                    }
                  }
                  catch (Exception ex)
                  {
                      try
                      {
                          Trace.WriteLine("dev: 开始连 error...{0}", ex.Message);
                      }
                      catch { }
                  }
                });

                // 写管道
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        // Blocks until the server's read pipe accepts the connection.
                        writePipe.Connect();

                        // The flag is set before EventConnected fires so that handlers of that
                        // event can call Send right away.
                        bIsWriteOk = true;

                        if (EventConnected != null)
                            EventConnected(this, null);

                        // 心跳定时器
                        if (heartbeatTimer == null)
                        {
                            // 超时设置
                            heartbeatTimer = new Timer(800);
                            heartbeatTimer.Elapsed += (s, e) =>
                            {
                                try
                                {
                                    if (this.bIsWriteOk)
                                        this.Send<SecHeartBeat>(new SecHeartBeat());
                                }
                                catch
                                {

                                }
                            };

                        }
                        // Started after every successful connect, including when the timer already
                        // existed from an earlier Connect.
                        heartbeatTimer.Start();
                    }
                    catch { }
                });
            }
            catch { }
        }
        /// <summary>
        /// Closing the streams unblocks any pending read; that read then yields null from ReadArgs,
        /// which also ends the loop, so EventError may still fire during close.
        /// </summary>
        public void close()
        {
            this.bClose = true;

            try
            {
                // Each close has its own try so a failure on one stream does not stop the other
                // from closing.
                readPipe.Close();
            }
            catch { }

            try
            {
                writePipe.Close();
            }
            catch { }

            if (this.timeoutTimer != null && this.timeoutTimer.Enabled == true)
                this.timeoutTimer.Stop();

            // The timers are stopped but kept, so a later Connect reuses them.
            if (this.heartbeatTimer != null)
                this.heartbeatTimer.Stop();
        }
    }
}
