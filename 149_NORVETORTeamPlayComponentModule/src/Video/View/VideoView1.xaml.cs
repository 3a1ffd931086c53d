/*
 * Plays a presenter's live stream inside a hosted panel. It asks the server for live info, picks a
 * CDN line and a bit rate, fetches a CDN token and passes the resulting FLV URL to an external
 * player over the Communicator pipe. Control runs ReqPlay → ReqGetLivingInfo → OnRspGetLivingInfo
 * (decoded on a new thread) → HandleNormalLiveStream → GetStreamLine/SelectLine →
 * SelectPlayOutStream → PlayStreamItem → OnCdnTokenRsp → StartPlay. Start, stop and resize
 * messages all carry the panel handle taken in the constructor, so the player renders into that
 * panel. A start sent while the pipe is disconnected is cached and replayed on the Communicator's
 * ready event.
 */
using NORVETOR.TeamPlayComponent.Module.Video.Model;
using ZENTERIX;
using PeldaVo.Base.User;
using BelvaTra.Log;
using BelvaTra.Net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Wup;

namespace NORVETOR.TeamPlayComponent.Module.Video.View
{
    /// <summary>
    /// VideoView1.xaml 的交互逻辑
    /// </summary>
    public partial class VideoView1 : UserControl
    {
        /// <summary>
        /// PC default bit rate from the last live-info response; HandleNormalLiveStream writes it
        /// and SelectPlayOutStream reads it as the target rate, where 0 or less means 2500.
        /// </summary>
        int iDefaultBitRateFromServer_ = 0;
        /// <summary>
        /// Line chosen by HandleNormalLiveStream; OnCdnTokenRsp reads its LineIndex, so it must be
        /// set before a token response arrives or that response throws and is swallowed.
        /// </summary>
        NORVETOR.TeamPlayComponent.Module.Video.Model.LineItem selectedLine_ = null;

        /// <summary>
        /// Holds the last start request made while the Communicator was not connected; a newer one
        /// overwrites it, and OnCommunicatorReadytEvent consumes it.
        /// </summary>
        VelreNex.AudioRoom.TeamPlay.StreamInfo streamInfoCache_ = null;
        /// <summary>
        /// Native handle of playerPanel1, sent with every start, stop and resize message so the
        /// player draws into that panel.
        /// </summary>
        long windowHwnd_ = 0;
        long currentAnchorId_ = 0;

        VideoVM videoVM_ = null;
        public VideoView1()
        {
            InitializeComponent();
            Communicator.Instance.CommunicatorReadytEvent += OnCommunicatorReadytEvent;
            // The handle is read once here, so the panel must already exist after
            // InitializeComponent and must not be recreated later.
            windowHwnd_ = this.playerPanel1.Handle.ToInt64();
            this.DataContext = videoVM_  = VideoVM.Instance;

        }

        private void OnCommunicatorReadytEvent(object sender, EventArgs e)
        {
            try
            {
                // The cache is cleared before StartPlay, so a replay that finds the pipe
                // disconnected again simply caches the same info anew.
                if(streamInfoCache_ != null)
                {
                    VelreNex.AudioRoom.TeamPlay.StreamInfo info = streamInfoCache_;
                    streamInfoCache_ = null;
                    StartPlay(info);
                }
            }
            catch { }
        }

        private void OnPlayerWndHostSizeChanged1(object sender, SizeChangedEventArgs e)
        {
            ChangeSize();
        }

        /// <summary>
        /// Only sends the live-info request; playback itself starts later from the response
        /// callbacks.
        /// </summary>
        public void ReqPlay(long lPresenterUid)
        {
            ReqGetLivingInfo(lPresenterUid);
            videoVM_.bShowDisableTips1 = false;
        }

        public void ReqStop()
        {
            StopPlay();
            videoVM_.bShowDisableTips1 = false;
        }

        /// <summary>
        /// Asynchronous request; OnRspGetLivingInfo receives the reply, and any exception while
        /// building or sending it is swallowed.
        /// </summary>
        public void ReqGetLivingInfo(long lPresenterUid)
        {
            try
            {
                GetLivingInfoReq notice = new GetLivingInfoReq();
                notice.tId = UserService.Instance.UserId();
                notice.lPresenterUid = lPresenterUid;
                notice.sPassword = "";

                TafReq taf = new TafReq();
                taf.eReqMode = ReqMode.FUNC_REQ_ASYNC;
                taf.reqPack = WupHelper.MakeupPacket(notice, "liveui", "getLivingInfo");
                taf.OnCallRsp = OnRspGetLivingInfo;

                NetService.Instance.Req(taf);
            }
            catch { }
        }

        /// <summary>
        /// A transport failure or empty packet is only logged; the current playback and the disable
        /// tips are left as they are.
        /// </summary>
        private void OnRspGetLivingInfo(TafRsp obj)
        {
            try
            {
                if (obj.iSuccess != 0 || obj.rspPack == null)
                {
                    LogUtils.Error("TeamPlayCom", string.Format("getPcRecListByGame error, retCode={0}", obj.retCode));
                    return;
                }

                // Decoding and line selection run on a new thread, so HandleNormalLiveStream and
                // everything it calls leave this callback's thread.
                Thread t = new Thread(() =>
                {
                    try
                    {
                    GetLivingInfoRsp rsp = WupHelper.PacketToResp<GetLivingInfoRsp>(obj.rspPack);
                    if (rsp == null)
                    {
                        LogUtils.Error("TeamPlayCom", "getPcRecListByGame error, rsp == null");
                        return;
                    }

                    bool bInval = false;
                    // Plays only when the status is not NotLiving, at least one stream line exists
                    // and iSourceType is not 10; any other case stops playback and shows the
                    // disable tips.
                    if (obj.retCode != (int)ZENTERIX.BusinessCenterRetCode.BusinessCenterRetCode_NotLiving && rsp.tNotice.vStreamInfo.Count > 0 && rsp.tNotice.iSourceType != 10)
                    {
                        HandleNormalLiveStream(rsp);
                        bInval = true;
                    }
                    if (!bInval)
                    {
                        StopPlay();
                        videoVM_.bShowDisableTips1 = true;
                    }

                    return;
                    }
                    catch (Exception e)
                    {
                        LogUtils.Error("TeamPlayCom", e.Message);
                    }
                });

                t.Start();
            }
            catch { }
        }

        private void HandleNormalLiveStream(GetLivingInfoRsp livingInfo)
        {
            try
            {
                NORVETOR.TeamPlayComponent.Module.Video.Model.LineItem selectItem = null;
                System.Collections.ObjectModel.ObservableCollection<NORVETOR.TeamPlayComponent.Module.Video.Model.LineItem> lines = new System.Collections.ObjectModel.ObservableCollection<NORVETOR.TeamPlayComponent.Module.Video.Model.LineItem>();

                int bitRate = 0;
                // With no stream-setting notice the live bit rate stays 0, and SelectPlayOutStream
                // then uses each item's own iBitRate where it is positive.
                if (livingInfo.tStreamSettingNotice != null)
                {
                    bitRate = livingInfo.tStreamSettingNotice.iBitRate;
                }

                iDefaultBitRateFromServer_ = livingInfo.tNotice.iPCDefaultBitRate;

                // Fills lines and selectItem; lines is built here only to be filled and is not
                // kept after this method.
                GetStreamLine(livingInfo.tNotice, ref selectItem, ref lines, bitRate);
                if (selectItem == null)
                {
                    LogUtils.Error("TeamPlayCom", "select line is null!");
                    return;
                }

                // Must be stored before PlayStreamItem because the token callback reads
                // selectedLine_.LineIndex.
                selectedLine_ = selectItem;

                NORVETOR.TeamPlayComponent.Module.Video.Model.StreamItem picStream = SelectPlayOutStream(selectItem);
                if (picStream != null)
                {
                    PlayStreamItem(picStream);
                }
                else
                {
                    LogUtils.Error("TeamPlayCom", "select stream error!");
                }

                return;
            }
            catch { }
        }

        /// <summary>
        /// Builds one LineItem per usable CDN line, each with one StreamItem per MultiStreamInfo,
        /// and picks the line whose sCdnType matches SelectLine's weighted choice, else the first
        /// line built. On a null list it returns with selectLine null and vLines untouched; on an
        /// exception vLines may be partly filled.
        /// </summary>
        internal static void GetStreamLine(BeginLiveNotice tNotice, ref NORVETOR.TeamPlayComponent.Module.Video.Model.LineItem selectLine, ref System.Collections.ObjectModel.ObservableCollection<NORVETOR.TeamPlayComponent.Module.Video.Model.LineItem> vLines, int LiveBitRate)
        {
            var punishl = "";
            try
            {
                selectLine = null;
                if (tNotice == null || tNotice.vMultiStreamInfo == null
                    || tNotice.vStreamInfo == null || tNotice.vCdnList == null || tNotice.vMultiStreamInfo == null)
                    return;

                // SelectLine rewrites iPCPriorityRate in place (-999 becomes 0, other non -1
                // values become their absolute value), so the < 0 test below only drops lines
                // marked -1 or lines left unchanged by a failure partway through.
                punishl = SelectLine(tNotice);

                string punishWords = "";
                punishWords = "Line Info: \r\n";
                foreach (ZENTERIX.StreamInfo si in tNotice.vStreamInfo)
                {
                    punishWords += string.Format("iLineIndex:{0} sCdnType={1},iPCPriorityRate={2}, iIsHEVCSupport={3} \r\n", si.iLineIndex, si.sCdnType, si.iPCPriorityRate, si.iIsHEVCSupport);
                    if (si.sCdnType == "OLD_YY" || si.iPCPriorityRate < 0)
                        continue;

                    NORVETOR.TeamPlayComponent.Module.Video.Model.LineItem pil = new NORVETOR.TeamPlayComponent.Module.Video.Model.LineItem();
                    pil.sCdnType = si.sCdnType;
                    pil.LineIndex = si.iLineIndex;
                    pil.LineName = string.Format("线路{0}：", si.iLineIndex);

                    pil.vStreamItems = new System.Collections.ObjectModel.ObservableCollection<NORVETOR.TeamPlayComponent.Module.Video.Model.StreamItem>();

                    vLines.Add(pil);

                    // When several lines share an sCdnType, the last one built with that type
                    // wins.
                    if (punishl == si.sCdnType)
                    {
                        selectLine = pil;
                    }

                    foreach (MultiStreamInfo msi in tNotice.vMultiStreamInfo)
                    {
                        punishWords += string.Format("  iCodecType={0}, sCdnType={1}, iBitRate={2}, sDisplayName={3}, LiveBiteRate={4}, iHEVCBitRate={5} \r\n", msi.iCodecType, si.sCdnType, msi.iBitRate, msi.sDisplayName, LiveBitRate, msi.iHEVCBitRate);
                        MultiStreamInfo multi = msi;
                        // The copy means the shared MultiStreamInfo is not changed for later lines
                        // that do support HEVC; only the five listed fields are carried over.
                        if (si.iIsHEVCSupport != 1)  // 如果归属CDN不能支持H265, 需要强制关闭multistreaminfo.iHEVCBitRate == -1， H265相关的附带属性和iBitrate也都要赋值为H264对应参数
                        {
                            multi = new MultiStreamInfo();
                            multi.sDisplayName = msi.sDisplayName;
                            multi.iBitRate = msi.iBitRate;
                            multi.iCodecType = msi.iCodecType;
                            multi.iCompatibleFlag = msi.iCompatibleFlag;
                            multi.iHEVCBitRate = -1;
                        }

                        NORVETOR.TeamPlayComponent.Module.Video.Model.StreamItem pis = new NORVETOR.TeamPlayComponent.Module.Video.Model.StreamItem();
                        // Tag joins CDN type and bit rate, e.g. type "A" at 2000 gives "A_2000".
                        pis.sCheckTag = si.sCdnType + "_" + multi.iBitRate.ToString();
                        pis.sDisplayName = multi.sDisplayName;
                        pis.LineIndex = si.iLineIndex;
                        pis.LiveRate = LiveBitRate;
                        pis.MultiStreamInfo = multi;
                        pis.StreamInfo = si;

                        pil.vStreamItems.Add(pis);
                    }
                }

                LogUtils.Log("TeamPlayCom", punishWords);

                // A SelectLine result of "" or a type that matches no kept line falls back to the
                // first line; with no lines kept, selectLine stays null.
                if (selectLine == null && vLines.Count > 0)
                {
                    selectLine = vLines[0];
                    return;
                }
                return;
            }
            catch (Exception e)
            {
                LogUtils.Error("TeamPlayCom", e.Message);
                return;
            }
        }

        /// <summary>
        /// Weighted random choice of a CDN type. Lines at -1 are ignored; lines at 0 or -999 go
        /// into a fallback pool; any other value is a weight after Math.Abs. Returns "" when every
        /// line is -1 or on any exception.
        /// </summary>
        internal static String SelectLine(BeginLiveNotice tNotice)
        {
            try
            {
                //按照iPCPriorityRate计算优先级，并随机选中一个通道
                List<StreamInfo> daojunline = new List<StreamInfo>();
                var hasPriorityLine = new List<StreamInfo>();
                var hasPriority = 0;
                var hasPriorityLocal = 0;
                foreach (StreamInfo i in tNotice.vStreamInfo)
                {
                    Trace.WriteLine(string.Format("[lzb] streamline:{0}, cndType:{1}, iPCPriorityRate:{2}", i.iLineIndex, i.sCdnType, i.iPCPriorityRate));

                    // -1 excludes the line from both pools and from the weight total.
                    if (i.iPCPriorityRate == -1)
                    {
                        continue;
                    }
                    else if (i.iPCPriorityRate == 0)
                    {
                        hasPriorityLine.Add(i);
                    }
                    else if (i.iPCPriorityRate == -999)
                    {
                        // Written back into the notice, which GetStreamLine reads afterwards.
                        i.iPCPriorityRate = 0;
                        hasPriorityLine.Add(i);
                    }
                    else
                    {
                        // Also written back; int.MinValue here throws, and the catch then returns
                        // "".
                        i.iPCPriorityRate = Math.Abs(i.iPCPriorityRate);
                        daojunline.Add(i);
                        hasPriority += i.iPCPriorityRate;
                    }
                }
                int rndValue = 0;
                // A zero total means no weighted line, so the choice is uniform over the 0 and
                // -999 lines.
                if (hasPriority == 0)
                {
                    if (hasPriorityLine.Count == 0) // 全 -1
                    {
                        return "";
                    }
                    else // 没命中道均和头部优先级
                    {
                        rndValue = rnd.Next(hasPriorityLine.Count);
                        return hasPriorityLine[rndValue].sCdnType;
                    }
                }
                else
                {
                    //使用本地函数选择一个线路
                    rndValue = rnd.Next(1, hasPriority + 1);
                    // The draw lies in [1, total]; subtracting weights in list order until it
                    // reaches 0 or below lands on a line with probability weight/total. With
                    // weights 3 and 1, draws 1–3 pick the first line and 4 picks the second.
                    hasPriorityLocal = rndValue;
                    int linePos = 0;
                    while (rndValue > 0)
                    {
                        rndValue -= daojunline[linePos++].iPCPriorityRate;
                    }

                    // linePos is one past the line whose weight took the draw to zero or below.
                    StreamInfo daojun = daojunline[linePos - 1];

                    Trace.WriteLine(string.Format("[lzb] local priority:{0}, select line:{1}", hasPriorityLocal, daojun.iLineIndex));

                    return daojun.sCdnType;
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Walks the items in vMultiStreamInfo order and returns the first whose rate does not
        /// exceed the target. With target 2500 and items at 4000, 2000 and 500 it returns the 2000
        /// item. When none fits it returns the first item; it returns null for an empty line or on
        /// an exception.
        /// </summary>
        private NORVETOR.TeamPlayComponent.Module.Video.Model.StreamItem SelectPlayOutStream(NORVETOR.TeamPlayComponent.Module.Video.Model.LineItem curSelectLine)
        {
            try
            {
                if (curSelectLine.vStreamItems.Count <= 0)
                {
                    return null;
                }

                int bitRate = iDefaultBitRateFromServer_;
                if (bitRate <= 0)
                {
                    bitRate = 2500;
                }

                foreach (NORVETOR.TeamPlayComponent.Module.Video.Model.StreamItem i in curSelectLine.vStreamItems)
                {
                    // A non-positive iBitRate falls back to the live bit rate, which may itself be
                    // 0 and so always fits.
                    int rate = i.MultiStreamInfo.iBitRate > 0 ? i.MultiStreamInfo.iBitRate : i.LiveRate;
                    if (rate <= bitRate)
                    {
                        return i;
                    }
                }

                return curSelectLine.vStreamItems[0];
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Public entry for playing a chosen stream; an incomplete item stops playback instead of
        /// starting a token request.
        /// </summary>
        public void PlayStreamItem(NORVETOR.TeamPlayComponent.Module.Video.Model.StreamItem item)
        {
            try
            {
                if (item == null || item.MultiStreamInfo == null || item.StreamInfo == null)
                {
                    StopPlay();
                    return;
                }

                GetCdnTokenReq notice = new GetCdnTokenReq();
                notice.stream_name = item.StreamInfo.sStreamName;
                notice.cdn_type = item.StreamInfo.sCdnType;

                TafReq taf = new TafReq();
                taf.eReqMode = ReqMode.FUNC_REQ_ASYNC;
                taf.reqPack = WupHelper.MakeupPacket(notice, "liveui", "getCdnTokenInfo");
                taf.OnCallRsp = OnCdnTokenRsp;
                // The item travels as request context so OnCdnTokenRsp knows which stream the
                // token belongs to.
                taf.reqContext = item;

                NetService.Instance.Req(taf);
            }
            catch { }
        }

        /// <summary>
        /// Any failed, empty or undecodable response returns without stopping playback or showing
        /// tips.
        /// </summary>
        private void OnCdnTokenRsp(TafRsp obj)
        {
            try
            {
                if (obj == null || (int)obj.retCode != 0 || obj.rspPack == null)
                {
                    return;
                }

                GetCdnTokenRsp rsp = WupHelper.PacketToResp<GetCdnTokenRsp>(obj.rspPack);

                NORVETOR.TeamPlayComponent.Module.Video.Model.StreamItem curStreamItem = obj.reqContext as NORVETOR.TeamPlayComponent.Module.Video.Model.StreamItem;
                if (rsp == null || curStreamItem == null)
                {
                    return;
                }

                // Builds "{sFlvUrl}/{sStreamName}.flv?{anti code}", adding "&ratio={iBitRate}"
                // when the bit rate is non-zero, then always appending "&uid=" with the current
                // user id.
                string sTotalUrl = "";
                if (curStreamItem.MultiStreamInfo.iBitRate == 0)
                    sTotalUrl = string.Format("{0}/{1}.flv?{2}", curStreamItem.StreamInfo.sFlvUrl, curStreamItem.StreamInfo.sStreamName, rsp.flv_anti_code);
                else
                {
                    sTotalUrl = string.Format("{0}/{1}.flv?{2}&ratio={3}", curStreamItem.StreamInfo.sFlvUrl, curStreamItem.StreamInfo.sStreamName, rsp.flv_anti_code, curStreamItem.MultiStreamInfo.iBitRate);
                }

                //以下UDB CDN需求改动: 其他山都多带一个参数
                sTotalUrl = string.Format("{0}&uid={1}", sTotalUrl, UserService.Instance.UserId().lUid);

                // Code rate, stream type and volume are fixed values; only the presenter id, line
                // id, URL and panel handle come from the selected stream.
                VelreNex.AudioRoom.TeamPlay.StreamInfo streamInfo = new VelreNex.AudioRoom.TeamPlay.StreamInfo()
                {
                    lPid = curStreamItem.StreamInfo.lPresenterUid,
                    iCodeRate = 4000,
                    iLineId = selectedLine_.LineIndex,
                    iStreamType = 1,
                    sStreamUrl = sTotalUrl,
                    hwnd = windowHwnd_,
                    sIpList = "",
                    bUserSdkRender = true,
                    volume = 100
                };
                StartPlay(streamInfo);

            }
            catch { }
        }

        /// <summary>
        /// When the pipe is disconnected the info is cached and currentAnchorId_ is not updated;
        /// OnCommunicatorReadytEvent replays it later.
        /// </summary>
        private void StartPlay(VelreNex.AudioRoom.TeamPlay.StreamInfo streamInfo)
        {
            try
            {
                VelreNex.AudioRoom.TeamPlay.StartPlay sp = new VelreNex.AudioRoom.TeamPlay.StartPlay() { streamInfo = streamInfo };
                if (!Communicator.Instance.connected)
                {
                    streamInfoCache_ = streamInfo;
                    return;
                }

                currentAnchorId_ = streamInfo.lPid;
                Communicator.Instance.SendPipe(VelreNex.NORRORIA.PrimaryPackType.ST_TEAMPLAY, sp, VelreNex.AudioRoom.SecPackType.Team_Play_Start_Play_Req.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Sent regardless of connection state; it does not clear streamInfoCache_.
        /// </summary>
        private void StopPlay()
        {
            try
            {
                VelreNex.AudioRoom.TeamPlay.StopPlay sp = new VelreNex.AudioRoom.TeamPlay.StopPlay() { hWnd = windowHwnd_ };
                Communicator.Instance.SendPipe(VelreNex.NORRORIA.PrimaryPackType.ST_TEAMPLAY, sp, VelreNex.AudioRoom.SecPackType.Team_Play_Stop_Play_Req.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Called on every size change of the host so the player can resize its output to the panel
        /// handle.
        /// </summary>
        private void ChangeSize()
        {
            try
            {
                VelreNex.AudioRoom.TeamPlay.ChangeSize sp = new VelreNex.AudioRoom.TeamPlay.ChangeSize() { hWnd = windowHwnd_ };
                Communicator.Instance.SendPipe(VelreNex.NORRORIA.PrimaryPackType.ST_TEAMPLAY, sp, VelreNex.AudioRoom.SecPackType.Team_Play_Change_Size_Req.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Shared by every instance and by the static SelectLine.
        /// </summary>
        static System.Random rnd = new Random();
    }
}
