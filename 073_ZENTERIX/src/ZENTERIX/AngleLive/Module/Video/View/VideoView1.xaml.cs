/*
 * A WPF control that plays one presenter's live stream inside an embedded panel, by sending
 * commands over the Communicator pipe to a player that draws into the panel's window handle.
 * Control runs ReqPlay, ReqGetLivingInfo, OnRspGetLivingInfo (on a worker thread),
 * HandleNormalLiveStream, GetStreamLine and SelectLine, SelectPlayOutStream, PlayStreamItem,
 * OnCdnTokenRsp, and then StartPlay. If the pipe is not connected yet, StartPlay parks the stream
 * info in streamInfoCache_, and OnCommunicatorReadytEvent replays it. A message-bus subscription
 * to StreamStateChanged restarts playback when the current presenter's stream reports a nonzero
 * state.
 */
using BelvaTra;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;

namespace Zenterix.AngleLive.Module.Video.View
{
    /// <summary>
    /// VideoView1.xaml 的交互逻辑
    /// </summary>
    public partial class VideoView1 : UserControl
    {
        /// <summary>
        /// Subscribes to the pipe-ready event, captures the panel handle and registers the bus
        /// listener, so a cached start can be replayed and state changes can trigger a restart.
        /// </summary>
        public VideoView1()
        {
            InitializeComponent();

            Communicator.Instance.CommunicatorReadytEvent += OnCommunicatorReadytEvent;

            // The handle is stored as a number and sent in every start, stop and resize command,
            // so the player knows which window to draw into and control.
            windowHwnd_ = playerPanel1.Handle.ToInt64();
            DataContext = videoVM_ = VideoVM.Instance;

            {
                List<string> vRegisters = new List<string>
                {
                    typeof(Protocal.Business.StreamStateChanged).ToString(),
                };
                msgBusImpl_.vRegisters = vRegisters;
                // Every received payload is decoded as StreamStateChanged, which is the only type
                // listed in vRegisters.
                msgBusImpl_.InvokeBusRecv = (uri, data, s, b, m) => OnInvokeBusRecv(Wup.WupHelper.ByteToResp<Protocal.Business.StreamStateChanged>(data), s);
                msgBusImpl_.RegiserMsg();
            }
        }

        MsgBusImpl msgBusImpl_ { get; set; } = new MsgBusImpl();


        /// <summary>
        /// Set by HandleNormalLiveStream, and read later by OnCdnTokenRsp for the line id it sends
        /// to the player.
        /// </summary>
        Module.Video.Model.LineItem selectedLine_;
        /// <summary>
        /// Comes from the notice's iPCDefaultBitRate and is the bitrate ceiling for
        /// SelectPlayOutStream; a value of zero or less falls back to 2500 there.
        /// </summary>
        private int iDefaultBitRateFromServer_;

        /// <summary>
        /// Holds only the latest stream info that StartPlay could not send because the pipe was
        /// disconnected; a newer one overwrites it.
        /// </summary>
        VelreNex.MultiViewWatch.StreamInfo streamInfoCache_;

        private long windowHwnd_;

        /// <summary>
        /// Updated only when a start command is actually sent, and compared with
        /// StreamStateChanged.lPid; it stays 0 until the first successful start.
        /// </summary>
        private long currentAnchorId_;

        private VideoVM videoVM_;

        private void OnCommunicatorReadytEvent(object sender, EventArgs e)
        {
            try
            {
                // The cache is cleared before StartPlay, so if the pipe is still down StartPlay
                // can store the info again without it being wiped afterwards.
                if(streamInfoCache_ != null)
                {
                    var info = streamInfoCache_;
                    streamInfoCache_ = null;
                    StartPlay(info);
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void OnPlayerWndHostSizeChanged1(object sender, SizeChangedEventArgs e)
        {
            ChangeSize();
        }

        public void ReqPlay(long lPresenterUid)
        {
            // The tip is hidden right away, before any response arrives; if the request fails
            // early, it stays hidden.
            ReqGetLivingInfo(lPresenterUid);

            videoVM_.bShowDisableTips1 = false;
        }

        public void ReqStop()
        {
            StopPlay();

            // Stops the player first, then shows the no-live tip in the bound view model.
            videoVM_.sDisableTipsText1 = "暂无直播";
            videoVM_.bShowDisableTips1 = true;
        }


        public void ReqGetLivingInfo(long lPresenterUid)
        {
            try
            {
                ZENTERIX.GetLivingInfoReq getLivingInfoReq = new ZENTERIX.GetLivingInfoReq();
                getLivingInfoReq.tId = FXService.Instance.UserId();
                getLivingInfoReq.lPresenterUid = lPresenterUid;
                // The request is sent with an empty password.
                getLivingInfoReq.sPassword = "";
                BelvaTra.Net.TafReq req = new BelvaTra.Net.TafReq();
                req.eReqMode = BelvaTra.Net.ReqMode.TARS_FUNCTIONCALL_MODE;
                req.reqPack = Wup.WupHelper.MakeupPacket(getLivingInfoReq, "liveui", "getLivingInfo");
                // The response is handled asynchronously in OnRspGetLivingInfo through this
                // callback.
                req.OnCallRsp = OnRspGetLivingInfo;

                BelvaTra.Net.NetService.Instance.Req(req);
            }
            catch (Exception ex)
            {

            }
        }

        private void OnRspGetLivingInfo(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                // A failed call or a missing packet is only logged; the player and the tips are
                // left unchanged.
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    BelvaTra.Log.LogUtils.Error("Zenterix.MultiView", string.Format("getPcRecListByGame error, retCode={0}", obj.retCode));
                    return;
                }


                // Decoding and stream selection run on a new background thread, and that thread
                // also sets the view-model tip properties directly.
                System.Threading.Thread handle = new Thread(() =>
                {
                    try
                    {
                    ZENTERIX.GetLivingInfoRsp livingInfo = Wup.WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(obj.rspPack);
                    if (livingInfo == null)
                    {
                        BelvaTra.Log.LogUtils.Error("Zenterix.MultiView", "getPcRecListByGame error, rsp == null");
                        return;
                    }

                    bool hasTsStream = false;
                    // Normal playback needs three things: retCode other than 905, at least one
                    // stream line, and iSourceType other than 10. In every other case the player
                    // is stopped and the "cannot play" tip is shown.
                    if (obj.retCode != 905 && livingInfo.tNotice.vStreamInfo.Count != 0 && livingInfo.tNotice.iSourceType != 10)
                    {
                        HandleNormalLiveStream(livingInfo);
                        hasTsStream = true;
                    }

                    // hasTsStream is true even when HandleNormalLiveStream later finds no line or
                    // item, so in those cases no tip is shown.
                    if (!hasTsStream)
                    {
                        StopPlay();

                        videoVM_.sDisableTipsText1 = "该视频无法播放";
                        videoVM_.bShowDisableTips1 = true;
                    }
                    }
                    catch (Exception ex)
                    {
                        BelvaTra.Log.LogUtils.Error("Zenterix.MultiView", ex.Message);
                    }
                });

                handle.Start();
            }
            catch (Exception ex)
            {

            }
        }

        private void HandleNormalLiveStream(ZENTERIX.GetLivingInfoRsp livingInfo)
        {
            try
            {
                Module.Video.Model.LineItem curSelectLine = null;
                ObservableCollection<Module.Video.Model.LineItem> vLines = new ObservableCollection<Module.Video.Model.LineItem>();

                // The setting notice's bitrate is 0 when the notice is absent, and it becomes each
                // StreamItem's LiveRate, the fallback rate used in SelectPlayOutStream.
                int iBitRate = 0;
                if (livingInfo.tStreamSettingNotice != null)
                {
                    iBitRate = livingInfo.tStreamSettingNotice.iBitRate;
                }
                iDefaultBitRateFromServer_ = livingInfo.tNotice.iPCDefaultBitRate;

                // vLines is filled but used only for choosing; only the selected line goes on to
                // playback.
                GetStreamLine(livingInfo.tNotice, ref curSelectLine, ref vLines, iBitRate);
                if (curSelectLine == null)
                {
                    BelvaTra.Log.LogUtils.Error("Zenterix.MultiView", "select line is null!");
                    return;
                }

                selectedLine_ = curSelectLine;
                var curItem = SelectPlayOutStream(curSelectLine);
                if (curItem != null)
                {
                    PlayStreamItem(curItem);
                }
                else
                {
                    BelvaTra.Log.LogUtils.Error("Zenterix.MultiView", "select stream error!");
                }
            }
            catch (Exception e)
            {

            }

        }


        /// <summary>
        /// Builds one LineItem per usable stream line, and gives each line one StreamItem per
        /// vMultiStreamInfo entry. For example, 2 lines and 3 bitrates give 6 items. selectLine is
        /// set to the line whose CDN type SelectLine picked, or to the first line.
        /// </summary>
        internal static void GetStreamLine(ZENTERIX.BeginLiveNotice tNotice, ref Module.Video.Model.LineItem selectLine, ref ObservableCollection<Module.Video.Model.LineItem> vLines, int LiveBitRate)
        {
            string strCdnType = "";
            // selectLine is reset, but vLines is not cleared, so new lines are appended to what
            // the caller passed in.
            selectLine = null;
            try
            {
                if (tNotice == null || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null || tNotice.vCdnList == null || tNotice.vMultiStreamInfo == null)
                {
                    return;
                }

                // SelectLine runs first and rewrites iPCPriorityRate in place (-999 becomes 0,
                // other negatives except -1 become positive), so the check below only skips lines
                // still marked -1.
                strCdnType = SelectLine(tNotice);
                string logInfo = "Line Info: \r\n";


                foreach (var sLineInfo in tNotice.vStreamInfo)
                {
                    logInfo += $"iLineIndex:{sLineInfo.iLineIndex} sCdnType={sLineInfo.sCdnType},iPCPriorityRate={sLineInfo.iPCPriorityRate}, iIsHEVCSupport={sLineInfo.iIsHEVCSupport} \r\n"; 

                    if (sLineInfo.sCdnType == "OLD_YY")
                    {
                        continue;
                    }
                    if (sLineInfo.iPCPriorityRate < 0)
                    {
                        continue;
                    }

                    Int32 index = sLineInfo.iLineIndex;

                    Module.Video.Model.LineItem line = new Module.Video.Model.LineItem();
                    line.sCdnType = sLineInfo.sCdnType;
                    line.LineIndex = sLineInfo.iLineIndex;
                    line.LineName = $"线路{sLineInfo.iLineIndex}：";
                    line.vStreamItems = new ObservableCollection<Module.Video.Model.StreamItem>();

                    vLines.Add(line);

                    // If several lines share the chosen CDN type, the last one in the list is
                    // selected.
                    if (strCdnType == sLineInfo.sCdnType)
                    {
                        selectLine = line;
                    }

                    foreach (var sumsi in tNotice.vMultiStreamInfo)
                    {
                        logInfo += $"  iCodecType={sumsi.iCodecType}, sCdnType={sLineInfo.sCdnType}, iBitRate={sumsi.iBitRate}, sDisplayName={sumsi.sDisplayName}, LiveBiteRate={LiveBitRate}, iHEVCBitRate={sumsi.iHEVCBitRate} \r\n";
                        
                        var curStreamInfo = sumsi;
                        // For lines without HEVC support, a copy with iHEVCBitRate set to -1 is
                        // used, so the shared vMultiStreamInfo entry, reused for every line, is
                        // left unchanged.
                        if (sLineInfo.iIsHEVCSupport != 1)
                        {
                            curStreamInfo = new ZENTERIX.MultiStreamInfo();
                            curStreamInfo.sDisplayName = sumsi.sDisplayName;
                            curStreamInfo.iBitRate = sumsi.iBitRate;
                            curStreamInfo.iCodecType = sumsi.iCodecType;
                            curStreamInfo.iCompatibleFlag = sumsi.iCompatibleFlag;
                            curStreamInfo.iHEVCBitRate = -1;
                        }

                        Module.Video.Model.StreamItem item = new Module.Video.Model.StreamItem();
                        // The tag joins CDN type and bitrate; for example, type "A" at 2000 gives
                        // "A_2000".
                        item.sCheckTag = sLineInfo.sCdnType + "_" + curStreamInfo.iBitRate.ToString();
                        item.sDisplayName = curStreamInfo.sDisplayName;
                        item.LineIndex = index;
                        item.LiveRate = LiveBitRate;
                        item.MultiStreamInfo = curStreamInfo;
                        item.StreamInfo = sLineInfo;

                        line.vStreamItems.Add(item);
                    }
                }

                BelvaTra.Log.LogUtils.Log("Zenterix.MultiView", logInfo);

                // Used when SelectLine returned "" or a type that matched no added line.
                if (selectLine == null && vLines.Count > 0)
                {
                    selectLine = vLines[0];
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.LogUtils.Error("Zenterix.MultiView", e.Message);
            }
        }


        /// <summary>
        /// Picks a CDN type by weighted random choice among lines with positive local weight, or
        /// uniformly among server-priority lines when no local weight exists; returns "" when there
        /// is nothing to choose.
        /// </summary>
        internal static string SelectLine(ZENTERIX.BeginLiveNotice tNotice)
        {
            try
            {
                List<ZENTERIX.StreamInfo> vLocalPriStreams = new List<ZENTERIX.StreamInfo>();
                List<ZENTERIX.StreamInfo> vServerPriStreams = new List<ZENTERIX.StreamInfo>();

                int iLocalSumRate = 0;
                foreach (var line in tNotice.vStreamInfo)
                {
                    System.Diagnostics.Trace.WriteLine($"[dev] streamline:{line.iLineIndex}, cndType:{line.sCdnType}, iPCPriorityRate:{line.iPCPriorityRate}");
                    // Lines marked -1 take no part in the choice. Lines marked 0 or -999 join the
                    // server-priority group, and any other value becomes a local weight equal to
                    // its absolute value.
                    if (line.iPCPriorityRate == -1)
                    {
                        continue;//该线路的该其码率不PC端下发
                    }
                    else if (line.iPCPriorityRate == 0)
                    {
                        vServerPriStreams.Add(line);//服务端优先线路
                    }
                    else if (line.iPCPriorityRate == -999)
                    {
                        // This changes the notice's own StreamInfo object, which GetStreamLine
                        // then sees as 0.
                        line.iPCPriorityRate = 0;
                        vServerPriStreams.Add(line);//与服务器优先线路一致
                    }
                    else
                    {   
                        line.iPCPriorityRate = Math.Abs(line.iPCPriorityRate);
                        vLocalPriStreams.Add(line);//本地优先线路
                        iLocalSumRate += line.iPCPriorityRate;
                    }
                }

                int index = 0;
                int iRet = 0;
                //如果不存在aPriRateVector，则均衡选择线路
                if (iLocalSumRate == 0)
                {
                    if (vServerPriStreams.Count == 0)
                    {
                        return "";
                    }

                    // Each server-priority line has the same chance; the shared static rnd is
                    // used.
                    index = rnd.Next(vServerPriStreams.Count);
                    return vServerPriStreams[index].sCdnType;
                }

                index = 0;
                // The draw is from 1 to the weight sum inclusive. With weights 3 and 1: a draw of
                // 1 to 3 reaches zero on the first line (chance 3/4), and a draw of 4 leaves 1,
                // then 0 on the second line.
                iRet = rnd.Next(1, iLocalSumRate + 1);
                int iRandTmpSave = iRet;
                int iSpecLine = 0;
                while (iRet > 0)
                {
                    iRet -= vLocalPriStreams[iSpecLine++].iPCPriorityRate;
                }
                // The loop stops one index past the line that took the remainder to zero or below,
                // hence the minus one.
                ZENTERIX.StreamInfo dstLine = vLocalPriStreams[iSpecLine - 1];

                System.Diagnostics.Trace.WriteLine($"[dev] local priority:{iRandTmpSave}, select line:{dstLine.iLineIndex}");

                return dstLine.sCdnType;
            }
            catch
            {

            }
            return "";
        }

        /// <summary>
        /// Returns the first item, in vMultiStreamInfo order, whose rate is at or below the default
        /// ceiling, and falls back to the first item. Example: ceiling 2500 and items at 4000, 2000
        /// and 1000 give the 2000 item. A line with no items gives null.
        /// </summary>
        private Module.Video.Model.StreamItem SelectPlayOutStream(Module.Video.Model.LineItem curSelectLine)
        {
            try
            {
                if (curSelectLine.vStreamItems.Count <= 0)
                {
                    return null;
                }
                int iDefaultSelRate = iDefaultBitRateFromServer_;
                if (iDefaultSelRate <= 0)
                {
                    iDefaultSelRate = 2500;
                }

                foreach (var item in curSelectLine.vStreamItems)
                {
                    // An item with no bitrate of its own is compared using the live setting
                    // bitrate instead; if that is 0, the item always qualifies.
                    int rate = item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : item.LiveRate;
                    if(rate <= iDefaultSelRate)
                    {
                        return item;
                    }
                }

                return curSelectLine.vStreamItems[0];
            }
            catch
            {
            }
            return null;
        }

        public void PlayStreamItem(Module.Video.Model.StreamItem item)
        {
            try
            {
                // An incomplete item stops playback instead of requesting a token.
                if (item == null || item.MultiStreamInfo == null || item.StreamInfo == null)
                {
                    StopPlay();
                    return;
                }
                ZENTERIX.GetCdnTokenReq req = new ZENTERIX.GetCdnTokenReq();
                req.stream_name = item.StreamInfo.sStreamName;
                req.cdn_type = item.StreamInfo.sCdnType;

                BelvaTra.Net.TafReq nreq = new BelvaTra.Net.TafReq();
                nreq.eReqMode = BelvaTra.Net.ReqMode.TARS_FUNCTIONCALL_MODE;
                nreq.reqPack = Wup.WupHelper.MakeupPacket(req, "liveui", "getCdnTokenInfo");
                nreq.OnCallRsp = OnCdnTokenRsp;
                // The item travels with the request, so OnCdnTokenRsp can build the URL from it.
                nreq.reqContext = item;
                BelvaTra.Net.NetService.Instance.Req(nreq);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the FLV URL from the item and the token's anti code, then asks the player to
        /// start. Any failure returns silently and leaves current playback as it is.
        /// </summary>
        private void OnCdnTokenRsp(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                if (obj == null || obj.retCode != 0 || obj.rspPack == null)
                {
                    return;
                }

                ZENTERIX.GetCdnTokenRsp tokenRsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetCdnTokenRsp>(obj.rspPack);
                Module.Video.Model.StreamItem item = obj.reqContext as Module.Video.Model.StreamItem;
                if (tokenRsp == null || item == null)
                {
                    return;
                }

                string path = "";
                // A bitrate of 0 leaves out the ratio parameter. Example: url "u", name "s", code
                // "c", bitrate 2000 gives "u/s.flv?c&ratio=2000", and the uid is appended next.
                if (item.MultiStreamInfo.iBitRate == 0)
                {
                    path = $"{item.StreamInfo.sFlvUrl}/{item.StreamInfo.sStreamName}.flv?{tokenRsp.flv_anti_code}";
                }
                else
                {
                    path = $"{item.StreamInfo.sFlvUrl}/{item.StreamInfo.sStreamName}.flv?{tokenRsp.flv_anti_code}&ratio={item.MultiStreamInfo.iBitRate}";
                }

                path = $"{path}&uid={FXService.Instance.UserId().lUid}";

                // The line id comes from selectedLine_ at response time, not from the item. A
                // bitrate of 0 is reported to the player as 4000.
                VelreNex.MultiViewWatch.StreamInfo streaminfo = new VelreNex.MultiViewWatch.StreamInfo()
                {
                    lPid = item.StreamInfo.lPresenterUid,
                    iCodeRate = item.MultiStreamInfo.iBitRate != 0 ? item.MultiStreamInfo.iBitRate : 4000,
                    iLineId = selectedLine_.LineIndex,
                    iStreamType = 1,
                    sStreamUrl = path,
                    hwnd = this.windowHwnd_,
                    sIpList = "",
                    bUserSdkRender = true,
                    volume = 100,
                    uid = FXService.Instance.UserId().lUid,
                    sid = FXService.Instance.UserId().lUid,
                    token = FXService.Instance.UserId().sToken,
                    tokenType = FXService.Instance.UserId().iTokenType
                };

                //请求播放
                StartPlay(streaminfo);
            }
            catch
            {

            }
        }

        /// <summary>
        /// When the pipe is disconnected, the info is cached for OnCommunicatorReadytEvent, and
        /// currentAnchorId_ is left unchanged.
        /// </summary>
        private void StartPlay(VelreNex.MultiViewWatch.StreamInfo streamInfo)
        {
            try
            {
                var startPlay = new VelreNex.MultiViewWatch.StartPlay()
                {
                    streamInfo = streamInfo
                };

                if (!Communicator.Instance.connected)
                {
                    streamInfoCache_ = streamInfo;
                    return;
                }

                // The presenter id is recorded before sending, so StreamStateChanged events can be
                // matched to this view.
                this.currentAnchorId_ = streamInfo.lPid;
                Communicator.Instance.SendPipe(VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeMultiViewWatch, startPlay, VelreNex.MultiViewWatch.SecPackType.kSecMultiViewWatchStartPlay.ToString());
            }
            catch
            {

            }
        }

        /// <summary>
        /// The player to stop is identified only by the panel handle; the command is sent without
        /// checking whether the pipe is connected.
        /// </summary>
        private void StopPlay()
        {
            try
            {
                var stopPlay = new VelreNex.MultiViewWatch.StopPlay()
                {
                    hWnd = windowHwnd_
                };

                Communicator.Instance.SendPipe(VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeMultiViewWatch, stopPlay, VelreNex.MultiViewWatch.SecPackType.kSecMultiViewWatchStopPlay.ToString());
            }
            catch
            {

            }
        }

        /// <summary>
        /// Tells the player its window size changed, then repaints the panel; it runs on every size
        /// change of the host.
        /// </summary>
        private void ChangeSize()
        {
            try
            {
                var changeSize = new VelreNex.MultiViewWatch.ChangeSize()
                {
                    hWnd = windowHwnd_
                };

                Communicator.Instance.SendPipe(VelreNex.NORRORIA.PrimaryPackType.kSecPackTypeMultiViewWatch, changeSize, VelreNex.MultiViewWatch.SecPackType.kSecMultiViewWatchChangeSize.ToString());

                this.playerPanel1.Refresh();
            }
            catch
            {

            }
        }



        private void OnInvokeBusRecv(Wup.Jce.JceStruct jce, BelvaTra.MsgBus.IMsgBus sender)
        {
            try
            {
                // Type names are compared as strings; other message types are ignored.
                if (jce.GetType().ToString() == typeof(Protocal.Business.StreamStateChanged).ToString())
                {
                    Protocal.Business.StreamStateChanged state = Wup.WupHelper.JceToResp<Protocal.Business.StreamStateChanged>(jce);
                    if (state == null)
                    {
                        return;
                    }
                    // Only a nonzero state for the presenter currently playing triggers a restart.
                    // The restart fetches the living info again from the beginning of the chain.
                    if (state.lPid == currentAnchorId_ && state.state != 0)
                    {
                        BelvaTra.Log.LogUtils.Log("Zenterix.MultiView", "StreamStateChanged: view1 need re-play");

                        //需要重新启动
                        ReqPlay(currentAnchorId_);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Repaints the panel only; no command goes to the player.
        /// </summary>
        public void RefreshView()
        {
            try
            {
                playerPanel1.Refresh();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shared by all instances and used only by SelectLine for the random line choice.
        /// </summary>
        static Random rnd = new Random();
    }
}
