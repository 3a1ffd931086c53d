/*
 * Sends data to a client process over a named server pipe. CreatePipe opens the pipe, and a
 * thread-pool worker waits for the client and sets bCanWrite once it connects; until then every
 * send is dropped. Outgoing objects are wrapped in layers. SendToCPlusProtocal picks a numeric
 * iUri for a known type and puts the object's bytes in a ProcessToCPlus. SendToPipeProtocal
 * serializes a TafRsp, ProcessToCPlus or TafPush, Base64-encodes it into a PipeProtocol, and Send
 * writes that with a length prefix while holding a lock on the pipe. The send methods catch and
 * discard their exceptions, so callers get no sign of failure.
 */
using Zenterix.AnchorFrame.TafLocal;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows;
using Wup;
using ExperimentInfo = Zenterix.AnchorFrame.TafLocal.ExperimentInfo;

namespace Zenterix.AnchorFrame.Func
{
    /// <summary>
    /// 写管道
    /// </summary>
    class WritePipeServer
    {

        #region 声明

        /// <summary>
        /// 管道名称
        /// </summary>
        internal string sPipeName { get; set; } = "636450012312287974_2610811718788501";
        /// <summary>
        /// 服务器管道对象
        /// </summary>
        private System.IO.Pipes.NamedPipeServerStream _pipe;

        /// <summary>
        /// 是否可以写数据
        /// </summary>
        bool bCanWrite = false;

        #endregion ~声明

        #region 方法

        /// <summary>
        /// 设置是否可以写数据
        /// </summary>
        internal void SetCanWrite(bool bCan)
        {
            // Send reads this flag on every write. Setting it to false drops every later send
            // until it is set to true again, which the connection worker also does when a client
            // connects.
            try
            {
                bCanWrite = bCan;
            }
            catch { }
        }
        #region 创建管道

        /// <summary>
        /// 建服务端管道
        /// </summary>
        /// <returns></returns>
        internal void CreatePipe(string sName)
        {
            try
            {
                // The given name replaces the default sPipeName, but the pipe is created under
                // that name with "2" appended, so a client has to open sName + "2".
                sPipeName = sName;
                // The arguments ask for two-way direction, at most one server instance with this
                // name, byte stream mode, asynchronous I/O, and 1-byte in and out buffer sizes. If
                // creation fails, for example because an instance with this name already exists,
                // the exception is swallowed and _pipe keeps its previous value.
                _pipe = new System.IO.Pipes.NamedPipeServerStream(sPipeName+"2", System.IO.Pipes.PipeDirection.InOut, 1
                    , System.IO.Pipes.PipeTransmissionMode.Byte, System.IO.Pipes.PipeOptions.Asynchronous, 1, 1);
                if (_pipe != null)
                {
                    StartPipeListon();
                }
            }
            catch (Exception) { }
        }
        #endregion~创建管道

        /// <summary>
        /// 开始pipe监听线程
        /// </summary>
        private void StartPipeListon()
        {
            // WaitForConnection blocks, so it runs on a pool thread rather than on the caller's
            // thread. Send calls this method again after a write failure, so the pipe can accept
            // the next client.
            System.Threading.ThreadPool.QueueUserWorkItem((state) =>
            {
                try
                {
                    _pipe.WaitForConnection();
                    // Send only writes after this point, so data sent before a client connects is
                    // thrown away rather than queued.
                    bCanWrite = true;
                }
                catch (Exception)
                {
                }
            });
        }

        #region SendToTafPush
        /// <summary>
        /// 写推送数据
        /// </summary>
        /// <param name="lUri"></param>
        /// <param name="vData"></param>
        internal void SendToTafPush(long lUri, List<byte> vData)
        {
            try
            {
                // Wraps the push URI and the raw bytes in a TafPush, which SendToPipeProtocal then
                // tags with outer code 3.
                TafPush tafPushObj = new TafPush();
                tafPushObj.lUri = lUri;
                tafPushObj.vData = vData;
                SendToPipeProtocal(tafPushObj);
            }
            catch (Exception)
            { }
        }
        #endregion~SendToTafPush

        #region SendToCPlusProtocal
        /// <summary>
        /// 写命令--
        /// obj对象包含的类有：TafRsp，ProcessToCPlus,TafPush
        /// </summary>
        internal void SendToCPlusProtocal(Object obj)
        {
            try
            {
                // The type checks below use ==, so only the exact class matches and a subclass of
                // one of these types is not recognized. A null obj throws here, the catch drops
                // it, and nothing is sent.
                Type type = obj.GetType();
                ProcessToCPlus processToCPlusObj = new ProcessToCPlus();

                #region 封ProcessToCPlus实体

                // Each branch sets the inner code in iUri: NoticeWindow 4, TokenRsp 2,
                // PresenterInfo 3, LoginState 5, WebSocketState 6, StopLive 7, WebTokenRsp 8,
                // GetPlaneTicketRsp 9, ChangeChannelNotice 10, ActivityDIYRankId 11,
                // ExperimentInfo 13, BusinesConfigs 14. These values are separate from the outer
                // PipeProtocol codes set in SendToPipeProtocal.
                if (type == typeof(NoticeWindow))
                {
                    NoticeWindow noticeWindow = obj as NoticeWindow;
                    if (noticeWindow == null) { return; }
                    processToCPlusObj.iUri = 4;
                    processToCPlusObj.vData = WupHelper.RespToBytes(noticeWindow).ToList();
                }
                else if (type == typeof(TokenRsp))
                {
                    TokenRsp tokenRsp = obj as TokenRsp;
                    if (tokenRsp == null) { return; }
                    processToCPlusObj.iUri = 2;
                    processToCPlusObj.vData = WupHelper.RespToBytes(tokenRsp).ToList();
                }
                else if (type == typeof(WebTokenRsp))
                {
                    WebTokenRsp webTokenRsp = obj as WebTokenRsp;
                    if (webTokenRsp == null) { return; }
                    processToCPlusObj.iUri = 8;
                    processToCPlusObj.vData = WupHelper.RespToBytes(webTokenRsp).ToList();
                }
                else if (type == typeof(PresenterInfo))
                {
                    PresenterInfo presenterInfo = obj as PresenterInfo;
                    if (presenterInfo == null) { return; }
                    processToCPlusObj.iUri = 3;
                    processToCPlusObj.vData = WupHelper.RespToBytes(presenterInfo).ToList();
                    // The log records only the inner code, for example "uri=3" for a
                    // PresenterInfo. The NoticeWindow, TokenRsp and WebTokenRsp branches post no
                    // log.
                    string dlog = string.Format("uri={0}", processToCPlusObj.iUri.ToString());
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(dlog, false));
                }
                else if (type == typeof(LoginState))
                {
                    LoginState loginstate = obj as LoginState;
                    if (loginstate == null) { return; }
                    processToCPlusObj.iUri = 5;
                    processToCPlusObj.vData = WupHelper.RespToBytes(loginstate).ToList();
                    string dlog = string.Format("uri={0}", processToCPlusObj.iUri.ToString());
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(dlog, false));
                }
                else if (type == typeof(Zenterix.AnchorFrame.TafLocal.StopLive))
                {
                    // The fully qualified name selects the TafLocal StopLive type, and only that
                    // exact type reaches this branch.
                    Zenterix.AnchorFrame.TafLocal.StopLive stopLive = obj as Zenterix.AnchorFrame.TafLocal.StopLive;
                    if (stopLive == null) { return; }
                    processToCPlusObj.iUri = 7;
                    processToCPlusObj.vData = WupHelper.RespToBytes(stopLive).ToList();
                    string dlog = string.Format("uri={0}", processToCPlusObj.iUri.ToString());
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(dlog, false));
                }
                else if (type == typeof(GetPlaneTicketRsp))
                {
                    GetPlaneTicketRsp planerspObj = obj as GetPlaneTicketRsp;
                    if (planerspObj == null) { return; }
                    processToCPlusObj.iUri = 9;
                    processToCPlusObj.vData = WupHelper.RespToBytes(planerspObj).ToList();
                    string dlog = string.Format("uri={0}", processToCPlusObj.iUri.ToString());
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(dlog, false));
                }
                else if (type == typeof(ChangeChannelNotice))
                {
                    ChangeChannelNotice changeChannelNoticeObj = obj as ChangeChannelNotice;
                    if (changeChannelNoticeObj == null) { return; }
                    processToCPlusObj.iUri = 10;
                    processToCPlusObj.vData = WupHelper.RespToBytes(changeChannelNoticeObj).ToList();
                    string dlog = string.Format("uri={0}", processToCPlusObj.iUri.ToString());
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(dlog, false));
                }
                else if (type == typeof(ActivityDIYRankId))
                {
                    ActivityDIYRankId actDiyRankIdObj = obj as ActivityDIYRankId;
                    if (actDiyRankIdObj == null) { return; }
                    processToCPlusObj.iUri = 11;
                    processToCPlusObj.vData = WupHelper.RespToBytes(actDiyRankIdObj).ToList();
                    string dlog = string.Format("uri={0}", processToCPlusObj.iUri.ToString());
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(dlog, false));
                }
                else if (type == typeof(ExperimentInfo))
                {
                    // ExperimentInfo here means the TafLocal type, through the using alias at the
                    // top of the file.
                    ExperimentInfo experimentInfoObj = obj as ExperimentInfo;
                    if (experimentInfoObj == null) { return; }
                    processToCPlusObj.iUri = 13;
                    processToCPlusObj.vData = WupHelper.RespToBytes(experimentInfoObj).ToList();
                    string dlog = string.Format("uri={0}", processToCPlusObj.iUri.ToString());
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(dlog, false));
                }
                else if (type == typeof(BusinesConfigs))
                {
                    BusinesConfigs businesConfigsObj = obj as BusinesConfigs;
                    if (businesConfigsObj == null) { return; }
                    processToCPlusObj.iUri = 14;
                    processToCPlusObj.vData = WupHelper.RespToBytes(businesConfigsObj).ToList();
                    string dlog = string.Format("uri={0}", processToCPlusObj.iUri.ToString());
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(dlog, false));
                }
                else if (type == typeof(WebSocketState))
                {
                    WebSocketState webSocketState = obj as WebSocketState;
                    if (webSocketState == null) { return; }
                    processToCPlusObj.iUri = 6;
                    processToCPlusObj.vData = WupHelper.RespToBytes(webSocketState).ToList();
                    string dlog = string.Format("uri={0}", processToCPlusObj.iUri.ToString());
                    Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog(dlog, false));
                }
                #endregion~ProcessToCPlus

                // The wrapped object is passed on as a ProcessToCPlus, so SendToPipeProtocal gives
                // it outer code 4.
                SendToPipeProtocal(processToCPlusObj);
            }
            catch (Exception)
            {
            }
        }
        #endregion ~SendToCPlusProtocal

        #region SendToPipeProtocal

        /// <summary>
        /// 写数据
        /// obj对象包含的类有：TafRsp，ProcessToCPlus,TafPush
        /// </summary>
        internal void SendToPipeProtocal(Object obj)
        {
            try
            {
                // Any type other than the three below leaves temp empty, so nothing is sent.
                Type type = obj.GetType();
                PipeProtocol pipeObj = new PipeProtocol();
                string temp = "";
                #region 封PipeProtocol实体
                // Outer codes: TafRsp is 2, TafPush is 3 and ProcessToCPlus is 4.
                if (type == typeof(TafRsp))
                {
                    TafRsp tafRsp = obj as TafRsp;
                    if (tafRsp != null)
                    {
                        pipeObj.iUri = 2;
                        // vData carries Base64 text, not the raw serialized bytes. For example, 3
                        // serialized bytes become 4 Base64 characters, which are then stored as 4
                        // ASCII bytes.
                        temp = System.Convert.ToBase64String(WupHelper.RespToBytes(tafRsp));
                    }
                }
                else if (type == typeof(ProcessToCPlus))
                {
                    ProcessToCPlus processToCPlus = obj as ProcessToCPlus;
                    if (processToCPlus != null)
                    {
                        pipeObj.iUri = 4;
                        temp = System.Convert.ToBase64String(WupHelper.RespToBytes(processToCPlus));
                    }
                }
                else if (type == typeof(TafPush))
                {
                    TafPush tafPush = obj as TafPush;
                    if (tafPush != null)
                    {
                        pipeObj.iUri = 3;
                        temp = System.Convert.ToBase64String(WupHelper.RespToBytes(tafPush));
                    }
                }
                #endregion ~pipeobj
                // If serialization produces no bytes, the Base64 string is empty and the send is
                // skipped.
                if (temp.Length > 0)
                {
                    pipeObj.vData = Encoding.ASCII.GetBytes(temp).ToList();//要传的值
                    Send(pipeObj);
                }
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        ///SDK通过Service发送数据
        /// </summary>
        internal void SendWithSDKToService(List<byte> vData)
        {
            try
            {
                // Uses outer code 4, the same as ProcessToCPlus, but Base64-encodes the caller's
                // bytes directly with no ProcessToCPlus wrapper. An empty list gives an empty
                // string, so nothing is sent. A null list throws and the exception is swallowed.
                PipeProtocol pipeProtocol = new PipeProtocol();
                string temp = "";
                pipeProtocol.iUri = 4;
                temp = System.Convert.ToBase64String(vData.ToArray());
                if (temp.Length > 0)
                {
                    pipeProtocol.vData = Encoding.ASCII.GetBytes(temp).ToList();//要传的值
                    Send(pipeProtocol);
                }
            }
            catch { }
        }
        #endregion~SendToPipeProtocal

        /// <summary>
        /// 写pipe数据
        /// </summary>
        /// <param name="pipeObj"></param>
        private void Send(PipeProtocol pipeObj)
        {
            try
            {
                if (pipeObj == null)
                {
                    return;
                }
                // While bCanWrite is false the message is dropped and never retried.
                if (bCanWrite)
                {
                    // The frame is a 4-byte length in the machine's byte order, from BitConverter,
                    // followed by the serialized PipeProtocol. The length counts the prefix
                    // itself, so a 20-byte body gives the value 24 and a 24-byte buffer.
                    byte[] bytes = WupHelper.RespToBytes(pipeObj);
                    byte[] buff = new byte[bytes.Length + 4];
                    byte[] buffLen = BitConverter.GetBytes(bytes.Length + 4);
                    Array.Copy(buffLen, 0, buff, 0, buffLen.Length);
                    Array.Copy(bytes, 0, buff, 4, bytes.Length);

                    if (_pipe != null)
                    {
                        // Locking on the pipe object keeps frames written from different threads
                        // from interleaving.
                        lock (_pipe)
                        {
                            // On a write failure, including a disconnected peer, writing is
                            // turned off and the pipe waits for a new client.
                            try
                            {
                                _pipe.Write(buff, 0, buff.Length);
                            }
                            catch (Exception)
                            {
                                // Checking the flag again inside the lock means only the first
                                // failed write resets the connection. Writers that were waiting on
                                // the lock see false and leave the listener alone.
                                if (bCanWrite)
                                {
                                    bCanWrite = false;
                                    try
                                    {
                                        // Disconnect frees the server end so that
                                        // WaitForConnection can accept a new client. A failure
                                        // here is ignored, so the listener still restarts.
                                        _pipe.Disconnect();
                                    }
                                    catch (Exception) { }
                                    StartPipeListon();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
