/*
 * Plays one live stream into a native player panel. ReqPlay asks the server for a presenter's live
 * info, and the reply is handled on a new thread. That thread builds the CDN lines and their
 * bitrate streams, picks a line by weighted random choice and a stream by default bitrate, then
 * asks for a CDN token. The token reply becomes an FLV URL sent over the Communicator pipe as a
 * StartPlay message bound to the panel's window handle; if the pipe is not connected, the request
 * is held until the ready event fires. StopPlay and ChangeSize address the same handle, and a
 * StreamStateChanged bus message for the current presenter with a nonzero state restarts the
 * chain.
 */
using BelvaTra.MsgBus;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Zenterix.AngleLive.Module.Video.Model;
using Wup;
using BelvaTra;
using BelvaTra.Net;
using System.Threading;
using BelvaTra.Log;

using ZENTERIX;
using VelreNex.NORRORIA;
using VelreNex.MultiViewWatch;
using Zenterix.AngleLive.Protocal.Business;
using StreamInfo = VelreNex.MultiViewWatch.StreamInfo;
using VelreNex;

namespace Zenterix.AngleLive.Module.Video.View
{
    /// <summary>
    /// VideoView3.xaml 的交互逻辑
    /// </summary>
    public partial class VideoView3 : UserControl
    {
        /// <summary>
        /// Server-suggested PC bitrate from the last live-info reply; SelectPlayOutStream replaces
        /// values of zero or less with 2500.
        /// </summary>
        private int iDefaultBitRateFromServer_;
        /// <summary>
        /// Line chosen in HandleNormalLiveStream; OnCdnTokenRsp reads its LineIndex for the
        /// StartPlay message.
        /// </summary>
        private LineItem selectedLine_;
        /// <summary>
        /// Holds only the latest StartPlay request made while the pipe was down; a newer request
        /// overwrites an older one.
        /// </summary>
        private StreamInfo streamInfoCache_;
        /// <summary>
        /// Native handle of playerPanel3, captured once in the constructor; StartPlay, StopPlay and
        /// ChangeSize all identify this pane's player by it.
        /// </summary>
        private long windowHwnd_;
        /// <summary>
        /// Presenter id of the last StartPlay actually sent over the pipe; a cached request does
        /// not update it.
        /// </summary>
        private long currentAnchorId_;
        private VideoVM videoVM_;

        /// <summary>
        /// Receives StreamStateChanged bus messages, registered in the constructor.
        /// </summary>
        private MsgBusImpl msgBusImpl_ { get; set; } = new MsgBusImpl();
        public VideoView3()
        {
            InitializeComponent();
            Communicator.Instance.CommunicatorReadytEvent += OnCommunicatorReadytEvent;

            // The handle must exist before any request runs, because every pipe message and the
            // StreamInfo carry it.
            windowHwnd_ = this.playerPanel3.Handle.ToInt64();
            this.DataContext = videoVM_ = VideoVM.Instance;

            var s = new List<string>() 
            { 
                typeof(StreamStateChanged).ToString() 
            };

            // Registers interest by type name, matching the type-name comparison in
            // OnInvokeBusRecv.
            msgBusImpl_.vRegisters = s;
            // Raw bytes are decoded as StreamStateChanged before dispatch.
            msgBusImpl_.InvokeBusRecv = (uri, data, s, b, m) => OnInvokeBusRecv(Wup.WupHelper.ByteToResp<Protocal.Business.StreamStateChanged>(data), s);
            msgBusImpl_.RegiserMsg();
        }

        /// <summary>
        /// Replays a request that StartPlay cached while disconnected. The cache is cleared before
        /// calling StartPlay, so if the pipe drops again StartPlay can cache it anew instead of it
        /// being lost.
        /// </summary>
        private void OnCommunicatorReadytEvent(object sender, EventArgs e)
        {
            try
            {
                if (streamInfoCache_ != null)
                {
                    var streamInfo = streamInfoCache_;
                    streamInfoCache_ = null;
                    StartPlay(streamInfo);
                }
            }
            catch
            { }
        }

        private void OnPlayerWndHostSizeChanged3(object sender, SizeChangedEventArgs e)
        {
            ChangeSize();
        }

        /// <summary>
        /// Hides the tip before the reply arrives; it reappears only if the reply yields no
        /// playable stream.
        /// </summary>
        public void ReqPlay(long lPresenterUid) {            
            // 请求直播间数据
            ReqGetLivingInfo(lPresenterUid);

            videoVM_.bShowDisableTips3 = false;
        }

        /// <summary>
        /// Stops this pane's player and shows the no-live tip.
        /// </summary>
        public void ReqStop() {
            StopPlay();

            videoVM_.bShowDisableTips3 = true;
            videoVM_.sDisableTipsText3 = "暂无直播";
            
        }

        /// <summary>
        /// Sends a getLivingInfo request; the reply goes to OnRspGetLivingInfo.
        /// </summary>
        public void ReqGetLivingInfo(long lPresenterUid) {
            try
            {

                GetLivingInfoReq req = new GetLivingInfoReq();
                req.tId = FXService.Instance.UserId(false);
                req.lPresenterUid = lPresenterUid;
                req.sPassword = "";

                TafReq reqInfo = new TafReq();
                reqInfo.eReqMode = ReqMode.RT_SYNC_RSP;
                reqInfo.reqPack = WupHelper.MakeupPacket<GetLivingInfoReq>(req, "liveui", "getLivingInfo");
                reqInfo.OnCallRsp = OnRspGetLivingInfo;

                NetService.Instance.Req(reqInfo);

            }
            catch
            { }
        }

        private void OnRspGetLivingInfo(TafRsp obj)
        {
            try
            {
                // On a failed call or empty packet the method only logs, so the pane keeps
                // whatever state and tip it had.
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogUtils.Error("Zenterix.MultiView", string.Format("getPcRecListByGame error, retCode={0}", obj.retCode));
                    return;
                }

                // The parsing and line selection run on a separate thread, not on the network
                // callback; fields such as selectedLine_ are written from that thread.
                Thread th = new Thread(() => {
                    try
                    {
                    GetLivingInfoRsp livingInfo = WupHelper.PacketToResp<GetLivingInfoRsp>(obj.rspPack);
                    if (livingInfo == null)
                    {
                        LogUtils.Error("Zenterix.MultiView", "getPcRecListByGame error, rsp == null");
                        return;
                    }

                    bool bValid = false;
                    // Playback is attempted only when retCode is not 905, at least one stream
                    // exists, and the source type is not 10. In every other case the pane stops
                    // and shows the unplayable tip. A null tNotice or stream list on
                    // this thread is treated as unplayable.
                    if (obj.retCode != 905 && livingInfo.tNotice != null && livingInfo.tNotice.vStreamInfo != null && livingInfo.tNotice.vStreamInfo.Count != 0 && livingInfo.tNotice.iSourceType != 10)
                    {
                        this.HandleNormalLiveStream(livingInfo);
                        bValid = true;
                    }

                    if (!bValid)
                    {
                        StopPlay();

                        videoVM_.sDisableTipsText3 = "该视频无法播放";
                        videoVM_.bShowDisableTips3 = true;
                    }
                    }
                    catch (Exception ex)
                    {
                        LogUtils.Error("Zenterix.MultiView", ex.Message);
                    }
                });
                th.Start();
            }
            catch
            { }
        }

        /// <summary>
        /// Fills the line list, fixes selectedLine_, picks one stream and starts the CDN token
        /// request for it. A null selected line or stream is only logged.
        /// </summary>
        private void HandleNormalLiveStream(GetLivingInfoRsp livingInfo)
        {
            try
            {
                LineItem selectLine = null;
                var lines = new ObservableCollection<LineItem>();
                int LiveBitRate = 0;

                if (livingInfo.tStreamSettingNotice != null)
                {
                    LiveBitRate = livingInfo.tStreamSettingNotice.iBitRate;
                }

                // Read after the validity check in OnRspGetLivingInfo guarantees tNotice is not
                // null.
                iDefaultBitRateFromServer_ = livingInfo.tNotice.iPCDefaultBitRate;

                GetStreamLine(livingInfo.tNotice, ref selectLine, ref lines, LiveBitRate);

                if (selectLine == null)
                {
                    LogUtils.Error("Zenterix.MultiView", "select line is null!");
                    return;
                }

                this.selectedLine_ = selectLine;

                var curSelectStream = SelectPlayOutStream(selectLine);

                if (curSelectStream != null)
                {
                    this.PlayStreamItem(curSelectStream);
                }
                else
                {
                    LogUtils.Error("Zenterix.MultiView", "select stream error!");
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Builds one LineItem per usable CDN line, each holding one StreamItem per
        /// vMultiStreamInfo entry. selectLine is the line whose sCdnType SelectLine returned, or
        /// the first line otherwise. If any required list is null, it returns with selectLine null
        /// and vLines untouched.
        /// </summary>
        internal static void GetStreamLine(BeginLiveNotice tNotice, ref LineItem selectLine, ref ObservableCollection<LineItem> vLines, int LiveBitRate)
        {
            selectLine = null;

            string select_cdnType = "";
            try
            {

                if (tNotice == null || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null || tNotice.vCdnList == null || tNotice.vMultiStreamInfo == null)
                {
                    return;
                }

                // Must run before the loop. SelectLine rewrites iPCPriorityRate in place (-999
                // becomes 0, other negatives except -1 become positive), so the filter below drops
                // only the -1 lines, plus OLD_YY ones.
                select_cdnType = SelectLine(tNotice);

                string strPrint = "Line Info: \r\n";

                foreach (ZENTERIX.StreamInfo item in tNotice.vStreamInfo)
                {
                    strPrint += string.Format("iLineIndex:{0} sCdnType={1},iPCPriorityRate={2}, iIsHEVCSupport={3} \r\n",
                        item.iLineIndex, item.sCdnType, item.iPCPriorityRate, item.iIsHEVCSupport);

                    if (item.sCdnType == "OLD_YY" || item.iPCPriorityRate < 0)
                    {
                        continue;
                    }

                    var curLineIndex = item.iLineIndex;
                    LineItem line = new LineItem 
                    { 
                        sCdnType = item.sCdnType, 
                        LineIndex = item.iLineIndex, 
                        LineName = string.Format("线路{0}：", item.iLineIndex), 
                        vStreamItems = new ObservableCollection<StreamItem>()
                    };

                    vLines.Add(line);

                    // When several lines share the chosen sCdnType, the last one wins.
                    if (select_cdnType == item.sCdnType)
                        selectLine = line;

                    foreach(var bitRateInfo in tNotice.vMultiStreamInfo)
                    {

                        strPrint += string.Format("  iCodecType={0}, sCdnType={1}, iBitRate={2}, sDisplayName={3}, LiveBiteRate={4}, iHEVCBitRate={5} \r\n", bitRateInfo.iCodecType, item.sCdnType, bitRateInfo.iBitRate, bitRateInfo.sDisplayName, LiveBitRate, bitRateInfo.iHEVCBitRate);

                        ZENTERIX.MultiStreamInfo info = bitRateInfo;

                        // A fresh copy with iHEVCBitRate set to -1 keeps the shared
                        // vMultiStreamInfo entry unchanged for other lines that do support HEVC.
                        if (item.iIsHEVCSupport != 1)
                        {
                            // 如果 hevc 不可用，走 AVC
                            info = new ZENTERIX.MultiStreamInfo();
                            info.sDisplayName = bitRateInfo.sDisplayName;
                            info.iBitRate = bitRateInfo.iBitRate;
                            info.iCodecType = bitRateInfo.iCodecType;
                            info.iCompatibleFlag = bitRateInfo.iCompatibleFlag;
                            info.iHEVCBitRate = -1;
                        }

                        // sCheckTag joins CDN type and bitrate, e.g. a line "X" with a 2000 entry
                        // gets "X_2000".
                        StreamItem stream = new StreamItem
                        { 
                            sCheckTag = item.sCdnType + "_" + info.iBitRate.ToString(), 
                            sDisplayName = info.sDisplayName, 
                            LineIndex = curLineIndex, 
                            LiveRate = LiveBitRate, 
                            MultiStreamInfo = info, 
                            StreamInfo = item 
                        };

                        line.vStreamItems.Add(stream);
                    }

                }

                LogUtils.Log("Zenterix.MultiView", strPrint);

                // 未选择到线路，默认选第一条
                if (selectLine == null && vLines.Count > 0)
                {
                    selectLine = vLines[0];
                }

            }
            catch(Exception ex)
            {
                LogUtils.Error("Zenterix.MultiView", ex.Message);
            }
        }

        /// <summary>
        /// Chooses a CDN type at random, weighted by iPCPriorityRate. Lines with -1 are excluded.
        /// Lines with 0 or -999 are used only when no line has a positive weight, and then are
        /// chosen uniformly. Returns "" when nothing qualifies or on any exception.
        /// </summary>
        internal static string SelectLine(BeginLiveNotice tNotice)
        {
            
            try
            {
                List<ZENTERIX.StreamInfo> vCanPlayLinePool = new List<ZENTERIX.StreamInfo>();
                List<ZENTERIX.StreamInfo> vCanPlayLineZeroPool = new List<ZENTERIX.StreamInfo>();
                int localPriorityTotal = 0;
                foreach (ZENTERIX.StreamInfo streamInfo in tNotice.vStreamInfo)
                {
                    Trace.WriteLine(string.Format("[lzb] streamline:{0}, cndType:{1}, iPCPriorityRate:{2}", streamInfo.iLineIndex, streamInfo.sCdnType, streamInfo.iPCPriorityRate));
                    if (streamInfo.iPCPriorityRate == -1)
                        continue;
                    if (streamInfo.iPCPriorityRate == 0)
                    {
                        vCanPlayLineZeroPool.Add(streamInfo);
                    }
                    else if (streamInfo.iPCPriorityRate == -999)
                    {
                        streamInfo.iPCPriorityRate = 0;
                        vCanPlayLineZeroPool.Add(streamInfo);
                    }
                    else
                    {
                        // Negative weights other than -1 and -999 count by their absolute value,
                        // and the stored value is overwritten.
                        streamInfo.iPCPriorityRate = Math.Abs(streamInfo.iPCPriorityRate);
                        vCanPlayLinePool.Add(streamInfo);
                        localPriorityTotal += streamInfo.iPCPriorityRate;
                    }
                }
                // 分区按照iPCPriorityRate属性做个比例算法，分配出选到到CDN线路
                int random = 0;
                if (localPriorityTotal == 0)
                {
                    if (vCanPlayLineZeroPool.Count == 0)
                        return "";

                    random = rnd.Next(vCanPlayLineZeroPool.Count);
                    return vCanPlayLineZeroPool[random].sCdnType;
                }

                // Draws 1..total and walks the pool, subtracting weights until the draw reaches
                // zero or below. With weights 30 and 70: a draw of 30 stops at the first line
                // (30-30=0); a draw of 45 gives 15, then -55, and stops at the second line. That
                // gives each line a 30% or 70% chance.
                random = rnd.Next(1, localPriorityTotal + 1);

                int random2 = random;

                int index = 0;
                while (random > 0)
                {
                    random -= vCanPlayLinePool[index++].iPCPriorityRate;
                }

                ZENTERIX.StreamInfo streamInfo2 = vCanPlayLinePool[index - 1];
                Trace.WriteLine(string.Format("[lzb] local priority:{0}, select line:{1}", random2, streamInfo2.iLineIndex));

                return streamInfo2.sCdnType;
            }
            catch
            {
                return "";
            }
            
        }

        /// <summary>
        /// One shared generator for every instance of this view.
        /// </summary>
        private static Random rnd = new Random();

        /// <summary>
        /// Returns the first stream, in list order, whose bitrate is at or below the default. It is
        /// not the highest such stream: with 4000, 2000, 1200 and the default 2500, it returns
        /// 2000. If none fits, the first stream is used; an empty line gives null.
        /// </summary>
        private StreamItem SelectPlayOutStream(LineItem curSelectLine)
        {
            try
            {
                if (curSelectLine.vStreamItems.Count <= 0) return null;

                int defaultBitRate = this.iDefaultBitRateFromServer_;

                // 服务器获取码率有效，使用服务器返回
                if (defaultBitRate <= 0)
                {
                    defaultBitRate = 2500;
                }

                // 取第一个不大于默认码率的码率进行播放
                foreach (StreamItem item in curSelectLine.vStreamItems)
                {
                    // A stream with no positive bitrate of its own is judged by the live bitrate
                    // from tStreamSettingNotice.
                    if ((item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : item.LiveRate) <= defaultBitRate)
                    {
                        return item;
                    }
                }

                // 服务器无默认码率，或服务器码率不存在对应码率，则取第一个码率进行播放
                return curSelectLine.vStreamItems[0];

            }
            catch
            { }
            return null;
        }

        /// <summary>
        /// A missing item or stream info stops the player instead of requesting a token. Otherwise
        /// the item rides along as reqContext so OnCdnTokenRsp can build the URL for it.
        /// </summary>
        public void PlayStreamItem(StreamItem item)
        {
            try
            {
                if (null == item || item.MultiStreamInfo == null || item.StreamInfo == null)
                {
                    StopPlay();
                    return;
                }

                GetCdnTokenReq req = new GetCdnTokenReq();
                req.stream_name = item.StreamInfo.sStreamName;
                req.cdn_type = item.StreamInfo.sCdnType;

                TafReq reqInfo = new TafReq();
                reqInfo.eReqMode = ReqMode.RT_SYNC_RSP;
                reqInfo.reqPack = WupHelper.MakeupPacket<GetCdnTokenReq>(req, "liveui", "getCdnTokenInfo");
                reqInfo.OnCallRsp = OnCdnTokenRsp;
                reqInfo.reqContext = item;

                NetService.Instance.Req(reqInfo);
            }
            catch
            { }
        }

        /// <summary>
        /// Builds the FLV play URL from the line's base URL, stream name and returned anti code,
        /// appends the user id, and starts playback into this pane's handle.
        /// </summary>
        private void OnCdnTokenRsp(TafRsp obj)
        {
            try
            {
                if (obj == null || obj.retCode != 0 || obj.rspPack == null)
                {
                    return;
                }

                var resp = WupHelper.PacketToResp<GetCdnTokenRsp>(obj.rspPack);
                var item = obj.reqContext as StreamItem;

                if (resp == null || item == null)
                {
                    return;
                }


                string strTargetPlayUrl = string.Empty;
                // The item's bitrate is overwritten with 500, so the URL carries ratio=500 and the
                // player gets iCodeRate 500 whichever stream was picked.
                int iSetBitRate = 500;

                item.MultiStreamInfo.iBitRate = iSetBitRate;
                if (item.MultiStreamInfo.iBitRate == 0)
                {
                    strTargetPlayUrl =
                        string.Format("{0}/{1}.flv?{2}", item.StreamInfo.sFlvUrl, item.StreamInfo.sStreamName, resp.flv_anti_code);
                }
                else
                {
                    strTargetPlayUrl =
                        string.Format("{0}/{1}.flv?{2}&ratio={3}", item.StreamInfo.sFlvUrl, item.StreamInfo.sStreamName, resp.flv_anti_code, item.MultiStreamInfo.iBitRate);
                }

                strTargetPlayUrl = string.Format("{0}&uid={1}", strTargetPlayUrl, FXService.Instance.UserId(false).lUid);

                // The user id doubles as both uid and sid; the session token comes from the same
                // UserId result.
                StreamInfo info = new StreamInfo
                {
                    lPid = item.StreamInfo.lPresenterUid,
                    iCodeRate = iSetBitRate,
                    iLineId = this.selectedLine_.LineIndex,
                    iStreamType = 1,  //  flv
                    sStreamUrl = strTargetPlayUrl,
                    hwnd = windowHwnd_,
                    sIpList = "",
                    bUserSdkRender = true,
                    volume = 0,

                    // token
                    uid = FXService.Instance.UserId(false).lUid,
                    sid = FXService.Instance.UserId(false).lUid,
                    token = FXService.Instance.UserId(false).sToken,
                    tokenType = FXService.Instance.UserId(false).iTokenType
                };

                StartPlay(info);
            }
            catch
            { }
        }

        /// <summary>
        /// Sends StartPlay when the pipe is connected. Otherwise it stores the request for
        /// OnCommunicatorReadytEvent and leaves currentAnchorId_ unchanged.
        /// </summary>
        private void StartPlay(StreamInfo streamInfo)
        {
            try
            {
                StartPlay message = new StartPlay();
                message.streamInfo = streamInfo;

                if (!Communicator.Instance.connected)
                {
                    streamInfoCache_ = streamInfo;
                    return;
                }

                // Set only when actually sent, so bus state changes are matched against the stream
                // really playing.
                currentAnchorId_ = streamInfo.lPid;

                Communicator.Instance.SendPipe(PrimaryPackType.kSecPackTypeMultiViewWatch, message, SecPackType.kSecMultiViewWatchStartPlay.ToString());

            }
            catch
            { }
        }

        /// <summary>
        /// Stops whatever the player is rendering into this pane's handle.
        /// </summary>
        private void StopPlay()
        {
            try
            {
                StopPlay message = new StopPlay();
                message.hWnd = windowHwnd_;
                Communicator.Instance.SendPipe(PrimaryPackType.kSecPackTypeMultiViewWatch, message, SecPackType.kSecMultiViewWatchStopPlay.ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// Tells the player the pane resized, then repaints the panel.
        /// </summary>
        private void ChangeSize()
        {
            try
            {
                ChangeSize message = new ChangeSize();
                message.hWnd = windowHwnd_;
                Communicator.Instance.SendPipe(PrimaryPackType.kSecPackTypeMultiViewWatch, message, SecPackType.kSecMultiViewWatchChangeSize.ToString());
                this.playerPanel3.Refresh();
            }
            catch
            { }
        }

        /// <summary>
        /// Any nonzero state for the presenter now playing restarts the full chain from ReqPlay,
        /// including a new random line choice. Messages for other presenters are ignored.
        /// </summary>
        private void OnInvokeBusRecv(Wup.Jce.JceStruct jce, IMsgBus sender)
        {
            try
            {
                if (jce.GetType().ToString() == typeof(StreamStateChanged).ToString())
                {
                    var change = WupHelper.JceToResp<StreamStateChanged>(jce);
                    if (change == null)
                    {
                        return;
                    }

                    if (change.lPid == this.currentAnchorId_ && change.state != 0)
                    {
                        LogUtils.Log("Zenterix.MultiView", "StreamStateChanged: view3 need re-play");

                        this.ReqPlay(this.currentAnchorId_);
                    }
                    
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Repaints the native panel only; no pipe message is sent.
        /// </summary>
        public void RefreshView()
        {
            try
            {
                this.playerPanel3.Refresh();
            }
            catch
            { }
        }
    }
}
