/*
 * Sends messages to a client over a named pipe server whose name is the given base name plus "2".
 * CreatePipe creates the pipe and waits for a client on a pool thread. On connection, that thread
 * enables writing and starts one background sender thread. Callers hand objects to
 * SendToCPlusProtocal or SendToPipeProtocal, which serialize them into PipeProtocol packets and
 * append them to one of two capped queues. The sender drains the priority queue before the
 * ordinary one and writes each packet with a 4-byte length prefix. AbortPipe closes the pipe,
 * which also makes the sender exit.
 */
using QuaneRex;
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using Wup;
using System.Linq;
using System.Text;
using System.Threading;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using System.Diagnostics;
using System.Security.Principal;

namespace Zenterix.PlayerModel.VideoFunc
{
    using Convert = System.Convert;
    internal class WritePipeServer
    {
        #region enum define

        #endregion

        #region data define
        /// <summary>
        /// Replaced by CreatePipe; the pipe's name is this value with "2" appended.
        /// </summary>
        internal string sPipeName { set; get; } = "636450012312287974_2610811718788501";
        private NamedPipeServerStream _pipe;

        /// <summary>
        /// Set once a client connects and cleared when the sender thread fails; packets are written
        /// only while it is true.
        /// </summary>
        private bool bCanWrite;
        private Thread _thread;
        /// <summary>
        /// FIFO queues: this one takes bFirst packets and is drained first, while _pipeProtocolPool
        /// takes the rest. Both are guarded by locking _pipeProtocolPool.
        /// </summary>
        private List<PipeProtocol> _pipeSpecialList = new List<PipeProtocol>();
        private List<PipeProtocol> _pipeProtocolPool = new List<PipeProtocol>();
        #endregion

        #region event define
        public event EventHandler EventConnected;
        #endregion

        #region 析构函数
        ~WritePipeServer()
        {
            AbortPipe();
        }

        /// <summary>
        /// Closes the pipe, logs the hash codes of the pipe and thread, and nulls both fields. The
        /// sender sees the null _pipe on its next pass and exits, and a later StartSendThread may
        /// create a new thread.
        /// </summary>
        public void AbortPipe()
        {
            try
            {
                _pipe?.Close();
                var log = string.Format("Abort Pipe:pipe={0}; thread={1}", _pipe?.GetHashCode(), _thread?.GetHashCode());
                Impl.PostMessage(new TafLog(log));
                _pipe = null;
                _thread = null;
            }
            catch
            {

            }
        }

        internal void CreatePipe(string sName)
        {
            try
            {
                sPipeName = sName;
                // One instance, asynchronous, byte mode; the "2" suffix separates it from the read
                // pipe created on the same base name.
                _pipe = new NamedPipeServerStream(sPipeName + "2", PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous,1, 1);
                var log = string.Format("Create Pipe:pipe={0}; thread={1}", _pipe?.GetHashCode(), _thread?.GetHashCode());
                Impl.PostMessage(new TafLog(log));
                if (_pipe != null)
                {
                    StartPipeListon();
                }
            }
            catch (Exception)
            {
            }
        }

        private void StartPipeListon()
        {
            // Writing is enabled and the sender started only after a client connects, so packets
            // queued earlier wait in the lists until then.
            System.Threading.ThreadPool.QueueUserWorkItem((state) =>
            {
                try
                {
                    _pipe.WaitForConnection();
                    bCanWrite = true;
                    EventConnected?.Invoke(this, null);
                    StartSendThread();
                }
                catch (Exception)
                { }
            });
        }
        #endregion

        /// <summary>
        /// Wraps a known message in a ProcessToClient, serializing it into vData and setting iUri
        /// from its exact runtime type, so subclasses do not match. A null obj throws inside the
        /// try and nothing is sent.
        /// </summary>
        internal void SendToCPlusProtocal(object obj)
        {
            try
            {
                var objType = obj.GetType();
                var pack = new ProcessToClient();
                if (objType == typeof(WindowNotice))
                {
                    var windowNotice = obj as WindowNotice;
                    if (windowNotice == null) return;

                    // Codes by type: WindowNotice 1, StreamInfo 2, StopNotice 3, PauseNotice 4,
                    // VolumeNotice 5, BarrageCtrlMsg 7, BarrageReport 8, CleanTVBarrage 9,
                    // UserInfo 10, SeekVodNotice 11, UpdateLiveVodUrl 13, SignalStreamInfo 14.
                    pack.iUri = 1;
                    pack.vData = Wup.WupHelper.RespToBytes(windowNotice).ToList();
                }
                else if (objType == typeof(StreamInfo))
                {
                    var streamInfo = obj as StreamInfo;
                    if (streamInfo == null) return;

                    pack.iUri = 2;
                    pack.vData = Wup.WupHelper.RespToBytes(streamInfo).ToList();
                    var log = string.Format("kSecPackTypeStreamInfo:bLiveVod_{0} vodUrl_{1}", streamInfo.bLiveVod, streamInfo.sVodUri);
                    Impl.PostMessage(new TafLog(log));
                }
                else if (objType == typeof(StopNotice))
                {
                    var stopNotice = obj as StopNotice;
                    if (stopNotice == null) return;

                    pack.iUri = 3;
                    pack.vData = Wup.WupHelper.RespToBytes(stopNotice).ToList();
                }
                else if (objType == typeof(PauseNotice))
                {
                    var pauseNotice = obj as PauseNotice;
                    if (pauseNotice == null) return;

                    pack.iUri = 4;
                    pack.vData = Wup.WupHelper.RespToBytes(pauseNotice).ToList();
                }
                else if (objType == typeof(VolumeNotice))
                {
                    var volumeNotice = obj as VolumeNotice;
                    if (volumeNotice == null) return;

                    pack.iUri = 5;
                    pack.vData = Wup.WupHelper.RespToBytes(volumeNotice).ToList();
                }
                else if (objType == typeof(BarrageCtrlMsg))
                {
                    var barCtrMsg = obj as BarrageCtrlMsg;
                    if (barCtrMsg == null) return;

                    pack.iUri = 7;
                    pack.vData = Wup.WupHelper.RespToBytes(barCtrMsg).ToList();
                }
                else if (objType == typeof(BarrageReport))
                {
                    var barReport = obj as BarrageReport;
                    if (barReport == null) return;

                    pack.iUri = 8;
                    pack.vData = Wup.WupHelper.RespToBytes(barReport).ToList();
                }
                else if (objType == typeof(CleanTVBarrage))
                {
                    var cleanTVBarrage = obj as CleanTVBarrage;
                    if (cleanTVBarrage == null) return;

                    pack.iUri = 9;
                    pack.vData = Wup.WupHelper.RespToBytes(cleanTVBarrage).ToList();
                }
                else if (objType == typeof(UserInfo))
                {
                    var userInfo = obj as UserInfo;
                    if (userInfo == null) return;

                    pack.iUri = 10;
                    pack.vData = Wup.WupHelper.RespToBytes(userInfo).ToList();
                }
                else if (objType == typeof(SeekVodNotice))
                {
                    var seekVodNotice = obj as SeekVodNotice;
                    if (seekVodNotice == null) return;

                    pack.iUri = 11;
                    pack.vData = Wup.WupHelper.RespToBytes(seekVodNotice).ToList();
                }
                else if (objType == typeof(UpdateLiveVodUrl))
                {
                    var updateLiveVodUrl = obj as UpdateLiveVodUrl;
                    if (updateLiveVodUrl == null) return;

                    pack.iUri = 13;
                    pack.vData = Wup.WupHelper.RespToBytes(updateLiveVodUrl).ToList();
                    var log = "kSecPackTypeUpdateLiveVodUrl:rsp.url_" + updateLiveVodUrl.url;
                    Impl.PostMessage(new TafLog(log));
                }
                else if (objType == typeof(SignalStreamInfo )) // 信令通知视频
                {
                    var signalStreamInfo = obj as SignalStreamInfo;
                    if (signalStreamInfo == null) return;

                    pack.iUri = 14;
                    pack.vData = Wup.WupHelper.RespToBytes(signalStreamInfo).ToList();

                    // Each name is followed by a space, so ["a","b"] gives "a b "; a null list
                    // leaves the string empty for the log.
                    string streamName = "";
                    if(signalStreamInfo.vStreamNameList != null)
                    {
                        foreach (var name   in   signalStreamInfo.vStreamNameList)
                        {
                            streamName += name + " ";
                        }
                    }
                    var log = string.Format("[dev] Signal Stream  group:{0}, bstart:{1}", streamName, signalStreamInfo.bStart);
                    Impl.PostMessage(new TafLog(log));
                    System.Diagnostics.Trace.WriteLine(log);
                }

                // Passing true puts every ProcessToClient built here in the priority queue, ahead
                // of TafRsp and TafPush traffic sent with bFirst false.
                SendToPipeProtocal(pack,true);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wraps a ProcessToClient (iUri 0), TafRsp (3) or TafPush (4) in a PipeProtocol whose
        /// vData is the ASCII bytes of the base64 form of its serialized bytes. Any other type
        /// leaves base64Data empty, so nothing is queued.
        /// </summary>
        internal void SendToPipeProtocal(object obj,bool bFirst)
        {
            try
            {
                var objType = obj.GetType();
                var pipePack = new PipeProtocol();
                string base64Data = "";
                if (objType == typeof(ProcessToClient))
                {
                    var processToClient = obj as ProcessToClient;
                    if (processToClient != null)
                    {
                        pipePack.iUri = 0;
                        base64Data = Convert.ToBase64String(Wup.WupHelper.RespToBytes(processToClient));
                    }
                }
                else if (objType == typeof(TafRsp))
                {
                    var tafRsp = obj as TafRsp;
                    if (tafRsp != null)
                    {
                        pipePack.iUri = 3;
                        base64Data = Convert.ToBase64String(Wup.WupHelper.RespToBytes(tafRsp));
                    }
                }
                else if (objType == typeof(TafPush))
                {
                    var tafRsp = obj as TafPush;
                    if (tafRsp != null)
                    {
                        pipePack.iUri = 4;
                        base64Data = Convert.ToBase64String(Wup.WupHelper.RespToBytes(tafRsp));
                    }
                }
                // Also drops objects that serialize to zero bytes, since their base64 text is
                // empty.
                if (base64Data.Length > 0)
                {
                    pipePack.vData = Encoding.ASCII.GetBytes(base64Data).ToList();
                    Send(pipePack, bFirst);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends to the priority queue when bFirst is set and to the ordinary queue otherwise.
        /// Once a queue holds more than 400 packets, 200 are removed starting at index 10, keeping
        /// the 10 oldest and the newest. For example, 401 drops to 201, then 202 after the add.
        /// </summary>
        private void Send(PipeProtocol Obj,bool bFirst)
        {
            try
            {
                lock (_pipeProtocolPool)
                {
                    if(bFirst)
                    {
                        if (_pipeSpecialList.Count > 400)
                        {
                            _pipeSpecialList.RemoveRange(10, 200);
                        }
                        _pipeSpecialList.Add(Obj);

                    }
                    else
                    {
                        if (_pipeProtocolPool.Count > 400)
                        {
                            _pipeProtocolPool.RemoveRange(10, 200);
                        }
                        _pipeProtocolPool.Add(Obj);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The guard makes repeat calls do nothing until AbortPipe clears _thread, so only one
        /// sender runs per connection.
        /// </summary>
        private void StartSendThread()
        {
            if (_thread != null) return;
            _thread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // AbortPipe sets _pipe to null, which ends this loop.
                        if (_pipe == null) return;

                        PipeProtocol pack = null;
                        lock (_pipeProtocolPool)
                        {
                            // Priority packets go out oldest first; the ordinary queue is read
                            // only when the priority queue is empty.
                            if (_pipeSpecialList.Count > 0)
                            {
                                pack = _pipeSpecialList.ElementAt(0);
                                _pipeSpecialList.RemoveAt(0);
                            }
                            else if (_pipeProtocolPool.Count > 0)
                            {
                                pack = _pipeProtocolPool.ElementAt(0);
                                _pipeProtocolPool.RemoveAt(0);
                            }

                        }
                        if (_pipe != null && pack != null && bCanWrite)
                        {
                            try
                            {
                                var content = Wup.WupHelper.RespToBytes(pack);
                                byte[] data = new byte[content.Length + sizeof(int)];

                                // The frame is a BitConverter Int32 length that counts its own 4
                                // bytes, followed by the serialized PipeProtocol, the same layout
                                // ReadPipeServer parses. For example, 100 content bytes give a
                                // header of 104 and a 104-byte write.
                                byte[] header = BitConverter.GetBytes(content.Length + sizeof(int));
                                Array.Copy(header, 0, data, 0, header.Length);
                                Array.Copy(content, 0, data, sizeof(int), content.Length);

                                // A write error is swallowed here and the loop moves on to the
                                // next packet.
                                _pipe?.Write(data, 0, data.Length);
                            }
                            catch (Exception)
                            { }
                        }
                        else
                        {
                            // Waits 8 ms when nothing was dequeued or writing is not yet enabled.
                            Thread.Sleep(8);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception escaping the loop stops sending: writes are disabled and the
                    // error is logged. _thread stays set, so StartSendThread starts no new sender
                    // until AbortPipe runs.
                    bCanWrite = false;
                    var log = string.Format("Video Pipe Send Error {0}", ex.Message);
                    Impl.PostMessage(new TafLog(log, true));
                }
            });
            // Runs as a background thread, so it does not keep the process alive on exit.
            _thread.IsBackground = true;
            _thread.Start();
        }
    }
}
