/*
 * Server end of the two-pipe link: CreatePipe opens a write server on sName and a read server on
 * sName + "_1", then StartPipeListon queues one pool item per pipe. The write item waits for a
 * client, sets bWriteConnected, raises EventConnected, and starts the 10-second timeout timer and
 * the 800 ms heartbeat. The read item waits for a client and loops over length-prefixed frames,
 * handing each one to a pool thread. There, heartbeats restart the timeout, Taf requests are
 * forwarded to Impl.NetRequest with a callback that sends back a SecTafRsp, and business frames
 * raise EventBusiness. Send frames five message kinds the same way as the client and writes under
 * writeLock. SetRecvPush forwards pushes from Impl as SecTafPush frames.
 */
using System;
using System.Text;
using System.IO.Pipes;
using System.Threading;
using System.Timers;

using System.Diagnostics;


using static Zenterix.MessageBus.NetImpl;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdLog;

using OblaRa;
using Wup;
using System.Linq;
using Timer = System.Timers.Timer;


namespace Zenterix.IPC
{
    public class PipeServer
    {
        NamedPipeServerStream pipeWriteServer;
        NamedPipeServerStream pipeReadServer;

        string sWriteName;
        string sReadName;

        /// <summary>
        /// Set true once a client connects to the write pipe and false when the read loop fails; it
        /// gates both Send and the heartbeat.
        /// </summary>
        public bool bWriteConnected = false;
        public bool bReadConnected = false;
        /// <summary>
        /// Tracks whether Impl_EventArgsPush is subscribed, so enabling push twice does not add a
        /// second handler.
        /// </summary>
        bool bRecvPush = false;
        public bool bClientPlus = false;

        public event EventHandler EventConnected;
        public event EventHandler EventTimeout;
        public event EventHandler<ErrorArgs> EventError;

        public event EventHandler<RecvArgs> EventBusiness;

        Timer timeoutTimer;
        Timer heartbeatTimer;
        /// <summary>
        /// Dedicated lock object for writes, so concurrent Send items each write a whole frame.
        /// </summary>
        private readonly object writeLock = new object();
        

        #region 外部接口供网页调用
        /// <summary>
        /// 创建管道
        /// </summary>
        /// <param name="sName"></param>
        public void CreatePipe(string sName)
        {
            try
            {
                // 这里需要2个管道 读和写
                // sName 为写管道名称  sName + "_1" 为读管道名称
                this.sWriteName = sName;
                // The client connects its write stream to this "_1" pipe and its read stream to
                // sName.
                this.sReadName = sName + "_1";

                // The arguments allow up to two server instances with this name, byte-stream mode,
                // an asynchronous handle, and in/out buffer size hints of 1 byte.
                pipeWriteServer = new NamedPipeServerStream(this.sWriteName,PipeDirection.InOut, 2, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);
                pipeReadServer = new NamedPipeServerStream(this.sReadName, PipeDirection.InOut, 2, PipeTransmissionMode.Byte, PipeOptions.Asynchronous, 1, 1);

                if (timeoutTimer == null)
                {
                    // 超时设置 10s
                    timeoutTimer = new Timer(10000);
                    // The handler only posts a log message and does not stop the timer; as an
                    // auto-reset timer it repeats every 10 seconds until a heartbeat restarts it
                    // or ClosePipe stops it.
                    timeoutTimer.Elapsed += (s, e) =>
                    {
                        try
                        {
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog("管道心跳超时 ...", true));
                        }
                        catch { }
                    };
                }

                Trace.WriteLine("dev: 创建管道 OK ...{0}");

                // Returns at once; waiting for clients happens on pool threads.
                this.StartPipeListon();

                

            }
            catch(Exception ex)
            {
                Trace.WriteLine("dev: 创建管道 SB....{0}", ex.ToString());
            }
        }

        /// <summary>
        /// 关闭管道
        /// </summary>
        public void ClosePipe()
        {
            // Closing the streams makes any pending WaitForConnection or read on the pool threads
            // fail, and those failures are caught there; the heartbeat timer is not stopped here.
            try
            {
                if (pipeWriteServer != null)
                    this.pipeWriteServer.Close();
                if (pipeReadServer != null)
                    this.pipeReadServer.Close();

                if (this.timeoutTimer != null && this.timeoutTimer.Enabled == true)
                    this.timeoutTimer.Stop();
            }
            catch { }
        }
        /// <summary>
        /// 接收推送
        /// </summary>
        /// <param name="bRecv"></param>
        public void SetRecvPush(bool bRecv)
        {
            // true subscribes only when not already subscribed; false unsubscribes and clears the
            // flag.
            if (bRecv == true && this.bRecvPush == false)
            {
                this.bRecvPush = true;

                Impl.EventArgsPush += Impl_EventArgsPush;
            }
            else if (bRecv == false)
            {
                this.bRecvPush = false;

                Impl.EventArgsPush -= Impl_EventArgsPush;
            }

           
        }

        private void Impl_EventArgsPush(object sender, PushArgs e)
        {
            try
            {
                if (e == null) return;
                // The push's lUri and vData are copied unchanged into the inner message, which
                // Send drops if no client is connected.
                SecTafPush rsp = new SecTafPush() { lUri = e.lUri, vData = e.vData };
                this.Send<SecTafPush>(rsp);
            }
            catch { }
        }
        #endregion


        /// <summary>
        /// 开始监听管道
        /// </summary>
        private void StartPipeListon()
        {
            try
            {
                // 写管道
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {

                        // Blocks until a client opens this pipe, which is the client's read side.
                        pipeWriteServer.WaitForConnection();

                        bWriteConnected = true;
                        if (EventConnected != null)
                            EventConnected(this, null);

                        // Unlike the client, the server starts its timeout countdown on
                        // connection, so a client that never sends heartbeats is logged after 10
                        // seconds.
                        if (timeoutTimer != null)
                            timeoutTimer.Start();
                

                        // 心跳定时器
                        if (this.heartbeatTimer == null)
                        {
                            // 超时设置
                            heartbeatTimer = new Timer(800);
                            heartbeatTimer.Elapsed += (s, e) =>
                            {
                                try
                                {
                                    if (this.bWriteConnected)
                                        this.Send<SecHeartBeat>(new SecHeartBeat());
                                }
                                catch
                                {

                                }
                            };

                            heartbeatTimer.Start();
                        }

                        Trace.WriteLine(string.Format("dev: 管道建立 OK ...."));

                    }
                    catch { }
                });


                // 读数据
                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {

                        // Blocks until a client opens this pipe, which is the client's write side.
                        pipeReadServer.WaitForConnection();

                        bReadConnected = true;

                        // The loop ends only when a frame cannot be read.
                        while (true)
                        {
                            ReadArgs ra = ReadArgs.GenerateReadArgsFromStream(pipeReadServer);
                            // On failure both connection flags are cleared, which stops Send and
                            // the heartbeat, EventError is raised and reading ends. Nothing in
                            // this class listens again unless CreatePipe is called.
                            if (ra == null)
                            {
                                ErrorArgs error = new ErrorArgs();

                                bWriteConnected = false;
                                bReadConnected = false;

                                // 系统错误
                                if (this.EventError != null)
                                    this.EventError(this, error);
                                break;
                            }

                            // Each frame is handled on its own pool thread, so requests can be
                            // processed concurrently and their responses can come back out of
                            // order.
                            ThreadPool.QueueUserWorkItem((obj) =>
                            {
                                try
                                {
                                    ReadArgs ra1 = obj as ReadArgs;

                                    if (ra1.ByteBuf != null && ra1.ByteBuf.Length > 0)
                                    {
                                        // 反序列化 
                                        PipeProtocol proto = ra1.ByteBuf.ByteToResp<PipeProtocol>();

                                        kPipeProtocol kprotocol = (kPipeProtocol)proto.lUri;
                                        switch (kprotocol)
                                        {
                                            case kPipeProtocol.kPackTypeHeartBeat:
                                                {
                                                    // Timeout reset 超时时间
                                                    if (this.timeoutTimer != null)
                                                    {
                                                        if (this.timeoutTimer.Enabled == true)
                                                            this.timeoutTimer.Stop();
                                                        this.timeoutTimer.Start();
                                                    }
                                                }
                                                break;
                                            case kPipeProtocol.kPackTypeTafReq:
                                                {
                                                // The inner request is decoded from the envelope
                                                // payload; if decoding yields null, the frame is
                                                // dropped.
                                                var taf = proto.vData.ToArray().ByteToResp<SecTafReq>();
                                                if (taf == null)
                                                    return;
                                                    TafReq tafreq = new TafReq();
                                                    // iReqMode is cast straight to the request-mode
                                                    // enum.
                                                    tafreq.eReqMode = (TafReq.ReqModeTag)taf.iReqMode;
                                                    tafreq.Pack = new UniPacket();
                                                    // The request's vData is decoded as a UniPacket
                                                    // starting at offset 0.
                                                    tafreq.Pack.Decode(taf.vData.ToArray(), 0);
                                                    // The request id travels as TempObj so the callback
                                                    // can restore it on the response.
                                                    tafreq.TempObj = taf.iReqId;
                                                    // The callback is given the response packet and the
                                                    // stored TempObj. Example: iReqId 7 becomes TempObj
                                                    // 7, is parsed back from "7", sets RequestId 7, and
                                                    // goes out as SecTafRsp.iCode 7 with the re-encoded
                                                    // packet.
                                                    tafreq.act2 = (UniPacket rePack, object temp) =>
                                                    {
                                                        try
                                                        {
                                                            rePack.RequestId = int.Parse(temp.ToString());
                                                            var tafrsp = new SecTafRsp();
                                                            tafrsp.iCode = rePack.RequestId;
                                                            tafrsp.vData = rePack.Encode().ToList();
                                                            this.Send<SecTafRsp>(tafrsp);
                                                        }
                                                        catch { }
                                                    };

                                                    // The response arrives only through act2, on
                                                    // whichever thread invokes it; any exception inside
                                                    // the callback is swallowed.
                                                    Impl.NetRequest(tafreq);
                                                }
                                                break;
                                            case kPipeProtocol.kPackTypeBusiness:
                                                {
                                                    // 客户端是网页 所以可以直接作为i business信息发送 只是就是业务信息
                                                    RecvArgs arg = new RecvArgs() { vData = proto.vData.ToArray() };
                                                    if (this.EventBusiness != null)
                                                        this.EventBusiness(this, arg);
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                }
                                catch { }
                            }, ra);
                        }

                    }
                    catch { }
                });
            }
            catch { }
        }

        #region Send
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <typeparam name="PIPEObj"></typeparam>
        /// <param name="obj"></param>
        public void Send<PIPEObj>(PIPEObj obj)
        {
            try
            {
                // Drops the message when it is null or no client is on the write pipe.
                if (obj == null || bWriteConnected == false)
                    return;

                // A second check on the stream itself, so a pipe that was closed or lost while the
                // flag was still true is also skipped.
                if (this.pipeWriteServer == null || this.pipeWriteServer.CanWrite == false || this.pipeWriteServer.IsConnected == false || this.pipeReadServer.SafePipeHandle == null)
                    return;

                ThreadPool.QueueUserWorkItem((state) =>
                {
                    try
                    {
                        PipeProtocol proto = new PipeProtocol();

                        // The envelope kind comes from the runtime type; the server recognizes
                        // heartbeats, Taf responses, pushes, business messages and Taf requests.
                        if (state is SecHeartBeat)
                        {
                            // 心跳
                            proto.lUri = (long)kPipeProtocol.kPackTypeHeartBeat;
                            proto.vData = (state as SecHeartBeat).RespToBytes().ToList();
                        }
                        else if (state is SecTafRsp)
                        {
                            // 同步返回
                            proto.lUri = (long)kPipeProtocol.kPackTypeTafRsp;
                            proto.vData = (state as SecTafRsp).RespToBytes().ToList();
                        }
                        else if (state is SecTafPush)
                        {
                            // 异步返回
                            proto.lUri = (long)kPipeProtocol.kPackTypeTafPush;
                            proto.vData = (state as SecTafPush).RespToBytes().ToList();
                        }
                        else if (state is SecBusiness)
                        {
                            // 业务信息
                            proto.lUri = (long)kPipeProtocol.kPackTypeBusiness;
                            proto.vData = (state as SecBusiness).RespToBytes().ToList();
                        }
                        else if (state is SecTafReq)
                        {
                            // 请求 虽然业务端不用调用 但 供测试接口调用
                            proto.lUri = (long)kPipeProtocol.kPackTypeTafReq;
                            proto.vData = (state as SecTafReq).RespToBytes().ToList();
                        }

                        // 序列化数据 长度为 byte[].length + sizeof(int)
                        byte[] data = proto.RespToBytes();
                    // Same framing as the client: a 4-byte prefix holding the body length plus 4,
                    // written in the machine byte order.
                    byte[] dataN = new byte[data.Length + sizeof(int)];
                    byte[] dataLen = BitConverter.GetBytes(data.Length + sizeof(int));
                    Array.Copy(dataLen, 0, dataN, 0, dataLen.Length);
                    Array.Copy(data, 0, dataN, sizeof(int), data.Length);

                    // Serializes whole-frame writes across pool threads.
                    lock (writeLock)
                    {
                        this.pipeWriteServer?.Write(dataN, 0, dataN.Length);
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
                            // 应对 在发送时 管道已经被释放
                            // 服务端也在同时重建了管道
                        }
                    }
                }, obj);
            }
            catch { }
        }
        #endregion
    }
}
