/*
 * Plays one presenter's live stream in an embedded player window by sending commands to an
 * external player through Communicator pipe messages. ReqPlay fetches the presenter's living info,
 * and the reply is handled on a worker thread. There, GetStreamLine builds the CDN lines and their
 * bit-rate options, SelectLine picks a line by weighted random choice, and SelectPlayOutStream
 * picks a stream under a bit-rate cap. PlayStreamItem then asks for a CDN token, and OnCdnTokenRsp
 * assembles the FLV URL and calls StartPlay with the player window handle. While the Communicator
 * is disconnected, StartPlay parks the request in streamInfoCache_ and the ready event replays it;
 * a message-bus subscription restarts the whole chain when the playing presenter's stream state
 * changes.
 */
using Zenterix.AngleLive.Module.Video.Model;
using BelvaTra;
using VelreNex.NORRORIA;
using VelreNex.MultiViewWatch;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;

namespace Zenterix.AngleLive.Module.Video.View
{
    /// <summary>
    /// VideoView2.xaml 的交互逻辑
    /// </summary>
    public partial class VideoView2 : UserControl
    {
        /// <summary>
        /// Server default bit rate from the last living-info reply; SelectPlayOutStream uses it as
        /// the cap, falling back to 2500 when it is zero or negative.
        /// </summary>
        private int iDefaultBitRateFromServer_;
        /// <summary>
        /// Line chosen in HandleNormalLiveStream; OnCdnTokenRsp reads its LineIndex for the player
        /// request, so it must be set before the token reply arrives.
        /// </summary>
        private LineItem selectedLine_;
        /// <summary>
        /// Latest StreamInfo that StartPlay could not send because the Communicator was
        /// disconnected; a later call overwrites it, so only the newest request is replayed.
        /// </summary>
        private StreamInfo streamInfoCache_;
        /// <summary>
        /// Native handle of playerPanel2, taken once in the constructor; StartPlay, StopPlay and
        /// ChangeSize all identify the player by it.
        /// </summary>
        private long windowHwnd_;
        /// <summary>
        /// Presenter id of the last stream actually sent to the player, zero until then;
        /// stream-state notices are matched against it.
        /// </summary>
        private long currentAnchorId_;
        private VideoVM videoVM_;

        private MsgBusImpl msgBusImpl_ { get; set; } = new MsgBusImpl();
        /// <summary>
        /// Shared by every instance for SelectLine's random line choice.
        /// </summary>
        static Random rnd = new Random();
        public VideoView2()
        {
            InitializeComponent();

            // Subscribed before anything is played so that a request parked while disconnected can
            // be replayed once the Communicator is ready.
            Communicator.Instance.CommunicatorReadytEvent += OnCommunicatorReadytEvent;

            windowHwnd_ = this.playerPanel2.Handle.ToInt64();

            this.DataContext = videoVM_ = VideoVM.Instance;


            // Only StreamStateChanged notices are registered, which is why the receive callback
            // below decodes every payload as that type.
            List<string> vRegisters = new List<string>()
            {
                typeof(Protocal.Business.StreamStateChanged).ToString()
            };

            this.msgBusImpl_.vRegisters = vRegisters;
            // The bus delivers raw bytes; they are decoded here and passed along with the sending
            // bus to OnInvokeBusRecv.
            this.msgBusImpl_.InvokeBusRecv = (uri, data, s, b, m) => OnInvokeBusRecv(Wup.WupHelper.ByteToResp<Protocal.Business.StreamStateChanged>(data), s);
            this.msgBusImpl_.RegiserMsg();

        }

        private void OnCommunicatorReadytEvent(object sender, EventArgs e)
        {
            try
            {
                // The cache is cleared before StartPlay so that, if the connection drops again,
                // StartPlay can park the same request afresh instead of having it wiped
                // afterwards.
                if (streamInfoCache_ != null)
                {
                    VelreNex.MultiViewWatch.StreamInfo streamInfoCache = streamInfoCache_;
                    streamInfoCache_ = null;

                    StartPlay(streamInfoCache);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Forwards every size change of the host to the player through ChangeSize.
        /// </summary>
        private void OnPlayerWndHostSizeChanged2(object sender, SizeChangedEventArgs e)
        {
            ChangeSize();
        }

        public void ReqPlay(long lPresenterUid)
        {
            // Hides the disabled tip first; OnRspGetLivingInfo shows it again with its own text if
            // the stream cannot be played.
            this.videoVM_.bShowDisableTips2 = false;
            ReqGetLivingInfo(lPresenterUid);
        }


        public void ReqStop()
        {
            // Stops the player for this window, then shows the no-live tip.
            StopPlay();
            this.videoVM_.bShowDisableTips2 = true;
            this.videoVM_.sDisableTipsText2 = "暂无直播";
        }

        public void ReqGetLivingInfo(long lPresenterUid)
        {
            try
            {
                // Asks the liveui service for the presenter's living info with the current user id
                // and an empty password; the reply goes to OnRspGetLivingInfo, and any exception
                // while building or sending is swallowed.
                ZENTERIX.GetLivingInfoReq req = new ZENTERIX.GetLivingInfoReq();
                req.tId = FXService.Instance.UserId(false);
                req.lPresenterUid = lPresenterUid;
                req.sPassword = "";

                var netReq = new BelvaTra.Net.TafReq();
                netReq.eReqMode = BelvaTra.Net.ReqMode.REQUEST_ALLOW_CACHE;
                netReq.reqPack = Wup.WupHelper.MakeupPacket(req, "liveui", "getLivingInfo");
                netReq.OnCallRsp = OnRspGetLivingInfo;
                BelvaTra.Net.NetService.Instance.Req(netReq);
            }
            catch { }
        }

        private void OnRspGetLivingInfo(BelvaTra.Net.TafRsp obj)
        {
            try
            {


                // A failed call or missing payload is only logged, and the view keeps whatever it
                // showed before.
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    BelvaTra.Log.LogUtils.Error("Zenterix.MultiView", string.Format("getPcRecListByGame error, retCode={0}", obj.retCode), 2);
                    return;
                }
                // Decoding and line selection run on a new thread, so the StopPlay call and
                // view-model updates below also happen off the calling thread.
                Thread th = new Thread(new ThreadStart(delegate {
                    try
                    {
                    ZENTERIX.GetLivingInfoRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(obj.rspPack);
                    if (rsp == null)
                    {
                        BelvaTra.Log.LogUtils.Error("Zenterix.MultiView", "getPcRecListByGame error, rsp == null", 2);
                        return;
                    }
                    bool playSuccess = false;

                    // Playing needs the presenter to be live, at least one stream entry, and
                    // retCode and iSourceType outside the two excluded values; anything else stops
                    // the player and shows the cannot-play tip.
                    if (rsp.bIsLiving != 0 && obj.retCode != 905 && rsp.tNotice != null && rsp.tNotice.vStreamInfo != null && rsp.tNotice.vStreamInfo.Count != 0 && rsp.tNotice.iSourceType != 10)
                    {
                        HandleNormalLiveStream(rsp);
                        playSuccess = true;
                    }



                    if (playSuccess == false)
                    {
                        StopPlay();
                        this.videoVM_.sDisableTipsText2 = "该视频无法播放";
                        this.videoVM_.bShowDisableTips2 = true;
                    }
                    }
                    catch (Exception ex)
                    {
                        BelvaTra.Log.LogUtils.Error("Zenterix.MultiView", ex.Message, 2);
                    }
                }))
                {
                    
                };
                th.Start();


               
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the lines for the notice, remembers the selected one and hands its chosen stream
        /// to PlayStreamItem; the server's stream-setting bit rate, or 0 when it is absent, becomes
        /// each stream's LiveRate fallback.
        /// </summary>
        private void HandleNormalLiveStream(ZENTERIX.GetLivingInfoRsp livingInfo)
        {
            try
            {
                LineItem curSelectLine = null;
                ObservableCollection<LineItem> vLines = new ObservableCollection<LineItem>();


                int bitRateFromServer = 0;
                if (livingInfo.tStreamSettingNotice != null)
                {
                    bitRateFromServer = livingInfo.tStreamSettingNotice.iBitRate;
                }

                iDefaultBitRateFromServer_ = livingInfo.tNotice.iPCDefaultBitRate;

                GetStreamLine(livingInfo.tNotice, ref curSelectLine, ref vLines, bitRateFromServer);

                if (curSelectLine == null)
                {
                    BelvaTra.Log.LogUtils.Error("Zenterix.MultiView", "select line is null!", 2);
                    return;
                }
                this.selectedLine_ = curSelectLine;

                StreamItem item = SelectPlayOutStream(curSelectLine);
                if (item != null)
                {
                    PlayStreamItem(item);
                }
                else
                {
                    BelvaTra.Log.LogUtils.Error("Zenterix.MultiView", "select stream error!", 2);
                    return;
                }
            }
            catch { }
        }
        
        /// <summary>
        /// Fills vLines with one LineItem per usable stream entry, each holding a StreamItem for
        /// every multi-stream bit-rate option. It sets selectLine to the line whose CDN type
        /// SelectLine chose, or to the first line when none matches. Entries of type OLD_YY or with
        /// a negative priority are skipped; because SelectLine runs first and rewrites priorities
        /// in place, only entries left at -1 are still negative here. It returns with selectLine
        /// null when any required list is missing.
        /// </summary>
        internal static void GetStreamLine(ZENTERIX.BeginLiveNotice tNotice, ref LineItem selectLine, ref ObservableCollection<LineItem> vLines, int LiveBitRate)
        {
            string selectLineStr = "";
            try
            {
                selectLine = null;

                if (tNotice == null || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null || tNotice.vCdnList == null || tNotice.vMultiStreamInfo == null)
                {
                    return;
                }
                selectLineStr = SelectLine(tNotice);


                string strLog = "Line Info: \r\n";
                foreach (var item in tNotice.vStreamInfo)
                {
                    strLog += string.Format("iLineIndex:{0} sCdnType={1},iPCPriorityRate={2}, iIsHEVCSupport={3} \r\n", item.iLineIndex, item.sCdnType, item.iPCPriorityRate, item.iIsHEVCSupport);

                    if ((item.sCdnType == "OLD_YY" || item.iPCPriorityRate < 0))
                    {
                        continue;
                    }
                    int LineIndex = (int)item.iLineIndex;

                    LineItem line = new LineItem();
                    line.sCdnType = item.sCdnType;
                    line.LineIndex = item.iLineIndex;
                    line.LineName = "线路" + item.iLineIndex.ToString() + "：";
                    line.vStreamItems = new ObservableCollection<StreamItem>();
                    vLines.Add(line);

                    // If several entries share the chosen CDN type, the last one wins.
                    if (selectLineStr == item.sCdnType) selectLine = line;

                    foreach (var subitem in tNotice.vMultiStreamInfo)
                    {
                        strLog += string.Format("  iCodecType={0}, sCdnType={1}, iBitRate={2}, sDisplayName={3}, LiveBiteRate={4}, iHEVCBitRate={5} \r\n", subitem.iCodecType, item.sCdnType, subitem.iBitRate, subitem.sDisplayName, LiveBitRate, subitem.iHEVCBitRate);

                        ZENTERIX.MultiStreamInfo subInfo = subitem;
                        // Lines without HEVC support get their own copy with iHEVCBitRate set to
                        // -1, leaving the shared multi-stream entry unchanged for the other lines.
                        if (item.iIsHEVCSupport != 1)
                        {
                            subInfo = new ZENTERIX.MultiStreamInfo();
                            subInfo.sDisplayName = subitem.sDisplayName;
                            subInfo.iBitRate = subitem.iBitRate;
                            subInfo.iCodecType = subitem.iCodecType;
                            subInfo.iCompatibleFlag = subitem.iCompatibleFlag;
                            subInfo.iHEVCBitRate = -1;
                        }

                        StreamItem rateItem = new StreamItem();
                        // The tag joins CDN type and bit rate, so type A with a 2000 option gives
                        // A_2000.
                        rateItem.sCheckTag = item.sCdnType + "_" + subInfo.iBitRate.ToString();
                        rateItem.sDisplayName = subInfo.sDisplayName;
                        rateItem.LineIndex = LineIndex;
                        rateItem.LiveRate = LiveBitRate;
                        rateItem.MultiStreamInfo = subInfo;
                        rateItem.StreamInfo = item;

                        line.vStreamItems.Add(rateItem);

                    }
                }
                BelvaTra.Log.LogUtils.Log("Zenterix.MultiView", strLog, 2);
                if (selectLine == null && vLines.Count > 0)
                {
                    selectLine = vLines[0];
                }
            }
            catch (Exception ex)
            {
                BelvaTra.Log.LogUtils.Error("Zenterix.MultiView", ex.Message, 2);
            }
        }

        /// <summary>
        /// Picks a CDN type by weighted random choice among entries with a positive priority; when
        /// there are none, it picks uniformly among zero-priority entries. It returns an empty
        /// string when nothing is eligible or an exception occurs. Entries at -1 are ignored, while
        /// -999 is rewritten to 0 and other negatives to their absolute value on the notice itself,
        /// which GetStreamLine relies on afterwards.
        /// </summary>
        internal static string SelectLine(ZENTERIX.BeginLiveNotice tNotice)
        {
            try
            {
                List<ZENTERIX.StreamInfo> priorityLines = new List<ZENTERIX.StreamInfo>();
                List<ZENTERIX.StreamInfo> noPriorityLines = new List<ZENTERIX.StreamInfo>();
                int totalPriority = 0;
                int localPriority = 0;
                int index = 0;
                foreach (var line in tNotice.vStreamInfo)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("[dev] streamline:{0}, cndType:{1}, iPCPriorityRate:{2}", line.iLineIndex, line.sCdnType, line.iPCPriorityRate));
                    if (line.iPCPriorityRate == -1) continue; //invalid stream

                    if (line.iPCPriorityRate == 0)
                    {
                        noPriorityLines.Add(line);
                    }
                    else if (line.iPCPriorityRate == -999)
                    {
                        //特殊cdn。放在无优先级的cdn里。
                        line.iPCPriorityRate = 0;
                        noPriorityLines.Add(line);
                    }
                    else
                    {
                        line.iPCPriorityRate = Math.Abs(line.iPCPriorityRate);

                        priorityLines.Add(line);
                        totalPriority += line.iPCPriorityRate;
                    }
                }
                index = 0;
                if (totalPriority == 0)
                {
                    if (noPriorityLines.Count == 0) return "";
                    else
                    {
                        index = rnd.Next(noPriorityLines.Count);
                        return noPriorityLines[index].sCdnType;
                    }
                }
                else
                {
                    index = 0;
                    // Draws from 1 to totalPriority and walks the list, subtracting weights until
                    // the remainder reaches zero or below. For example, weights 30 and 70 give a
                    // draw in 1..100; a draw of 45 leaves 15 after the first line and -55 after
                    // the second, so the second line is picked, as it is for every draw from 31 to
                    // 100.
                    localPriority = rnd.Next(1, totalPriority + 1);
                    int testPriority = localPriority, testIndex = 0;
                    for (; ; )
                    {
                        testPriority -= priorityLines[testIndex].iPCPriorityRate;
                        if (testPriority <= 0) break;
                        testIndex++;
                    }
                    System.Diagnostics.Trace.WriteLine(string.Format("[dev] local priority:{0}, select line:{1}", localPriority, priorityLines[testIndex].iLineIndex));
                    return priorityLines[testIndex].sCdnType;
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the first stream of the line whose effective rate (iBitRate when positive,
        /// otherwise LiveRate) is at or below the cap, so the result depends on the server's order
        /// of options. With a cap of 2500, options 4000, 2000 and 1000 return 2000; if every option
        /// exceeds the cap, the first one is used. Returns null for an empty line or on error.
        /// </summary>
        StreamItem SelectPlayOutStream(LineItem curSelectLine)
        {
            try
            {
                if (curSelectLine.vStreamItems.Count <= 0) return null;

                int LiveBitRate = iDefaultBitRateFromServer_;
                if (LiveBitRate <= 0) LiveBitRate = 2500;

                foreach (var streamItem in curSelectLine.vStreamItems)
                {
                    if ((streamItem.MultiStreamInfo.iBitRate > 0 ? streamItem.MultiStreamInfo.iBitRate : streamItem.LiveRate) <= LiveBitRate)
                    {
                        return streamItem;
                    }
                }

                return curSelectLine.vStreamItems[0];
            }
            catch
            {
            }
            return null;
        }

        public void PlayStreamItem(StreamItem item)
        {
            try
            {
                // A missing stream or missing stream details stop the player instead of requesting
                // a token.
                if (item == null || item.MultiStreamInfo == null || item.StreamInfo == null)
                {
                    StopPlay();
                    return;
                }

                ZENTERIX.GetCdnTokenReq req = new ZENTERIX.GetCdnTokenReq();
                int iBitRate = item.MultiStreamInfo.iBitRate;
                req.stream_name = item.StreamInfo.sStreamName;
                req.cdn_type = item.StreamInfo.sCdnType;

                var netReq = new BelvaTra.Net.TafReq();
                netReq.eReqMode = BelvaTra.Net.ReqMode.REQUEST_ALLOW_CACHE;
                netReq.reqPack = Wup.WupHelper.MakeupPacket(req, "liveui", "getCdnTokenInfo");
                netReq.OnCallRsp = OnCdnTokenRsp;
                // The stream item travels as request context so OnCdnTokenRsp can recover it.
                netReq.reqContext = item;
                BelvaTra.Net.NetService.Instance.Req(netReq);
            }
            catch { }


        }

        /// <summary>
        /// Builds the FLV URL from the stream's base URL, stream name and returned anti code,
        /// appends the ratio and the user id, and starts playback with a StreamInfo carrying the
        /// window handle, the selected line and the user's token. Failed or undecodable replies are
        /// dropped silently.
        /// </summary>
        private void OnCdnTokenRsp(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                if (obj == null || obj.retCode != 0 || obj.rspPack == null)
                {
                    return;
                }
                ZENTERIX.GetCdnTokenRsp resp = Wup.WupHelper.PacketToResp<ZENTERIX.GetCdnTokenRsp>(obj.rspPack);

                StreamItem req = obj.reqContext as StreamItem;
                if (resp == null || req == null) return;

                string anti_code = "";
                int iBitRate = 500;
                req.MultiStreamInfo.iBitRate = iBitRate;
                if (req.MultiStreamInfo.iBitRate == 0)
                {
                    anti_code = string.Format("{0}/{1}.flv?{2}", req.StreamInfo.sFlvUrl, req.StreamInfo.sStreamName, resp.flv_anti_code);
                }
                else
                {
                    var rate = req.MultiStreamInfo.iBitRate;
                    anti_code = string.Format("{0}/{1}.flv?{2}&ratio={3}", req.StreamInfo.sFlvUrl, req.StreamInfo.sStreamName, resp.flv_anti_code, req.MultiStreamInfo.iBitRate);
                }
                anti_code = string.Format("{0}&uid={1}", anti_code, FXService.Instance.UserId(false).lUid);

                StreamInfo info = new StreamInfo()
                {
                    lPid = req.StreamInfo.lPresenterUid,
                    iCodeRate = iBitRate,
                    iLineId = selectedLine_.LineIndex,
                    iStreamType = 1,
                    sStreamUrl = anti_code,
                    hwnd = windowHwnd_,
                    sIpList = "",
                    bUserSdkRender = true,
                    volume = 0,
                    uid = BelvaTra.FXService.Instance.UserId(false).lUid,
                    sid = BelvaTra.FXService.Instance.UserId(false).lUid,
                    token = BelvaTra.FXService.Instance.UserId(false).sToken,
                    tokenType = BelvaTra.FXService.Instance.UserId(false).iTokenType
                };


                StartPlay(info);
            }
            catch { }
        }


        /// <summary>
        /// When the Communicator is connected, sends the start command for this window and records
        /// the presenter as current. Otherwise it keeps the info in streamInfoCache_ for
        /// OnCommunicatorReadytEvent and leaves currentAnchorId_ unchanged.
        /// </summary>
        void StartPlay(StreamInfo streamInfo)
        {
            try
            {
                VelreNex.MultiViewWatch.StartPlay param = new VelreNex.MultiViewWatch.StartPlay()
                {
                    streamInfo = streamInfo
                };

                if (!Communicator.Instance.connected)
                {
                    this.streamInfoCache_ = streamInfo;
                    return;
                }

                currentAnchorId_ = streamInfo.lPid;
                Communicator.Instance.SendPipe(PrimaryPackType.kSecPackTypeMultiViewWatch, param, VelreNex.MultiViewWatch.SecPackType.kSecMultiViewWatchStartPlay.ToString());

            }
            catch { }

        }

        /// <summary>
        /// Sends a stop command keyed by this view's window handle; it does not clear
        /// streamInfoCache_ or currentAnchorId_.
        /// </summary>
        void StopPlay()
        {
            try
            {
                VelreNex.MultiViewWatch.StopPlay param = new VelreNex.MultiViewWatch.StopPlay()
                {
                    hWnd = windowHwnd_
                };
                Communicator.Instance.SendPipe(PrimaryPackType.kSecPackTypeMultiViewWatch, param, VelreNex.MultiViewWatch.SecPackType.kSecMultiViewWatchStopPlay.ToString());
            }
            catch { }


        }

        /// <summary>
        /// Tells the player the window size changed, then repaints the host panel.
        /// </summary>
        void ChangeSize()
        {
            try
            {
                VelreNex.MultiViewWatch.ChangeSize param = new VelreNex.MultiViewWatch.ChangeSize()
                {
                    hWnd = windowHwnd_
                };
                Communicator.Instance.SendPipe(PrimaryPackType.kSecPackTypeMultiViewWatch, param, VelreNex.MultiViewWatch.SecPackType.kSecMultiViewWatchChangeSize.ToString());

                this.playerPanel2.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Reacts to stream-state notices for the presenter currently playing: any non-zero state
        /// restarts the full request chain through ReqPlay, which fetches living info again rather
        /// than reusing the old URL.
        /// </summary>
        private void OnInvokeBusRecv(Wup.Jce.JceStruct jce, BelvaTra.MsgBus.IMsgBus sender)
        {
            try
            {
                // Types are compared by their full names, since only this one type is registered.
                if (jce.GetType().ToString() == typeof(Protocal.Business.StreamStateChanged).ToString())
                {
                    Protocal.Business.StreamStateChanged vStreamStateChangedNotice = Wup.WupHelper.JceToResp<Protocal.Business.StreamStateChanged>(jce);
                    if (vStreamStateChangedNotice == null)
                    {
                        return;
                    }
                    if (vStreamStateChangedNotice.lPid == currentAnchorId_ && vStreamStateChangedNotice.state != 0)
                    {
                        BelvaTra.Log.LogUtils.Log("Zenterix.MultiView","StreamStateChanged: view2 need re-play",2); 
                        ReqPlay(currentAnchorId_);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Only repaints the panel; unlike ChangeSize, it sends nothing to the player.
        /// </summary>
        public void RefreshView()
        {
            try
            {
                this.playerPanel2.Refresh();
            }
            catch
            {

            }
        }

    }
}
