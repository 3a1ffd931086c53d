/*
 * Hosts a live-stream player panel and drives playback of one presenter's stream. ReqPlay sends a
 * getLivingInfo request, and its response is decoded on a new thread. From it the lines and their
 * bit-rate streams are built, one line is drawn at random weighted by CDN priority, and a stream
 * near the server's default bit rate is picked. A getCdnTokenInfo request for that stream follows,
 * and its answer becomes an FLV URL sent with the panel's window handle as a start message over
 * the communicator pipe. A start made while the communicator is disconnected is cached and
 * replayed by its ready event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;


using NORVETOR.TeamPlayComponent.Module.Video.Model;
using ZENTERIX;
using PeldaVo.Base.User;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.UI;
using VelreNex.AudioRoom;
using VelreNex.AudioRoom.TeamPlay;
using VelreNex.NORRORIA;
using PrimaryPackType = VelreNex.NORRORIA.PrimaryPackType;
using SecPackType = VelreNex.AudioRoom.SecPackType;
using Wup;

using VelreNex;

namespace NORVETOR.TeamPlayComponent.Module.Video.View
{
    /// <summary>
    /// VideoView3.xaml 的交互逻辑
    /// </summary>
    public partial class VideoView3 : UserControl
    {
        /// <summary>
        /// Shared by every instance through the static SelectLine for the random line draws.
        /// </summary>
        static Random rnd = new Random();

        /// <summary>
        /// Server default bit rate from the latest living-info response; SelectPlayOutStream
        /// replaces zero or below with 2500.
        /// </summary>
        int iDefaultBitRateFromServer_ = 0;
        /// <summary>
        /// Line chosen by HandleNormalLiveStream. OnCdnTokenRsp reads its LineIndex, so it must be
        /// set before a token response arrives.
        /// </summary>
        LineItem selectedLine_ = null;

        /// <summary>
        /// Holds at most one start request made while the communicator was disconnected; a newer
        /// one overwrites it.
        /// </summary>
        VelreNex.AudioRoom.TeamPlay.StreamInfo streamInfoCache_ = null;
        /// <summary>
        /// Native handle of playerPanel3, taken once in the constructor and sent with every start,
        /// stop and resize message.
        /// </summary>
        long windowHwnd_ = 0;
        long currentAnchorId_ = 0;

        VideoVM videoVM_;
        public VideoView3()
        {
            InitializeComponent();
            // Subscribed before any request can be made, so a start cached while disconnected can
            // be replayed once the communicator reports ready.
            Communicator.Instance.CommunicatorReadytEvent += OnCommunicatorReadytEvent;
            this.windowHwnd_ = this.playerPanel3.Handle.ToInt64();
            DataContext = videoVM_ = VideoVM.Instance;        

        }

        private void OnCommunicatorReadytEvent(object sender, EventArgs e)
        {
            try
            {
                // The cache is cleared before StartPlay runs, so if the communicator is still not
                // connected StartPlay stores the same info again rather than losing it.
                if (streamInfoCache_ != null)
                {
                    VelreNex.AudioRoom.TeamPlay.StreamInfo info = streamInfoCache_;
                    streamInfoCache_ = null;
                    this.StartPlay(info);
                }
            }
            catch
            {

            }
        }

        private void OnPlayerWndHostSizeChanged3(object sender, SizeChangedEventArgs e)
        {
            // Every size change of the host sends a ModifyPlayerWnd3 message carrying the panel's
            // handle.
            this.ChangeSize();
        }

        /// <summary>
        /// 请求拉流播放
        /// </summary>
        public void ReqPlay(long lPresenterUid)
        {
            // Only sends the request. The actual start follows after two server round trips,
            // living info and then CDN token.
            this.ReqGetLivingInfo(lPresenterUid);
            videoVM_.bShowDisableTips3 = false;
        }

        /// <summary>
        /// 请求停止播放
        /// </summary>
        public void ReqStop()
        {
            this.StopPlay();
            // Clears bShowDisableTips3, which OnRspGetLivingInfo sets when the presenter has no
            // playable stream.
            videoVM_.bShowDisableTips3 = false;
        }

        #region Request GetLivingInfo
        /// <summary>
        /// 请求直播间信息
        /// </summary>
        public void ReqGetLivingInfo(long lPresenterUid)
        {
            // Any failure, including one while building the packet, is swallowed, so the caller
            // gets no sign that nothing was sent.
            try
            {
                GetLivingInfoReq req = new GetLivingInfoReq();
                req.tId = PeldaVo.Base.User.UserService.Instance.UserId();
                req.lPresenterUid = lPresenterUid;
                req.sPassword = "";

                TafReq taf = new TafReq();
                taf.eReqMode = ReqMode.SendAndRecv;
                taf.reqPack = WupHelper.MakeupPacket(req, "liveui", "getLivingInfo");
                taf.OnCallRsp = this.OnRspGetLivingInfo;
                NetService.Instance.Req(taf);
            }
            catch
            {

            }
        }
        /// <summary>
        /// 返回直播间信息。
        /// </summary>
        private void OnRspGetLivingInfo(TafRsp obj)
        {
            try
            {
                // A failed call or empty packet is only logged; playback and the tip flag are left
                // as they were.
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogUtils.Error("TeamPlayCom", string.Format("getPcRecListByGame error, retCode={0}", obj.retCode));
                    return;
                }
                // Decoding and stream selection run on a new thread, so HandleNormalLiveStream,
                // StopPlay and the tip flag are all updated off the thread that delivered the
                // response.
                Thread changeT = new Thread(new ThreadStart(() => 
                {
                    try
                    {
                    GetLivingInfoRsp rsp = WupHelper.PacketToResp<GetLivingInfoRsp>(obj.rspPack);
                    if (rsp == null)
                    {
                        LogUtils.Error("TeamPlayCom", "getPcRecListByGame error, rsp == null");
                        return;
                    }

                    bool handled = false;
                    // Only a living presenter with at least one stream entry and a source type
                    // other than 10 takes the normal path; every other case stops playback and
                    // shows the tip.
                    if (obj.retCode != (int)ZENTERIX.BusinessCenterRetCode.BusinessCenterRetCode_NotLiving && rsp.tNotice.vStreamInfo.Count != 0 && rsp.tNotice.iSourceType != 10)
                    {
                        HandleNormalLiveStream(rsp);
                        handled = true;
                    }

                    if (!handled)
                    {
                        StopPlay();
                        videoVM_.bShowDisableTips3 = true;
                    }
                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("TeamPlayCom", e.Message);
                    }
                }));
                changeT.Start();

            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the lines from the notice, remembers the chosen line in selectedLine_, picks a
        /// stream on it and requests its CDN token. Any exception is swallowed.
        /// </summary>
        private void HandleNormalLiveStream(GetLivingInfoRsp livingInfo)
        {
            try
            {
                LineItem selectLine = null;
                ObservableCollection<LineItem> streamLines = new ObservableCollection<LineItem>();

                int LiveBitRate = 0;
                // Without a stream setting notice the live bit rate stays 0; it becomes each
                // item's LiveRate fallback.
                if (livingInfo.tStreamSettingNotice != null)
                {
                    LiveBitRate = livingInfo.tStreamSettingNotice.iBitRate;
                }
                iDefaultBitRateFromServer_ = livingInfo.tNotice.iPCDefaultBitRate;

                GetStreamLine(livingInfo.tNotice, ref selectLine, ref streamLines, LiveBitRate);

                // Null when the notice lacked a required list or no stream entry produced a line.
                if (selectLine == null)
                {
                    LogUtils.Error("TeamPlayCom", "select line is null!");
                    return;
                }

                selectedLine_ = selectLine;

                StreamItem item = SelectPlayOutStream(selectLine);

                if (item != null)
                {
                    this.PlayStreamItem(item);
                }
                else
                {
                    LogUtils.Error("TeamPlayCom", "select stream error!");
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// Appends to vLines one LineItem for each usable stream entry, each holding one StreamItem
        /// per codec entry, and sets selectLine to the line whose CDN type SelectLine drew. vLines
        /// must be non-null. An exception is logged and leaves whatever was built so far.
        /// </summary>
        internal static void GetStreamLine(global::ZENTERIX.BeginLiveNotice tNotice, ref LineItem selectLine, ref ObservableCollection<LineItem> vLines, int LiveBitRate)
        {
            string dbgInfo = "";
            try
            {
                selectLine = null;
                if (tNotice == null
                || tNotice.vMultiStreamInfo == null
                || tNotice.vStreamInfo == null
                || tNotice.vCdnList == null
                || tNotice.vMultiStreamInfo == null)
                {
                    return;
                }

                // SelectLine runs first and rewrites iPCPriorityRate in the notice. It turns -999
                // into 0 and every other negative value except -1 into its absolute value, so the
                // negative-rate skip below only drops -1 entries.
                string sPriority = SelectLine(tNotice);

                dbgInfo = "Line Info: \r\n";

                foreach (var streamInfo in tNotice.vStreamInfo)
                {
                    dbgInfo += string.Format("iLineIndex:{0} sCdnType={1},iPCPriorityRate={2}, iIsHEVCSupport={3} \r\n", streamInfo.iLineIndex, streamInfo.sCdnType, streamInfo.iPCPriorityRate, streamInfo.iIsHEVCSupport);

                    // Entries with CDN type OLD_YY never become lines.
                    if (streamInfo.sCdnType == "OLD_YY")
                    {
                        continue;
                    }

                    if (streamInfo.iPCPriorityRate < 0)
                    {
                        continue;
                    }
                    int iLineIndex = streamInfo.iLineIndex;
                    LineItem oneLineData = new LineItem();
                    oneLineData.sCdnType = streamInfo.sCdnType;
                    oneLineData.LineIndex = streamInfo.iLineIndex;
                    oneLineData.LineName = string.Format("线路{0}：", streamInfo.iLineIndex);
                    oneLineData.vStreamItems = new ObservableCollection<StreamItem>();
                    vLines.Add(oneLineData);

                    // If several lines share the drawn CDN type, the last one assigned wins.
                    if (sPriority == streamInfo.sCdnType)
                    {
                        selectLine = oneLineData;
                    }

                    // Line Items
                    foreach (var codecInfo in tNotice.vMultiStreamInfo)
                    {
                        dbgInfo += string.Format("  iCodecType={0}, sCdnType={1}, iBitRate={2}, sDisplayName={3}, LiveBiteRate={4}, iHEVCBitRate={5} \r\n", codecInfo.iCodecType, streamInfo.sCdnType, codecInfo.iBitRate, codecInfo.sDisplayName, LiveBitRate, codecInfo.iHEVCBitRate);
                        MultiStreamInfo thisBiteRateCodecInfo = codecInfo;

                        // For a line without HEVC support the codec entry is copied with
                        // iHEVCBitRate set to -1. The shared notice entry stays untouched for the
                        // other lines.
                        if (streamInfo.iIsHEVCSupport != 1)
                        {
                            thisBiteRateCodecInfo = new MultiStreamInfo();
                            thisBiteRateCodecInfo.sDisplayName = codecInfo.sDisplayName;
                            thisBiteRateCodecInfo.iBitRate = codecInfo.iBitRate;
                            thisBiteRateCodecInfo.iCodecType = codecInfo.iCodecType;
                            thisBiteRateCodecInfo.iCompatibleFlag = codecInfo.iCompatibleFlag;
                            thisBiteRateCodecInfo.iHEVCBitRate = -1;

                        }

                        StreamItem oneCodec = new StreamItem();
                        // For example, CDN type AL with bit rate 2000 gives the tag AL_2000.
                        oneCodec.sCheckTag = streamInfo.sCdnType + "_" + thisBiteRateCodecInfo.iBitRate.ToString();
                        oneCodec.sDisplayName = thisBiteRateCodecInfo.sDisplayName;
                        oneCodec.LineIndex = iLineIndex;
                        oneCodec.LiveRate = LiveBitRate;
                        oneCodec.MultiStreamInfo = thisBiteRateCodecInfo;
                        oneCodec.StreamInfo = streamInfo;
                        oneLineData.vStreamItems.Add(oneCodec);
                    }
                }

                LogUtils.Log("TeamPlayCom", dbgInfo);

                // 若所有线路都被忽略，则默认使用第一路线。
                if (selectLine == null && vLines.Count > 0)
                {
                    selectLine = vLines[0];
                }
            }
            catch(Exception e)
            {
                LogUtils.Error("TeamPlayCom", e.Message);
            }
        }

        /// <summary>
        /// Draws a CDN type at random, weighted by iPCPriorityRate, and returns an empty string
        /// when no entry is eligible or anything throws. Entries at -1 are excluded. Entries at 0
        /// or -999 go to a fallback list, from which one is taken uniformly at random, but only
        /// when the weighted total is 0.
        /// </summary>
        internal static string SelectLine(BeginLiveNotice tNotice)
        {
            try
            {
                List<ZENTERIX.StreamInfo> listWithPriority = new List<ZENTERIX.StreamInfo>();
                List<ZENTERIX.StreamInfo> listIgnore = new List<ZENTERIX.StreamInfo>();
                int totalPriority = 0;
                int idx = 0;
                int priority = 0;
                foreach (var streamInfo in tNotice.vStreamInfo)
                {
                    Trace.WriteLine(string.Format("[lzb] streamline:{0}, cndType:{1}, iPCPriorityRate:{2}",
                                streamInfo.iLineIndex,
                                streamInfo.sCdnType, streamInfo.iPCPriorityRate));

                    if (streamInfo.iPCPriorityRate == -1)
                    {
                        continue;
                    }

                    if (streamInfo.iPCPriorityRate == 0)
                    {
                        listIgnore.Add(streamInfo);
                        continue;
                    }

                    if (streamInfo.iPCPriorityRate == -999)
                    {
                        streamInfo.iPCPriorityRate = 0;
                        listIgnore.Add(streamInfo);
                    }
                    else
                    {
                        // A negative rate other than -1 and -999 counts with its absolute value as
                        // weight, and the notice entry is overwritten with it.
                        streamInfo.iPCPriorityRate = Math.Abs(streamInfo.iPCPriorityRate);
                        listWithPriority.Add(streamInfo);
                        totalPriority += streamInfo.iPCPriorityRate;
                    }
                }

                idx = 0;
                if (totalPriority == 0)
                {
                    if (listIgnore.Count == 0)
                    {
                        return "";
                    }
                    idx = rnd.Next(listIgnore.Count);
                    return listIgnore[idx].sCdnType;
                }
                // Weighted draw: with weights 3 and 5 the total is 8 and idx falls in 1..8. For
                // idx 6, subtracting 3 leaves 3 and subtracting 5 leaves -2, so i ends at 2 and
                // the second entry is chosen. Each entry's chance is proportional to its weight.
                idx = rnd.Next(1, totalPriority + 1);
                priority = idx;
                int i = 0;
                while (idx > 0)
                {
                    idx -= listWithPriority[i++].iPCPriorityRate;
                }
                ZENTERIX.StreamInfo selectStreamInfo = listWithPriority[i - 1];
                Trace.WriteLine(string.Format("[lzb] local priority:{0}, select line:{1}", priority, selectStreamInfo.iLineIndex));
                return selectStreamInfo.sCdnType;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// 根据默认码率找出需要播放的码率项。
        /// 按顺序找第一个小于等于默认码率的项，如果找不到，返回第一项。
        /// </summary>
        private StreamItem SelectPlayOutStream(LineItem curSelectLine)
        {
            try
            {
                if (curSelectLine.vStreamItems.Count <= 0)
                {
                    return null;
                }

                int defaultRate = iDefaultBitRateFromServer_;
                if (defaultRate <= 0)
                {
                    defaultRate = 2500;
                }

                foreach (StreamItem onestream in curSelectLine.vStreamItems)
                {
                    // An item without its own bit rate is compared by LiveRate. For example, rates
                    // 4000, 2000 and 1200 against a default of 2500 pick 2000.
                    int actRate = onestream.MultiStreamInfo.iBitRate > 0 ? onestream.MultiStreamInfo.iBitRate : onestream.LiveRate;
                    if (actRate <= defaultRate)
                    {
                        return onestream;
                    }
                }

                return curSelectLine.vStreamItems[0];
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 拉取stream token
        /// </summary>
        public void PlayStreamItem(StreamItem item)
        {
            try
            {
                // An incomplete item stops the current playback instead of requesting a token.
                if (item == null || item.MultiStreamInfo == null || item.StreamInfo == null)
                {
                    StopPlay();
                    return;
                }

                GetCdnTokenReq req = new GetCdnTokenReq();
                int rate = item.MultiStreamInfo.iBitRate;
                req.stream_name = item.StreamInfo.sStreamName;
                req.cdn_type = item.StreamInfo.sCdnType;

                TafReq taf = new TafReq();
                taf.eReqMode = ReqMode.SendAndRecv;
                taf.reqPack = WupHelper.MakeupPacket(req, "liveui", "getCdnTokenInfo");
                taf.OnCallRsp = this.OnCdnTokenRsp;
                // The item travels as request context so OnCdnTokenRsp builds the URL for exactly
                // this stream.
                taf.reqContext = item;
                NetService.Instance.Req(taf);
            }
            catch
            {
            }
        }

        private void OnCdnTokenRsp(TafRsp obj)
        {
            try
            {
                // Any failure just returns, with no stop or retry.
                if (obj == null || obj.retCode != 0 || obj.rspPack == null)
                {
                    return;
                }
                GetCdnTokenRsp rsp = WupHelper.PacketToResp<GetCdnTokenRsp>(obj.rspPack);
                StreamItem req = obj.reqContext as StreamItem;
                if (rsp == null || req == null)
                {
                    return;
                }

                string playUrl = "";
                // A zero bit rate gives base/name.flv?code. A nonzero rate such as 2000 also adds
                // &ratio=2000, and the user's uid is appended in both cases.
                if (req.MultiStreamInfo.iBitRate == 0)
                {
                    playUrl = string.Format(
                        "{0}/{1}.flv?{2}", req.StreamInfo.sFlvUrl, req.StreamInfo.sStreamName, rsp.flv_anti_code);
                }
                else
                {
                    int rate = req.MultiStreamInfo.iBitRate;
                    playUrl = string.Format(
                        "{0}/{1}.flv?{2}&ratio={3}", req.StreamInfo.sFlvUrl, req.StreamInfo.sStreamName, rsp.flv_anti_code, req.MultiStreamInfo.iBitRate);
                }
                playUrl = string.Format("{0}&uid={1}", playUrl, UserService.Instance.UserId().lUid);
                // The line id comes from selectedLine_ rather than from the item, and the window
                // handle from the constructor; code rate, stream type and volume are constants.
                VelreNex.AudioRoom.TeamPlay.StreamInfo info = new VelreNex.AudioRoom.TeamPlay.StreamInfo()
                {
                    lPid = req.StreamInfo.lPresenterUid,
                    iCodeRate = 500,
                    iLineId = this.selectedLine_.LineIndex,
                    iStreamType = 1,
                    sStreamUrl = playUrl,
                    hwnd = this.windowHwnd_,
                    sIpList = "",
                    bUserSdkRender = true,
                    volume = 0
                };

                this.StartPlay(info);
            }
            catch
            {
            }
        }

        #endregion

        #region Pipe Communication
        /// <summary>
        /// Sends a StartPlay3 message when the communicator is connected; otherwise it keeps the
        /// info for OnCommunicatorReadytEvent. currentAnchorId_ is recorded only when the message
        /// is actually sent.
        /// </summary>
        private void StartPlay(VelreNex.AudioRoom.TeamPlay.StreamInfo streamInfo)
        {
            try
            {
                StartPlay req = new StartPlay();
                req.streamInfo = streamInfo;

                if (!Communicator.Instance.connected) // 编辑器先开，游戏启动后再发送
                {
                    this.streamInfoCache_ = streamInfo;
                    return;
                }

                this.currentAnchorId_ = streamInfo.lPid;
                Communicator.Instance.SendPipe(PrimaryPackType.G2EMsg, req, SecPackType.StartPlay3.ToString());
            }
            catch
            {

            }
        }

        /// <summary>
        /// Stop is sent whatever the connection state and names the player by the panel's handle.
        /// It does not clear streamInfoCache_, so an earlier cached start can still be replayed
        /// later.
        /// </summary>
        private void StopPlay()
        {
            try
            {
                StopPlay req = new StopPlay();
                req.hWnd = this.windowHwnd_;
                Communicator.Instance.SendPipe(PrimaryPackType.G2EMsg, req, SecPackType.StopPlay3.ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// 设置直播窗口
        /// </summary>
        private void ChangeSize()
        {
            // The message carries only the window handle; no size values are sent.
            try
            {
                ChangeSize req = new ChangeSize();
                req.hWnd = this.windowHwnd_;
                Communicator.Instance.SendPipe(PrimaryPackType.G2EMsg, req, SecPackType.ModifyPlayerWnd3.ToString());
            }
            catch
            {
            }
        }

        #endregion
    }
}
