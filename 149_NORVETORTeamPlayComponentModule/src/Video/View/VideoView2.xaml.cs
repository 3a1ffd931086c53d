/*
 * Code-behind for a video panel that plays a presenter's live stream in an embedded window through
 * a separate player process. ReqPlay asks the server for the presenter's live info. The reply is
 * parsed on a worker thread, which either stops playback and shows a "video disabled" tip or
 * builds the stream lines. One line is picked at random, weighted by priority, and a stream in it
 * is picked by bitrate. A CDN token is then requested and a play URL built from it. StartPlay,
 * StopPlay and ChangeSize all go over the shared Communicator pipe, keyed by the window handle. A
 * start made before the pipe is connected is cached and replayed once it reports ready.
 */
using NORVETOR.TeamPlayComponent.Module.Video.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;


namespace NORVETOR.TeamPlayComponent.Module.Video.View
{
    /// <summary>
    /// VideoView2.xaml 的交互逻辑，展示视频通道
    /// </summary>
    public partial class VideoView2 : UserControl
    {
        /// <summary>
        /// Static, so every instance of the view draws line choices from one generator.
        /// </summary>
        private static Random rnd = new Random();

        /// <summary>
        /// Set from each live-info reply before SelectPlayOutStream reads it; zero or below makes
        /// that method fall back to 2500.
        /// </summary>
        private int iDefaultBitRateFromServer_ = 0;          // 服务器给的默认码率

        /// <summary>
        /// Set before the CDN token request goes out, because OnCdnTokenRsp reads its LineIndex
        /// when building the play request.
        /// </summary>
        private LineItem selectedLine_ = null;

        /// <summary>
        /// Holds only the most recent start request made while the pipe was disconnected; a later
        /// one overwrites it.
        /// </summary>
        private VelreNex.AudioRoom.TeamPlay.StreamInfo streamInfoCache_ = null;
        /// <summary>
        /// Handle of the render panel, taken once in the constructor and sent with every start,
        /// stop and resize message so the player knows which window to act on.
        /// </summary>
        private long windowHwnd_ = 0;
        /// <summary>
        /// Presenter uid of the stream last sent to the player; it is written only when a start
        /// request actually goes out.
        /// </summary>
        private long currentAnchorId_ = 0;

        /// <summary>
        /// Shared singleton view model, also used as the DataContext, so the disable-tip flag set
        /// here is seen by the bound view.
        /// </summary>
        VideoVM videoVM_;
        public VideoView2()
        {
            this.InitializeComponent();

            // 绑定消息监听
            Communicator.Instance.CommunicatorReadytEvent += OnCommunicatorReadytEvent;

            // 获取句柄，后续用于渲染使用
            windowHwnd_ = playerPanel2.Handle.ToInt64();

            DataContext = videoVM_ = VideoVM.Instance;
        }

        // 通信器初始化成功
        private void OnCommunicatorReadytEvent(object sender, EventArgs e)
        {
            // Clears the cache before replaying it; if the pipe dropped again, StartPlay simply
            // caches the same request anew.
            try
            {
                if (streamInfoCache_ != null)
                {
                    VelreNex.AudioRoom.TeamPlay.StreamInfo streamInfo = streamInfoCache_;
                    streamInfoCache_ = null;
                    StartPlay(streamInfo);
                }
            }
            catch
            {
            }
        }


        // 窗口大小变化
        private void OnPlayerWndHostSizeChanged2(object sender, SizeChangedEventArgs e)
        {
            ChangeSize();
        }


        /// <summary>
        /// 请求获取主播直播信息
        /// </summary>
        public void ReqPlay(long lPresenterUid)
        {
            // Hides any earlier disable tip; the reply handler sets it again if the presenter
            // turns out not to be playable.
            videoVM_.bShowDisableTips2 = false;

            ReqGetLivingInfo(lPresenterUid);
        }

        public void ReqStop()
        {
            videoVM_.bShowDisableTips2 = false;

            StopPlay();
        }

        /// <summary>
        /// 请求获取主播流信息
        /// </summary>
        /// <param name="lPresenterUid"></param>
        public void ReqGetLivingInfo(long lPresenterUid)
        {
            // The request is network-only and is answered asynchronously in OnRspGetLivingInfo;
            // send errors are swallowed, so a failed call leaves the view unchanged.
            try
            {
                ZENTERIX.GetLivingInfoReq req = new ZENTERIX.GetLivingInfoReq();
                req.tId = PeldaVo.Base.User.UserService.Instance.UserId();
                req.lPresenterUid = lPresenterUid;
                req.sPassword = "";
                BelvaTra.Net.TafReq rq = new BelvaTra.Net.TafReq();
                rq.eReqMode = BelvaTra.Net.ReqMode.MODE_NETWORK_ONLY;
                rq.reqPack = Wup.WupHelper.MakeupPacket(req, "liveui", "getLivingInfo");
                rq.OnCallRsp = OnRspGetLivingInfo;
                BelvaTra.Net.NetService.Instance.Req(rq);
            }
            catch
            {
            }
        }

        // 获取主播直播信息回包
        private void OnRspGetLivingInfo(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                // A transport failure or missing body is only logged; current playback and the tip
                // flag are left as they are.
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    // 获取直播信息失败
                    BelvaTra.Log.LogUtils.Error("TeamPlayCom", string.Format("getPcRecListByGame error, retCode={0}", obj.retCode), (int)BelvaTra.Log.ModuleEnum.ModuleEnum_System);
                    return;
                }

                // 处理回包里的结果
                System.Threading.Thread t = new System.Threading.Thread(() =>
                {
                  try
                  {
                    // Decoding and line selection run on a new thread per reply, so overlapping
                    // replies can race on the fields of this view.
                    ZENTERIX.GetLivingInfoRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(obj.rspPack);

                    if (rsp == null)
                    {
                        // 获取直播信息失败
                        BelvaTra.Log.LogUtils.Error("TeamPlayCom", "getPcRecListByGame error, rsp == null", (int)BelvaTra.Log.ModuleEnum.ModuleEnum_System);
                        return;
                    }

                    // 暂时简单考虑，直播类型为普通直播的情况（主持人正在进行直播）
                    var bNormalLive = false;
                    // Plays only when the reply is not the "not living" code, at least one stream
                    // entry exists, and the source type is not 10. If HandleNormalLiveStream then
                    // finds no line or stream, bNormalLive is still true, so no tip is shown. A
                    // null tNotice throws here and the catch drops the reply silently.
                    if (obj.retCode != (int)ZENTERIX.BusinessCenterRetCode.BusinessCenterRetCode_NotLiving && !(rsp.tNotice.vStreamInfo.Count == 0) && rsp.tNotice.iSourceType != 10)
                    {
                        HandleNormalLiveStream(rsp);
                        bNormalLive = true;
                    }

                    // 预告中、语聊房和没有转码的情况，都显示视频禁止提示
                    if (!bNormalLive)
                    {
                        StopPlay();
                        videoVM_.bShowDisableTips2 = true;
                    }
                  }
                  catch
                  {
                  }
                });
                t.Start();
            }
            catch
            {
            }
        }


        /// <summary>
        /// 直播转码流处理
        /// </summary>
        private void HandleNormalLiveStream(ZENTERIX.GetLivingInfoRsp livingInfo)
        {
            // Order matters: the server default bitrate is stored before SelectPlayOutStream, and
            // selectedLine_ is set before PlayStreamItem.
            try
            {
                LineItem selectLine = null;
                ObservableCollection<LineItem> vLines = new ObservableCollection<LineItem>();

                // 解析出主播开播时的码率
                int nStreamBitRate = 0;
                if (livingInfo.tStreamSettingNotice != null)
                {
                    nStreamBitRate = livingInfo.tStreamSettingNotice.iBitRate;
                }

                // 服务器控制的默认码率
                iDefaultBitRateFromServer_ = livingInfo.tNotice.iPCDefaultBitRate;

                // On return vLines holds every usable line, but only the chosen selectLine is used
                // here.
                GetStreamLine(livingInfo.tNotice, ref selectLine, ref vLines, nStreamBitRate);
                if (selectLine == null)
                {
                    // 没有线路可用
                    BelvaTra.Log.LogUtils.Error("TeamPlayCom", "select line is null!", (int)BelvaTra.Log.ModuleEnum.ModuleEnum_System);
                    return;
                }

                // 记录当前选中的线路
                selectedLine_ = selectLine;
                StreamItem selectItem = SelectPlayOutStream(selectLine);
                if (selectItem != null)
                {
                    // 播放选中的流
                    PlayStreamItem(selectItem);
                }
                else
                {
                    // 没有流可用
                    BelvaTra.Log.LogUtils.Error("TeamPlayCom", "select stream error!", (int)BelvaTra.Log.ModuleEnum.ModuleEnum_System);
                    return;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Builds one LineItem per usable entry in vStreamInfo and, under each, one StreamItem per
        /// vMultiStreamInfo entry, so every line offers the same bitrate list. selectLine is the
        /// line whose CDN type SelectLine picked, else the first line built. On null input it
        /// returns with selectLine null and vLines untouched; after an exception vLines may be
        /// partly filled.
        /// </summary>
        internal static void GetStreamLine(ZENTERIX.BeginLiveNotice tNotice, ref LineItem selectLine, ref ObservableCollection<LineItem> vLines, int LiveBitRate)
        {
            string selectCdnType = "";
            try
            {
                selectLine = null;
                if (tNotice == null || tNotice.vMultiStreamInfo == null || tNotice.vStreamInfo == null
                    || tNotice.vCdnList == null || tNotice.vMultiStreamInfo == null)
                    return;
                // 根据算法选择线路
                selectCdnType = SelectLine(tNotice);

                string strLine = "Line Info: \r\n";

                // 整理线路，构建数据结构
                foreach (ZENTERIX.StreamInfo info in tNotice.vStreamInfo)
                {
                    strLine += string.Format("iLineIndex:{0} sCdnType={1},iPCPriorityRate={2}, iIsHEVCSupport={3} \r\n",
                        info.iLineIndex, info.sCdnType, info.iPCPriorityRate, info.iIsHEVCSupport);

                    // -1表示已下线， 0可以播放，但是不进行线路播放选择
                    if (info.sCdnType == "OLD_YY" || info.iPCPriorityRate < 0)
                        continue;

                    // 构建一条线路
                    int iLineIndex = info.iLineIndex;
                    LineItem lineItem = new LineItem();
                    lineItem.sCdnType = info.sCdnType;
                    lineItem.LineIndex = info.iLineIndex;
                    lineItem.LineName = string.Format("线路{0}：", info.iLineIndex);
                    lineItem.vStreamItems = new ObservableCollection<StreamItem>();
                    vLines.Add(lineItem);

                    if (selectCdnType == info.sCdnType)
                        selectLine = lineItem;

                    // 添加线路下的流
                    foreach (ZENTERIX.MultiStreamInfo mulit in tNotice.vMultiStreamInfo)
                    {
                        strLine += string.Format("  iCodecType={0}, sCdnType={1}, iBitRate={2}, sDisplayName={3}, LiveBiteRate={4}, iHEVCBitRate={5} \r\n",
                            mulit.iCodecType, info.sCdnType, mulit.iBitRate, mulit.sDisplayName,
                            LiveBitRate, mulit.iHEVCBitRate);

                        ZENTERIX.MultiStreamInfo checkMulInfo = mulit;
                        // Lines without HEVC support get a copy with iHEVCBitRate set to -1, so
                        // the shared multi-stream entry used by other lines is not altered.
                        if (info.iIsHEVCSupport != 1)
                        {
                            // 不支持H265，作下修改
                            checkMulInfo = new ZENTERIX.MultiStreamInfo();
                            checkMulInfo.sDisplayName = mulit.sDisplayName;
                            checkMulInfo.iBitRate = mulit.iBitRate;
                            checkMulInfo.iCodecType = mulit.iCodecType;
                            checkMulInfo.iCompatibleFlag = mulit.iCompatibleFlag;
                            checkMulInfo.iHEVCBitRate = -1;
                        }

                        StreamItem sItem = new StreamItem();
                        // For CDN type "A" and bitrate 2000 the tag is "A_2000", unique within a
                        // line as long as bitrates differ.
                        sItem.sCheckTag = info.sCdnType + "_" + checkMulInfo.iBitRate.ToString();
                        sItem.sDisplayName = checkMulInfo.sDisplayName;
                        sItem.LineIndex = iLineIndex;
                        sItem.LiveRate = LiveBitRate;
                        sItem.MultiStreamInfo = checkMulInfo;
                        sItem.StreamInfo = info;
                        lineItem.vStreamItems.Add(sItem);
                    }
                }
                BelvaTra.Log.LogUtils.Log("TeamPlayCom", strLine, (int)BelvaTra.Log.ModuleEnum.ModuleEnum_System);
                // Fallback when the weighted pick is empty or was skipped above.
                if (selectLine == null && vLines.Count > 0)
                {
                    selectLine = vLines[0];
                }
            }
            catch (Exception e)
            {
                BelvaTra.Log.LogUtils.Error("TeamPlayCom", e.Message, (int)BelvaTra.Log.ModuleEnum.ModuleEnum_System);
            }
        }

        /// <summary>
        /// 根据算法，选择线路
        /// </summary>

        internal static string SelectLine(ZENTERIX.BeginLiveNotice tNotice)
        {
            try
            {
                // Splits lines into weighted ones (positive after Math.Abs) and zero-priority
                // ones, then picks a CDN type. Any weighted line wins over all zero lines; zero
                // lines are used only when no weight exists. It returns "" when nothing is usable
                // or on error.
                List<ZENTERIX.StreamInfo> hightStreamInfoList = new List<ZENTERIX.StreamInfo>();
                List<ZENTERIX.StreamInfo> zeroStreamInfoList = new List<ZENTERIX.StreamInfo>();
                int iPriorAllRate = 0;       // 所有优先级之和
                int localPriority = 0;
                foreach (ZENTERIX.StreamInfo info in tNotice.vStreamInfo)
                {
                    Trace.WriteLine(string.Format("[tpv] streamline:{0}, cndType:{1}, iPCPriorityRate:{2}", info.iLineIndex, info.sCdnType, info.iPCPriorityRate));
                    if (info.iPCPriorityRate == -1)
                        continue;       // -1表示线路下线，摈弃

                    if (info.iPCPriorityRate == 0)
                    {
                        zeroStreamInfoList.Add(info);
                        continue;
                    }

                    if (info.iPCPriorityRate == -999)
                    {
                        // 兼容一种异常情况，-999纠正成0，作为可用线路
                        info.iPCPriorityRate = 0;
                        zeroStreamInfoList.Add(info);
                        continue;
                    }

                    // Writes the absolute value back into the notice, which GetStreamLine later
                    // reads.
                    info.iPCPriorityRate = Math.Abs(info.iPCPriorityRate);
                    hightStreamInfoList.Add(info);
                    iPriorAllRate += info.iPCPriorityRate;
                }

                int result = 0;
                if (iPriorAllRate == 0)
                {
                    // 所有优先级都是0
                    if (zeroStreamInfoList.Count == 0)
                    {
                        return "";
                    }

                    // 随机选择一条0线路，服务器保证至少有一条可用线路
                    result = rnd.Next(zeroStreamInfoList.Count);
                    return zeroStreamInfoList[result].sCdnType;
                }
                else
                {
                    // Weighted pick: with weights 3 and 5 the total is 8 and result is 1 to 8. For
                    // result 3: 3-3=0 stops with selectIndex 1, so entry 0 is chosen. For result
                    // 5: 5-3=2, 2-5=-3, selectIndex 2, so entry 1 is chosen. Entry 0 wins with
                    // chance 3/8.
                    result = rnd.Next(1, iPriorAllRate + 1);
                    localPriority = result;
                    int selectIndex = 0;
                    while (result > 0)
                    {
                        result -= hightStreamInfoList[selectIndex++].iPCPriorityRate;
                    }

                    // 需要减1
                    ZENTERIX.StreamInfo selectInfo = hightStreamInfoList[selectIndex - 1];
                    Trace.WriteLine(string.Format("[tpv] local priority:{0}, select line:{1}", localPriority, selectInfo.iLineIndex));
                    return selectInfo.sCdnType;
                }
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// 从线路里找到合适的，用来播放的流
        /// </summary>
        private StreamItem SelectPlayOutStream(LineItem curSelectLine)
        {
            try
            {
                if (curSelectLine.vStreamItems.Count <= 0)
                {
                    return null;
                }

                // Returns the first stream, in vMultiStreamInfo order, whose bitrate is at most
                // the target. With target 2500 and streams 4000, 2000, 1000 it returns 2000. If
                // none qualify it returns the first stream; an empty line gives null.
                int bitRateNeedToUse = iDefaultBitRateFromServer_;
                if (bitRateNeedToUse <= 0)
                {
                    bitRateNeedToUse = 2500;
                }

                foreach (StreamItem item in curSelectLine.vStreamItems)
                {
                    // A bitrate of 0 or below means the source stream, so the presenter's live
                    // bitrate is compared instead.
                    if ((item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : item.LiveRate) <= bitRateNeedToUse)
                    {
                        return item;
                    }
                }

                // 返回第1个，否则
                return curSelectLine.vStreamItems[0];
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 播放选择的流
        /// </summary>
        public void PlayStreamItem(StreamItem item)
        {
            try
            {
                // Incomplete items stop current playback instead of leaving an old stream running.
                if (item == null || item.MultiStreamInfo == null || item.StreamInfo == null)
                {
                    StopPlay();
                    return;
                }

                // 获取CDN Token
                ZENTERIX.GetCdnTokenReq req = new ZENTERIX.GetCdnTokenReq();
                req.stream_name = item.StreamInfo.sStreamName;
                req.cdn_type = item.StreamInfo.sCdnType;
                BelvaTra.Net.TafReq rq = new BelvaTra.Net.TafReq();
                rq.eReqMode = BelvaTra.Net.ReqMode.MODE_NETWORK_ONLY;
                rq.reqPack = Wup.WupHelper.MakeupPacket(req, "liveui", "getCdnTokenInfo");
                rq.OnCallRsp = OnCdnTokenRsp;
                // The item travels as request context so the reply handler knows which stream the
                // token belongs to.
                rq.reqContext = item;

                BelvaTra.Net.NetService.Instance.Req(rq);
            }
            catch
            { }
        }

        // CDN Token 获取结果回包
        private void OnCdnTokenRsp(BelvaTra.Net.TafRsp obj)
        {
            try
            {
                // Any failure here drops the request silently; playback is not stopped.
                if (obj == null || obj.retCode != 0 || obj.rspPack == null)
                {
                    return;
                }

                ZENTERIX.GetCdnTokenRsp rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetCdnTokenRsp>(obj.rspPack);
                StreamItem itemSelected = obj.reqContext as StreamItem;
                if (rsp == null || itemSelected == null)
                {
                    return;
                }

                string strPlayUrl = "";
                // Bitrate 0 is the source stream and gets no ratio parameter; otherwise, for
                // example, "&ratio=2000" selects the transcoded variant. The user id is appended
                // in both cases.
                if (itemSelected.MultiStreamInfo.iBitRate == 0)
                {
                    strPlayUrl = $"{itemSelected.StreamInfo.sFlvUrl}/{itemSelected.StreamInfo.sStreamName}.flv?{rsp.flv_anti_code}";
                }
                else
                {
                    strPlayUrl = $"{itemSelected.StreamInfo.sFlvUrl}/{itemSelected.StreamInfo.sStreamName}.flv?{rsp.flv_anti_code}&ratio={itemSelected.MultiStreamInfo.iBitRate}";
                }
                strPlayUrl = $"{strPlayUrl}&uid={PeldaVo.Base.User.UserService.Instance.UserId().lUid}";

                // 播放
                VelreNex.AudioRoom.TeamPlay.StreamInfo streamInfo = new VelreNex.AudioRoom.TeamPlay.StreamInfo();
                streamInfo.lPid = itemSelected.StreamInfo.lPresenterUid;
                streamInfo.iCodeRate = 500;
                // Uses the line recorded in HandleNormalLiveStream, not the line of itemSelected.
                streamInfo.iLineId = selectedLine_.LineIndex;
                streamInfo.iStreamType = 1;     // 标识直播流，
                streamInfo.sStreamUrl = strPlayUrl;
                streamInfo.hwnd= windowHwnd_;
                streamInfo.sIpList = "";
                // The player renders into windowHwnd_ itself, with volume 0.
                streamInfo.bUserSdkRender = true;
                streamInfo.volume = 0;
                StartPlay(streamInfo);
            }
            catch
            {
            }

        }


        /// <summary>
        /// 开始播放一个流
        /// </summary>
        private void StartPlay(VelreNex.AudioRoom.TeamPlay.StreamInfo streamInfo)
        {
            try
            {
                VelreNex.AudioRoom.TeamPlay.StartPlay startPlay = new VelreNex.AudioRoom.TeamPlay.StartPlay();
                startPlay.streamInfo = streamInfo;

                // 通知player-service
                if (!Communicator.Instance.connected)
                {
                    streamInfoCache_ = streamInfo;
                    return;
                }

                currentAnchorId_ = streamInfo.lPid;
                // The Player primary type and the StartPlay sub-request are cast between enum
                // types by numeric value, and the sub-type is sent as its name string.
                Communicator.Instance.SendPipe((VelreNex.NORRORIA.PrimaryPackType)(int)(VelreNex.AudioRoom.PrimaryPackType.Player), 
                    startPlay, 
                    ((VelreNex.AudioRoom.SecPackType)(int)(VelreNex.AudioRoom.TeamPlay.SecRequest.StartPlay)).ToString());
            }
            catch
            { }
        }

        /// <summary>
        /// 停止当前的播放
        /// </summary>
        private void StopPlay()
        {
            try
            {
                // Sent without checking the connection and not cached, so a stop while
                // disconnected is lost unless SendPipe itself queues it.
                VelreNex.AudioRoom.TeamPlay.StopPlay stopPlay = new VelreNex.AudioRoom.TeamPlay.StopPlay();

                // 最小化赋值
                stopPlay.hWnd = windowHwnd_;
                Communicator.Instance.SendPipe((VelreNex.NORRORIA.PrimaryPackType)(int)(VelreNex.AudioRoom.PrimaryPackType.Player),
                    stopPlay,
                    ((VelreNex.AudioRoom.SecPackType)(int)(VelreNex.AudioRoom.TeamPlay.SecRequest.StopPlay)).ToString());
            }
            catch
            {
            }
        }

        /// <summary>
        /// 改变播放窗口大小
        /// </summary>
        private void ChangeSize()
        {
            try
            {
                // Only the window handle is sent; the player uses it to look up the new size.
                VelreNex.AudioRoom.TeamPlay.ChangeSize changeSize = new VelreNex.AudioRoom.TeamPlay.ChangeSize();
                changeSize.hWnd = windowHwnd_;
                Communicator.Instance.SendPipe((VelreNex.NORRORIA.PrimaryPackType)(int)(VelreNex.AudioRoom.PrimaryPackType.Player),
                    changeSize,
                    ((VelreNex.AudioRoom.SecPackType)(int)(VelreNex.AudioRoom.TeamPlay.SecRequest.ChangeSize)).ToString());
            }
            catch
            {
            }
        }
    }
}
