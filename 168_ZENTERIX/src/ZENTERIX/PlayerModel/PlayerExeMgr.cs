/*
 * Runs an external player process and talks to it over two named server pipes that share a random
 * base name. The pipe ending in "1" receives messages from the player, and the one ending in "2"
 * carries commands to it. Public Notice and Send methods build protocol objects and put them on a
 * shared blocking queue. A single background thread drains that queue into the write pipe and
 * drops entries stamped with an outdated stream index. Incoming data is decoded and routed by
 * message type to events, a callback or the UI dispatcher. Init must run first; PlayVideo launches
 * the process when no write-pipe connection is up, and a write-pipe read error rebuilds both pipes
 * and relaunches the player if a stream is still current.
 */
extern alias homepage;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using QuaneRex;
using Zenterix.MsgBus;
using MessageBus.Pipe;
using BelvaTra.Component.Player;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using Zenterix.MsgBus.UPBusiness;
using kProcessToServer = homepage::QuaneRex.kProcessToServer;

namespace Zenterix.PlayerModel
{
    internal class PlayerExeMgr
    {
        /// <summary>
        /// Set only when the player connects to the write pipe, and cleared on close or read error.
        /// PlayVideo and DoSetBarrageMgr use it to decide whether the process can take pipe
        /// messages.
        /// </summary>
        private bool bExeRunning = false;//exe 是否已经运行
        /// <summary>
        /// Stream last passed to PlayVideo, kept so a pipe failure can relaunch the player with it.
        /// NoticeStop sets it to null, which turns that relaunch off.
        /// </summary>
        private StreamInfo curStreamInfo;
        private ServerPipe ReadPipe;//读pipe
        private ServerPipe WritePipe;//写pipe
        #region 写pipe数据类
        /// <summary>
        /// Unbounded hand-off between caller threads, which enqueue through InsertPipeData, and the
        /// single writer thread started in _initPipe, which blocks on it.
        /// </summary>
        private readonly BlockingCollection<PipeProtocol> m_queueDatas = new BlockingCollection<PipeProtocol>();
        #endregion

        /// <summary>
        /// Pid of the last stream given to NoticeStream; a different pid bumps lCurIndex.
        /// </summary>
        private long lCurPid;
        private System.Threading.Thread _pipethread;//当前连接静守着
        /// <summary>
        /// Generation counter for queued messages. It starts at 2 and only grows, so it stays apart
        /// from the value 1 that marks messages to send whatever the current stream.
        /// </summary>
        private int lCurIndex = 2;

        public event EventHandler WriteEventConnected;
        public event EventHandler EventVideoBuffer;//监听卡顿回报


        public string sInitPipeName { get; set; } = "";
        public string sInitWritePipeName { get; set; } = "";
        private List<string> vPlayerExePath { get; set; }

        /// <summary>
        /// Volume reused when the process is relaunched after a pipe error.
        /// </summary>
        private int iLastVolume { get; set; } = 100;//默认为100

        /// <summary>
        /// Screen DPI divided by 96, computed on the first barrage report; 0 means not yet
        /// measured.
        /// </summary>
        private double _curDpi;
        private IntPtr hClientWnd { get; set; }

        public Action<bool> actHardDecodeSupport { get; set; }

        public void Init(IntPtr wndHandle)
        {
            // Kept for OpenExeAsync, which passes it to the player as a 64-bit number in its start
            // arguments.
            hClientWnd = wndHandle;

            //重最新版本的播放器exe
            string sExePath = Path.Combine(PlayerHelper.Instance.GetLatestPlayerDir(), "huyaplayerModule.exe");
            // Falls back to the default directory when the latest one has no player executable.
            // The fallback path is used as is, with no existence check.
            if (!File.Exists(sExePath))
            {
                sExePath = Path.Combine(PlayerHelper.Instance.GetDefaultPlayerDir(), "huyaplayerModule.exe");
            }
            vPlayerExePath = new List<string>();
            // Only element 0 of this list is ever read, by PlayVideo and _restartExe.
            vPlayerExePath.Add(sExePath);

            //直接起管道
            _initPipe();
         
        }

        /// <summary>
        /// 反初始化pipe事件
        /// </summary>
        private void _unInitPipeEvent() 
        {
            // Detaches this manager's handlers from the current pipes, so pipes replaced by
            // _initPipe no longer call back into it.
            if (ReadPipe != null) 
            {
                ReadPipe.PipeConnectEvent -= ReadPipe_PipeConnectEvent;
                ReadPipe.PipeClosedEvent -= ReadPipe_PipeClosedEvent;
                ReadPipe.ReadDataEvent -= ReadPipe_ReadDataEvent;
            }

            if (WritePipe != null) 
            {
                WritePipe.PipeConnectEvent -= WritePipe_PipeConnectEvent;
                WritePipe.PipeClosedEvent -= WritePipe_PipeClosedEvent;
                WritePipe.ReadDataEvent -= WritePipe_ReadDataEvent;
                WritePipe.PipeReadErrorEvent -= WritePipe_PipeReadErrorEvent;
            }
        }

        private void _initPipe()
        {
            // Runs before the fields are replaced, so the old pipe objects lose their handlers. On
            // the first call both fields are null and nothing happens.
            _unInitPipeEvent();

            var random = new Random((int)(DateTime.Now.Ticks % 10000L));
            // The base name is the current tick count plus a random number seeded from the ticks,
            // so each rebuild yields new names. OpenExeAsync hands this base to the player, and
            // the two pipes add the suffixes 1 and 2.
            sInitPipeName = DateTime.Now.Ticks.ToString() + "_" + random.Next().ToString();
            //编号1-pipe-做读取使用
            string sReadPipeName = sInitPipeName + "1";
            ReadPipe = new ServerPipe(sReadPipeName, 1);
            ReadPipe.PipeConnectEvent += ReadPipe_PipeConnectEvent;
            ReadPipe.PipeClosedEvent += ReadPipe_PipeClosedEvent;
            ReadPipe.ReadDataEvent += ReadPipe_ReadDataEvent;
            //C->Server(EXE pipe)
            sInitWritePipeName = sInitPipeName + "2";
            WritePipe = new ServerPipe(sInitWritePipeName, 2);
            WritePipe.PipeConnectEvent += WritePipe_PipeConnectEvent;
            WritePipe.PipeClosedEvent += WritePipe_PipeClosedEvent;
            WritePipe.ReadDataEvent += WritePipe_ReadDataEvent;
            WritePipe.PipeReadErrorEvent += WritePipe_PipeReadErrorEvent;

            #region C-> 读循环
            // The writer thread is created only once. On a rebuild it keeps running, and because
            // it reads the WritePipe field for every item, it writes to the new pipe.
            if (_pipethread != null) return;
            _pipethread = new System.Threading.Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        //从队列中取出数据
                        PipeProtocol oRetData = null;
                        // Blocks without a timeout until an item arrives; null items are skipped.
                        if (m_queueDatas.TryTake(out oRetData, -1) && oRetData != null)
                        {
                            // Sends an item only if it carries the current stream index or the
                            // value 1, so items stamped before NoticeStream raised the index are
                            // dropped here. Example: a push queued with index 3 and dequeued after
                            // the index became 4 is discarded.
                            if (oRetData.iFirst == this.lCurIndex || oRetData.iFirst == 1)
                            {
                                var vDatas = FuncUnity.MakeProtocolToBytes(oRetData);
                                if (vDatas != null)
                                {
                                    //发数据到pipe
                                    WritePipe.WriteByteArray(vDatas);
                                }
                            }
                        }
                    }
                    catch { }
                }
            });
            // A background thread, so this endless loop does not keep the process alive at exit.
            // Any exception from serializing or writing is swallowed and the loop carries on.
            _pipethread.IsBackground = true;
            _pipethread.Start();
            #endregion
        }

        private void ReadPipe_ReadDataEvent(object sender, PipeDataEventArgs e)
        {
            try
            {
                // Ignores data from a pipe that _initPipe has already replaced.
                if (sender != ReadPipe)
                    return;

                // Decodes the raw bytes as a packet, then as the pipe envelope; only envelopes
                // with iUri 1 are passed on. Early returns skip the log line at the end, while
                // swallowed exceptions still reach it.
                Wup.UniPacket unip = new Wup.UniPacket();
                unip.Decode(e.DataBytes, 0);
                PipeReadProtocol obj = Wup.WupHelper.PacketToResp<PipeReadProtocol>(unip);
                if (obj == null)
                {
                    return;
                }

                if (obj.iUri == 1)
                {//客户端接收
                    DoProcessToServer(obj);
                }


            }
            catch (Exception)
            {

            }
            Logging.Impl.Info("Read Pipe Data Event");
        }


        /// <summary>
        /// 处理播放器层发送过来的数据
        /// </summary>
        /// <param name="obj"></param>
        private void DoProcessToServer(PipeReadProtocol obj)
        {
            try
            {
                // The envelope's vData holds a ProcessToServer whose own iUri picks the handler.
                // Types the player handles itself, and unknown types, fall through with nothing
                // done, and any decode error is swallowed.
                ProcessToServer rsp = Wup.WupHelper.ByteToResp<QuaneRex.ProcessToServer>(obj.vData.ToArray());
                switch ((kProcessToServer)rsp.iUri)
                {
                    case kProcessToServer.kSecPackTypeVideoBufferReq:
                        {
                            _doVideoBufferReq(rsp);
                        }
                        break;
                    case kProcessToServer.kSecPackTypeBarrageInfo:
                        {
                            DoBarrageReportReq(rsp);
                        }
                        break;
                    case kProcessToServer.kSecPackTypeHardDecoderInfo:
                        {
                            DoOnHardDecoderInfo(rsp);
                        }
                        break;
                    case kProcessToServer.kSecPackTypeInitProcessInfo:
                        {
                            var rspInit = Wup.WupHelper.ByteToResp<QuaneRex.InitProcessInfo>(rsp.vData.ToArray());
                        }
                        break;
                    //以下为播放器处理的消息
                    case kProcessToServer.kSecPackTypeStreamInfoReq:
                        break;
                    case kProcessToServer.kSecPackTypeCreateDirectXReq:
                        break;
                    case kProcessToServer.kSecPackTypeIntelVPPReq:
                        break;
                    //当从中转过来的
                    case kProcessToServer.kSecPackTypeFirstVideoRenderFrameInfo://首帧数据
                        break;
                    case kProcessToServer.kSecPackTypeVideoCartonInfo://卡顿缓冲上报
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        private void _doVideoBufferReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                var obj = Wup.WupHelper.ByteToResp<VideoBufferReq>(rsp.vData.ToArray());
                if (obj == null)
                {
                    return;
                }
                // The decoded VideoBufferReq is passed as the sender with null event args, so
                // subscribers must cast the sender to read it.
                EventVideoBuffer?.Invoke(obj, null);
            }
            catch (Exception)
            {

            }
        }

        private void DoBarrageReportReq(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                var obj = Wup.WupHelper.ByteToResp<BarrageInfo>(rsp.vData.ToArray());
                if (obj == null)
                {
                    return;
                }

                #region 处理一下
                // The scale is measured once from the screen device context and then cached; a
                // DpiX of 144 gives 1.5.
                if (_curDpi == 0)
                {
                    using (var hgx = Graphics.FromHwnd(IntPtr.Zero))
                    {
                        {
                            _curDpi = (double)hgx.DpiX / 96.0;
                        }
                    }
                }
                #endregion


                BarrageTipNotice barrageObj = new BarrageTipNotice();
                barrageObj.Uid = obj.lUid;
                barrageObj.Nick = obj.sNick;
                barrageObj.Content = obj.sContent;
                // Converts the player's pixel coordinates to device-independent units: with a
                // scale of 1.5, an iPointX of 300 becomes 200. The int cast truncates any
                // fraction.
                barrageObj.ClickedX = (int)(obj.iPointX / _curDpi);
                barrageObj.ClickedY = (int)(obj.iPointY / _curDpi);
                #region V5.6新增
                barrageObj.bIsTVBarrage = obj.bTVBarrage;
                #endregion
                // Handed to the UI dispatcher rather than handled on the pipe's event thread.
                UIDispatcher.Instance.PostMessage(barrageObj);
            }
            catch (Exception)
            {

            }
        }

        private void DoOnHardDecoderInfo(ProcessToServer rsp)
        {
            try
            {
                if (rsp == null)
                {
                    return;
                }
                // Decodes the player's hardware-decoder report and forwards its flag to
                // actHardDecodeSupport when a callback is set.
                var obj = Wup.WupHelper.ByteToResp<SupportHardDecoderArgs>(rsp.vData.ToArray());
                if (obj == null)
                {
                    return;
                }

                //回调上层
                actHardDecodeSupport?.Invoke(obj.bSupportHardDecoder);

                Logging.Impl.Info(string.Format("support hard decode:{0}", obj.bSupportHardDecoder));
            }
            catch { }
        }

        private void ReadPipe_PipeClosedEvent(object sender, EventArgs e)
        {
            Logging.Impl.Info("Read Pipe Close Event");
        }
        private void ReadPipe_PipeConnectEvent(object sender, EventArgs e)
        {
            Logging.Impl.Info("Read Pipe Connect Event");
        }


        private void WritePipe_PipeConnectEvent(object sender, EventArgs e)
        {
            Logging.Impl.Info("Write Pipe Connect Event");

            // Marks the player as reachable before raising WriteEventConnected, so handlers of
            // that event see the flag set and PlayVideo writes over the pipe.
            bExeRunning = true;

            WriteEventConnected?.Invoke(this, null);
        }

        private void WritePipe_ReadDataEvent(object sender, PipeDataEventArgs e)
        {
            Logging.Impl.Info("Write Pipe ReadData Event");
        }

        private void WritePipe_PipeReadErrorEvent(object sender, PipeErrorEventArgs e)
        {
            try
            {
                Logging.Impl.Error(string.Format("WritePipe Read Error: PipeName is Equal?{0}; IsStreamInfoExist={1}", sInitWritePipeName == e.PipeName, curStreamInfo != null));

                // Clearing the flag first means only the first error after a connection rebuilds
                // the pipes. Later errors return here until the player connects again.
                if (!bExeRunning)
                {
                    return;
                }
                bExeRunning = false;
                // Errors reported for a pipe other than the current write pipe cause nothing more,
                // but they have still cleared the flag.
                if (sInitWritePipeName == e.PipeName)
                {
                    //出现pipe错误，做pipe重连接
                    _initPipe();
                    // The relaunch happens only if a stream is still current, meaning no
                    // NoticeStop since the last PlayVideo. The new process receives the freshly
                    // generated base pipe name.
                    if (curStreamInfo != null)
                    {
                        _restartExe();
                    }

                }

            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message);
            }
        }
        /// <summary>
        /// Relaunches the first player path with the stored stream and the last volume.
        /// </summary>
        private void _restartExe()
        {
            //重启exe
            OpenExeAsync(vPlayerExePath.ElementAt(0), curStreamInfo, this.iLastVolume);
        }

        private void WritePipe_PipeClosedEvent(object sender, EventArgs e)
        {
            Logging.Impl.Info("Write Pipe Close Event");

            // With the flag cleared, the next PlayVideo launches a new process instead of writing
            // to the pipe, and DoSetBarrageMgr drops its settings.
            bExeRunning = false;
        }

        private void InsertPipeData(PipeProtocol pipeData)
        {
            try
            {
                // Messages already marked 1 keep that value and are always sent. All others are
                // stamped with the current index, so a later stream change makes the writer drop
                // them.
                if (pipeData.iFirst != 1)
                {
                    pipeData.iFirst = this.lCurIndex;//当前索引(pid+播放地址索引)
                }

                this.m_queueDatas.Add(pipeData);
            }
            catch { }
        }

        public void NoticeStream(StreamInfo streamInfo)
        {
            try
            {
                Logging.Impl.Info(string.Format("Notice Stream:{0}", streamInfo.lPid));
                var pipeData = FuncUnity.MakeClientToProtocolData(streamInfo);
                // A new pid raises the index, so queued stream-bound messages for the previous
                // stream are discarded. Example: with index 2 and pid 10, a stream with pid 11
                // sets the index to 3.
                if (lCurPid != streamInfo.lPid)
                {
                    lCurIndex++;//pid 更新下
                    lCurPid = streamInfo.lPid;
                }


                // The stream notice itself is marked 1, so the writer never drops it.
                pipeData.iFirst = 1;//不变的数据
                InsertPipeData(pipeData);

            }
            catch { }

        }

        public void NoticeVolume(int vol)
        {
            try
            {
                // Remembered for relaunches even when the message is never delivered.
                this.iLastVolume = vol;
                var pipeData = FuncUnity.MakeClientToProtocolData(new VolumeNotice() { iValue = vol });
                pipeData.iFirst = 1;
                InsertPipeData(pipeData);
            }
            catch { }
        }

        public void NoticePause()
        {
            try
            {
                Logging.Impl.Info("Notice Pause!");
                // A StopNotice with iRet 1 is sent here, while NoticeStop sends iRet 2.
                var pipeData = FuncUnity.MakeClientToProtocolData(new StopNotice() { iRet = 1 });
                pipeData.iFirst = 1;
                InsertPipeData(pipeData);

            }
            catch { }
        }

        public void NoticeStop()
        {
            try
            {
                Logging.Impl.Info("Notice Stop!");
                // Clearing the stream stops a later write-pipe error from relaunching the player.
                curStreamInfo = null;
                var pipeData = FuncUnity.MakeClientToProtocolData(new StopNotice() { iRet = 2 });
                pipeData.iFirst = 1;
                InsertPipeData(pipeData);

            }
            catch { }
        }

        /// <summary>
        /// 发送创建svrWindow消息
        /// </summary>
        private bool bWndMsg = false;
        /// <summary>
        /// The bWndMsg flag makes calls return at once while one is pending. A thread-pool task
        /// waits 200 ms and then queues the window notice. Unlike most senders, this one does not
        /// set iFirst to 1, so InsertPipeData stamps the current index unless the builder already
        /// set 1.
        /// </summary>
        public async void NoticeWndMsgAsync()
        {
            if (bWndMsg)
            {
                return;
            }

            bWndMsg = true;
            await System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    System.Threading.Tasks.Task.Delay(200).Wait();
                    var pipeData = FuncUnity.MakeClientToProtocolData(new WindowNotice() { lMsg = 5 });
                    InsertPipeData(pipeData);
                }
                catch { }
            });
            // Reset once the task finishes, also after a failure, since the task body catches
            // everything.
            bWndMsg = false;
        }

        //异步线程打开EXE
        private void OpenExeAsync(string exePath, StreamInfo streamInfo, int volume)
        {
            // Launches on a new, non-background thread so starting the process does not block the
            // caller; failures are only logged.
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                try
                {

                    // The player gets its window handle, volume, base pipe name, stream, log path
                    // and user guid through one object, encoded as Base64 on the command line.
                    var vH = new StartArgs()
                    {
                        hWnd = this.hClientWnd.ToInt64(),
                        iVolume = volume,
                        sPipeName = this.sInitPipeName,//使用单实例的方式
                        streamInfo = streamInfo,
                        bIntelDecode = true,
                        sLogPath = FuncUnity.LogPathForDecoder(),
                        sGuid = CenterInfo.Instance.UserId(false).sGuid,
                    };
                    string args = FuncUnity.ConvertToBase64(vH);
                    ProcessStartInfo info = new ProcessStartInfo()
                    {
                        FileName = exePath,
                        UseShellExecute = true,
                        Arguments = args//base64
                    };
                    // With shell execute, Process.Start can return null, and that case is logged
                    // instead of a pid.
                    Process proCur = Process.Start(info);
                    string sLog = "";
                    if (proCur != null)
                    {
                        sLog = string.Format("start player process id:{0}", proCur.Id);
                    }
                    else
                    {
                        sLog = "process is null!";
                    }
                    Logging.Impl.Info(sLog);

                }
                catch (Exception ex)
                {
                    var strLog = string.Format("error:{0}", ex.Message.ToString());
                    Logging.Impl.Error(strLog);
                }
            });
            thread.Start();
        }

        internal void PlayVideo(int volume, StreamInfo streamInfo)
        {
            // Stream and volume are stored first so a relaunch after a pipe error can reuse them.
            curStreamInfo = streamInfo;
            this.iLastVolume = volume;
            // With a live pipe connection the stream and volume go out as messages; otherwise they
            // reach the new process through its start arguments.
            if (this.bExeRunning)
            {
                NoticeStream(streamInfo);
                NoticeVolume(volume);
            }
            else
            {
                OpenExeAsync(vPlayerExePath.ElementAt(0), curStreamInfo, volume);
            }

        }


        /// <summary>
        /// 设置弹幕参数
        /// </summary>
        /// <param name="bOpen"></param>
        /// <param name="iViewMode"></param>
        /// <param name="iTransparentMode"></param>
        /// <param name="iFontSizeOpacity"></param>
        internal void DoSetBarrageMgr(bool bOpen, int iViewMode, int iTransparentMode, int iFontSizeOpacity)
        {
            try
            {
                // Settings are dropped, not queued, while no player is connected.
                if (!this.bExeRunning)
                {
                    return;
                }

                var pipeBarrageObj = new BarrageCtrlMsg();
                pipeBarrageObj.bIsOpen = bOpen;//是否开启
                // Mode 1 gives opacity 30, mode 2 gives 55, and any other value gives 5.
                switch (iTransparentMode)
                {
                    case 1:
                        pipeBarrageObj.iOpacity = 30;
                        break;
                    case 2:
                        pipeBarrageObj.iOpacity = 55;
                        break;
                    default:
                        pipeBarrageObj.iOpacity = 5;
                        break;
                }
                //区域位置
                switch (iViewMode)
                {
                    // View modes 1, 2 and 3 map to positions 3, 2 and 1 in reverse order; any
                    // other mode maps to 4.
                    case 1:
                        pipeBarrageObj.iPos = 3;
                        break;
                    case 2:
                        pipeBarrageObj.iPos = 2;
                        break;
                    case 3:
                        pipeBarrageObj.iPos = 1;
                        break;
                    default:
                        pipeBarrageObj.iPos = 4;
                        break;
                }


                //弹幕字体大小
                switch (iFontSizeOpacity)
                {
                    // Sizes 1 and 2 give 20 and 28; any other value gives the middle size, 24.
                    case 1:
                        pipeBarrageObj.iFontSize = 20;
                        break;
                    case 2:
                        pipeBarrageObj.iFontSize = 28;
                        break;
                    default:
                        pipeBarrageObj.iFontSize = 24;
                        break;
                }


                //发送数据
                var pipeData = FuncUnity.MakeClientToProtocolData(pipeBarrageObj);
                // Marked 1 like the other control messages, so a stream change never drops it.
                pipeData.iFirst = 1;
                InsertPipeData(pipeData);
            }
            catch { }
        }

        public void SendUserInfoToPlayer(long lUid)
        {
            try
            {
                var pipeObj = new UserInfo();
                pipeObj.lUid = lUid;

                var pipeData = FuncUnity.MakeClientToProtocolData(pipeObj);
                pipeData.iFirst = 1;
                InsertPipeData(pipeData);
            }
            catch (Exception)
            {

            }
        }

        public void SendCleanTVBarrage()
        {
            try
            {
                var pipeData = FuncUnity.MakeClientToProtocolData(new CleanTVBarrage());
                pipeData.iFirst = 1;
                InsertPipeData(pipeData);
            }
            catch { }
        }

        public void SendWinRightClick(int x, int y)
        {
            try
            {
                var obj = new BarrageReport();
                obj.iPointX = x;
                obj.iPointY = y;
                // The right-click point goes to the player as a BarrageReport, unscaled, unlike
                // incoming barrage points.
                var pipeData = FuncUnity.MakeClientToProtocolData(obj);
                pipeData.iFirst = 1;
                InsertPipeData(pipeData);
            }
            catch { }
        }

        internal void DoTafPush(long lUri, List<byte> newMsg)
        {
            try
            {
                // Uses ToPipeProtocolData and leaves iFirst as built, so InsertPipeData ties the
                // push to the current stream index unless it is already 1. Pushes still queued
                // when the stream changes are dropped.
                var pdata = FuncUnity.ToPipeProtocolData(new TafPush()
                {
                    iUri = lUri,
                    vData = newMsg
                });

                InsertPipeData(pdata);
            }
            catch { }
        }
    }
}
