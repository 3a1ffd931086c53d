/*
 * Mounts room views and handles seat actions, mute-group lookup and video playback for the current
 * presenter in the JiaoyouVM view model. Each Load*Room method creates or reuses a room control
 * and adds it to the main view on first use. It then points shared singleton panels at that room's
 * containers. Live info flows from GetLivingInfo into CurBeginLiveNotice, whose setter fetches a
 * CDN token into sStreamAntiCode. HandleMeeetingVideoStream later builds an FLV URL from that
 * notice and token and hands it to the process manager. Network replies whose presenter id no
 * longer matches m_lPid are dropped, so late replies from a previous room are ignored.
 */
using BelvaTra.Login;
using BelvaTra.MsgBox;
using BelvaTra.Net;
using BelvaTra.Report;
using BelvaTra.UI;
using Zenterix.JiaoyouPage.Module.Media;
using Zenterix.JiaoyouPage.Module.JYRoom;
using BelvaTra;
using log4net;
using ModulePlayerInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Timers;
using System.Web;
using System.Windows;
using Wup;
using Zenterix.JiaoyouPage.Module.JKRoom;
using Zenterix.JiaoyouPage.Module.RARoom;
using Zenterix.JiaoyouPage.Module.ODRoom;
using Zenterix.JiaoyouPage.Model;
using Zenterix.JiaoyouPage.Module;
using BelvaTra.Config;
using System.Windows.Controls;
using static System.Net.Mime.MediaTypeNames;
using Zenterix.JiaoyouPage.Module.AURoom;
using Zenterix.JiaoyouPage;
using Zenterix.JiaoyouPage.Module.Apply;
using System.Net.Http;
using BelvaTra.Report;
namespace Zenterix.JiaoyouPage.ViewModel
{
    public partial class JiaoyouVM : ViewModelBase
    {
        /// <summary>
        /// Creates the room control once and keeps it in m_jyRoom. Later calls skip creation but
        /// still re-point the presenter, seat, tool and PK panels, because the other loaders point
        /// the same singleton panels at their own rooms' containers.
        /// </summary>
        private void LoadJiaoyouRoom()
        {
            try
            {
                if (m_jyRoom == null)
                {
                    m_jyRoom = new JiaoyouRoom();
                    JYMainView.Instance.jyroomContainer.Children.Add(m_jyRoom);
                }
                if (m_jyRoom != null)
                {
                    PresenterUserControl.Instance.SetContainer(m_jyRoom.presenterContainer);
                    MaiUserControl.Instance.SetContainer(m_jyRoom.maiContainer);
                    ToolUserControl.Instance.SetContainer(m_jyRoom.toolContainer);
                    PKUserControl.Instance.SetContainer(m_jyRoom.pkContainer);
                }
            }
            catch { }
        }
        /// <summary>
        /// Uses the same create-once pattern, but attaches the seat, boss, reception and tool
        /// panels; no presenter panel is attached here.
        /// </summary>
        private void LoadJukeboxRoom()
        {
            try
            {
                if (m_jkRoom == null)
                {
                    m_jkRoom = new JukeboxRoom();
                    JYMainView.Instance.jkroomContainer.Children.Add(m_jkRoom);
                }
                if (m_jkRoom != null)
                {
                    MaiUserControl.Instance.SetContainer(m_jkRoom.maiContainer);
                    BossUserControl.Instance.SetContainer(m_jkRoom.bossContainer);
                    ReceptionUserControl.Instance.SetContainer(m_jkRoom.receptionContainer);
                    ToolUserControl.Instance.SetContainer(m_jkRoom.toolContainer);
                }
            }
            catch { }
        }
        /// <summary>
        /// Unlike the other loaders, this takes the shared RadioRoom instance instead of
        /// constructing a control, and only the reception and tool panels are attached.
        /// </summary>
        private void LoadRadioRoom()
        {
            try
            {
                if (m_raRoom == null)
                {
                    m_raRoom = RadioRoom.Instance;
                    JYMainView.Instance.raroomContainer.Children.Add(m_raRoom);
                }
                if (m_raRoom != null)
                {
                    ReceptionUserControl.Instance.SetContainer(m_raRoom.receptionContainer);
                    ToolUserControl.Instance.SetContainer(m_raRoom.toolContainer);
                }
            }
            catch { }
        }

        /// <summary>
        /// Creates the order room on first call, then attaches the reception, boss, seat and tool
        /// panels to it on every call.
        /// </summary>
        private void LoadOrderRoom()
        {
            try
            {
                if (m_odRoom == null)
                {
                    m_odRoom = new OrderRoom();
                    JYMainView.Instance.odroomContainer.Children.Add(m_odRoom);
                }
                if (m_odRoom != null)
                {
                    ReceptionUserControl.Instance.SetContainer(m_odRoom.receptionContainer);
                    BossUserControl.Instance.SetContainer(m_odRoom.bossContainer);
                    MaiUserControl.Instance.SetContainer(m_odRoom.maiContainer);
                    ToolUserControl.Instance.SetContainer(m_odRoom.toolContainer);
                }
            }
            catch { }
        }

        /// <summary>
        /// Creates the auction room on first call and attaches the presenter, seat and tool panels
        /// to it on every call.
        /// </summary>
        private void LoadAuctionRoom()
        {
            try
            {
                if (m_auRoom == null)
                {
                    m_auRoom = new AuctionRoom();
                    JYMainView.Instance.auroomContainer.Children.Add(m_auRoom);
                }
                if (m_auRoom != null)
                {
                    PresenterUserControl.Instance.SetContainer(m_auRoom.presenterContainer);
                    MaiUserControl.Instance.SetContainer(m_auRoom.maiContainer);
                    MaiUserControl.Instance.SetContainer(m_auRoom.maiContainer);
                    ToolUserControl.Instance.SetContainer(m_auRoom.toolContainer);
                }
            }
            catch { }
        }

        /// <summary>
        /// Ignores its argument and forwards to the async layout notification, so it can serve as a
        /// callback that takes an object parameter.
        /// </summary>
        private void NoticeAppletLayout(object data)
        {
            NoticeAppletNativeLayoutInfoOnUIAsync();
        }
        /// <summary>
        /// Only touches the apply window when it exists and is loaded. The one-key disagree control
        /// gets a 1-pixel border when bOneKeyToDisAgreeEnable is set and no border otherwise.
        /// </summary>
        private void UpdateOneKeyDisagreeBorder()
        {
            if (ApplyWindow.g_ApplyWnd != null && ApplyWindow.g_ApplyWnd.IsLoaded)
            {
                if (bOneKeyToDisAgreeEnable)
                {
                    ApplyWindow.g_ApplyWnd.OneKeyDisEnable.BorderThickness = new Thickness(1);
                }
                else
                {
                    ApplyWindow.g_ApplyWnd.OneKeyDisEnable.BorderThickness = new Thickness(0);
                }
            }
        }
        // 座位的操作
        private void OnSeatAction(object o)
        {
            try
            {
                // A zero user id means the user is not logged in: the login prompt is shown and
                // the requested seat action is dropped, not retried after login.
                if (FXService.Instance.UserId().lUid == 0)
                {
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    return;
                }
                // The command parameter's string form picks the meeting action. Each request is
                // sent for the current user with -1 as the last argument, and unrecognised strings
                // do nothing.
                switch (o.ToString())
                {
                    case "LIVEMEETING_APPLY_SEAT":
                        FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_APPLY_SEAT, FXService.Instance.lUid, -1);
                        break;
                    case "LIVEMEETING_APPLY_CUSTOMER_SEAT":
                        FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_APPLY_CUSTOMER_SEAT, FXService.Instance.lUid, -1);
                        break;
                    case "LIVEMEETING_LEAVE_SEAT":
                        // Leaving a seat needs confirmation; the leave request is sent only if the
                        // user accepts the dialog.
                        MsgBoxService.ShowAsync(new MsgBoxOption()
                        {
                            MsgText = "确定要下麦吗？",
                            CancelContent = "取消",
                            OkContent = "确定",
                            CancelVisible = true,
                            ParentWnd = FXService.Instance.GetTopWnd(),
                            Act = ret =>
                            {
                                if (ret) FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_LEAVE_SEAT, FXService.Instance.lUid, -1);
                            }
                        });
                        break;
                    case "LIVEMEETING_CANCEL_APPLY":
                        FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_CANCEL_APPLY, FXService.Instance.lUid, -1);
                        // Cancelling an application also closes the apply window if one is open.
                        ApplyWindow.g_ApplyWnd?.Close();
                        break;
                    case "LIVEMEETING_SILENCE":
                        FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_SILENCE, FXService.Instance.lUid, -1);
                        break;
                    case "LIVEMEETING_UNSILENCE":
                        FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_UNSILENCE, FXService.Instance.lUid, -1);
                        break;
                    default:
                        break;
                }
            }
            catch { }
        }
        // 临时下麦
        private void OnLeaveSeatConfirmed(bool ret)
        {
            // Dialog-callback form of the leave-seat request; a false result sends nothing.
            if (ret) FetchMeetingActionReq(ZENTERIX.ELiveMeetingAction.LIVEMEETING_LEAVE_SEAT, FXService.Instance.lUid, -1);
        }

        //连麦语音静音请求
        private void ReqVoiceMuteInfo(ZENTERIX.BeginLiveNotice notice)
        {
            try
            {
                // Without a notice or its stream list there is no stream name to query, so no
                // request is made.
                if (notice == null || notice.vStreamInfo == null)
                {
                    return;
                }
                ZENTERIX.StreamInfo mainLine = null;

                // Picks the main line. It skips the excluded CDN type, negative PC priority and
                // line index 4, then keeps the highest iPCPriorityRate. On a tie the earlier
                // stream wins because the comparison is strict; for example, rates 5, 9, 9 select
                // the first 9.
                foreach (ZENTERIX.StreamInfo si in notice.vStreamInfo)
                {
                    if (si.sCdnType == "OLD_YY")
                    {
                        continue;
                    }
                    if (si.iPCPriorityRate < 0 || si.iLineIndex == 4)
                    {
                        continue;
                    }

                    if (mainLine == null || mainLine.iPCPriorityRate < si.iPCPriorityRate)
                    {
                        mainLine = si;
                    }
                }
                if (mainLine == null) return;
                if (string.IsNullOrEmpty(mainLine.sStreamName)) return;
                string strStreamName = mainLine.sStreamName;
                // The presenter id is captured now so the callback can compare it with m_lPid and
                // ignore a reply that arrives after the presenter has changed.
                var lPid = notice.lPresenterUid;
                var getOrderBroadcastInfoReq = new ZENTERIX.GetOrderBroadcastInfoReq()
                {
                    anthorId = lPid,
                    streamName = strStreamName
                };

                var req = new TafReq();
                req.reqPack = getOrderBroadcastInfoReq.MakeupPacket<ZENTERIX.GetOrderBroadcastInfoReq>("mediaui", "getOrderBroadcastConfig");
                LogHelper.LogInfo(string.Format("req mute info. pid:{0}, stream name{1}", lPid, strStreamName));
                req.OnCallRsp = obj =>
                {
                    try
                    {
                        if (lPid != m_lPid)
                        {
                            return;
                        }
                        // A transport failure or empty body is logged and abandoned; no retry is
                        // made.
                        if (obj.iSuccess != 0 || obj.rspPack == null)
                        {
                            LogHelper.LogError(string.Format("get mute info error, iCode={0}", obj.retCode));
                            return;
                        };
                        var rsp = obj.rspPack.PacketToResp<ZENTERIX.GetOrderBroadcastInfoRsp>();
                        if (rsp == null)
                        {
                            LogHelper.LogError("mute info rsp is null");
                            return;
                        }
                        if (rsp.ret == 0)
                        {
                            // Only the first enabled entry whose uri equals 1200000 is registered
                            // as the mute group, and the loop stops there. If no entry matches, no
                            // group is registered.
                            foreach (var info in rsp.broadcastInfos)
                            {
                                if (info.enable == 1 && info.uri == 1200000)
                                {
                                    RegistMuteGroup(info.broadcastGroup);
                                    LogHelper.LogInfo(string.Format("mute group:{0} pid:{1},stream:{2}", info.broadcastGroup, lPid, strStreamName));
                                    break;
                                }
                            }
                        }
                        else
                        {
                            LogHelper.LogError(string.Format("get mute info rsp ret={0}", rsp.ret));
                        }
                    }
                    catch
                    { };
                };

                // The reply is handled by the OnCallRsp callback assigned above.
                NetService.Instance.Req(req);
            }
            catch
            { }
        }

        //连麦人员静音的通知
        private void OnVoiceMuteNotice(List<byte> vData)
        {
            try
            {
                // Notices are ignored while no positive presenter id is set or sMuteGroup is
                // empty.
                if (this.m_lPid <= 0 || string.IsNullOrEmpty(sMuteGroup))
                {
                    return;
                }

                // The raw bytes are decoded as a VoiceMuteJsonInfo. Only its sMuteInfo text is
                // forwarded, and nothing is forwarded if the process manager is null.
                var rsp = vData.ToArray().ByteToResp<ZENTERIX.VoiceMuteJsonInfo>();
                if (rsp == null)
                {
                    LogHelper.LogError("mute notice  is null!");
                    return;
                }
                _mProcessMgr?.NoticeVoiceMuteInfo(rsp.sMuteInfo);
                LogHelper.LogInfo(string.Format("recv mute notice info:{0}", rsp.sMuteInfo));
            }
            catch
            { }
        }

        /// <summary>
        /// Setting a non-null notice immediately starts a CDN token request. Every such assignment
        /// issues a new network call, even when the same notice is assigned again; assigning null
        /// only clears the stored value.
        /// </summary>
        private ZENTERIX.BeginLiveNotice CurBeginLiveNotice
        {
            get
            {
                return _curBeginLiveNotice;
            }
            set
            {
                _curBeginLiveNotice = value;
                if (this._curBeginLiveNotice != null)
                {
                    GetPlayingCdnUri();
                }
            }
        }
        /// <summary>
        /// Seat data for the applet layout, with the uid held as a string that defaults to "0",
        /// alongside avatar URL and nickname.
        /// </summary>
        internal class AppletSeatPropInfo
        {
            public string uid { get; set; } = "0";
            public string avatarUrl { get; set; } = "";
            public string nick { get; set; } = "";
        }
        /// <summary>
        /// P/Invoke declaration of the Windows API that reads an integer key from an INI file
        /// section, returning def when the key is absent.
        /// </summary>
        static class Win32
        {
            [DllImport("Kernel32.dll")]
            public static extern uint GetPrivateProfileInt(string section, string key, int def, string filePath);
        }
        /// <summary>
        /// None is 0, so a default-initialised value means no team.
        /// </summary>
        public enum TeamMode
        {
            None = 0,
            Left,
            Right
        }
        public enum OrderState
        {
            Empty = 0,
            ToSeatWaitForOrder,
            SeatInOrdering,
            Ordering
        }

        /// <summary>
        /// Creates a JiaoyouVM on first access of Value. Lazy&lt;T&gt; defaults to thread-safe
        /// initialisation, so concurrent first accesses still produce one instance.
        /// </summary>
        private static readonly Lazy<JiaoyouVM> LazyVm = new Lazy<JiaoyouVM>(() => new JiaoyouVM());

        /// <summary>
        /// Passes the native window handle to the process manager. A null manager or any failure is
        /// logged instead of thrown.
        /// </summary>
        public void InitVideoWnd(int handle)
        {
            try
            {
                _mProcessMgr.SetVideoHandle(handle);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Decodes a GetLivingInfoRsp from raw bytes and assigns its notice through the property,
        /// which also starts the CDN token request. Decode errors are only logged.
        /// </summary>
        private void SetBeginLiveNotice(byte[] data)
        {
            try
            {
                ZENTERIX.GetLivingInfoRsp rsp = data.ByteToResp<ZENTERIX.GetLivingInfoRsp>();
                CurBeginLiveNotice = rsp.tNotice;
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void ClearAudioStream()
        {
            ModulePlayerInterface.AudioStreams audioStrems = new ModulePlayerInterface.AudioStreams();
            _mProcessMgr?.NoticeAudioStreams(audioStrems);
        }

        /// <summary>
        /// Allows one living-info request at a time, gated by _reqLiveNoticeEvent. The event is
        /// reset before sending and set again in the callback's finally block. A non-forced caller
        /// that finds the event unset waits up to 1000 ms, then gives up. Passing force sets the
        /// event first, so a forced call skips the wait and the attempt cap.
        /// </summary>
        private void GetLivingInfo(bool force = false)
        {
            if (force)
            {
                _reqLiveNoticeEvent.Set();
            }
            // WaitOne blocks the calling thread for up to a second while a previous request is
            // still outstanding.
            if (!_reqLiveNoticeEvent.WaitOne(1000))
            {
                return;
            }
            // The counter rises on every call that gets past the wait, forced or not. The fourth
            // and later non-forced calls (count 4 > 3) are logged and dropped before Reset, so the
            // event stays set for the next caller.
            _getBeginLivingInfoCount++;
            if (_getBeginLivingInfoCount > 3 && !force)
            {
                LogHelper.LogError($"get beginLivingInfo count = {_getBeginLivingInfoCount}, too much !!");
                return;
            }
            _reqLiveNoticeEvent.Reset();
            // Start tick for the round-trip time, which the callback reports in milliseconds.
            var lTick = DateTime.Now.Ticks;
            var reqLiveNotice = new ZENTERIX.GetLivingInfoReq()
            {
                tId = FXService.Instance.UserId(),
                lPresenterUid = m_lPid,
                iIpStack = NetService.Instance.GetIPStack()
            };
            reqLiveNotice.sPassword = sRoomPassward;
            var req = new TafReq();
            req.reqPack = reqLiveNotice.MakeupPacket<ZENTERIX.GetLivingInfoReq>("solterenui", "getLivingInfo");
            req.OnCallRsp = packet =>
            {
                try
                {
                    // A reply for a presenter other than the current m_lPid is dropped, though the
                    // finally block still reopens the gate.
                    if (reqLiveNotice.lPresenterUid != m_lPid)
                    {
                        LogHelper.LogError("GetLivingInfo callback: req.lPresenterUid != m_lPid");
                        return;
                    }
                    var sendDataState = BrasaVia.SendDataState.failt;
                    // Maps iSuccess 0, -1, -2 and -3 to report states; any other code is reported
                    // as failure.
                    switch (packet.iSuccess)
                    {
                        case 0:
                            sendDataState = BrasaVia.SendDataState.success;
                            break;
                        case -1:
                            sendDataState = BrasaVia.SendDataState.timeout;
                            break;
                        case -2:
                            sendDataState = BrasaVia.SendDataState.failt;
                            break;
                        case -3:
                            sendDataState = BrasaVia.SendDataState.unconnet;
                            break;
                    }
                    ZenterixReportHelper.getLivingInfoQuality(sendDataState,"");
                    ZenterixReportHelper.getLivingInfotConstTimeQuality(sendDataState,"", string.Format("{0}",TimeSpan.FromTicks(DateTime.Now.Ticks - lTick).TotalMilliseconds));
                    // Both quality reports are sent for every reply, including failures, before a
                    // failure returns.
                    if (packet.iSuccess != 0)
                    {
                        LogHelper.LogError($"GetLivingInfo callback: packet.iSuccess ={packet.iSuccess}");
                        return;
                    }
                    var rsp = packet.rspPack.PacketToResp<ZENTERIX.GetLivingInfoRsp>();
                    if (rsp == null)
                    {
                        LogHelper.LogError("GetLivingInfo callback: rsp is null");

                        return;
                    }
                    // Assigning through the property also triggers GetPlayingCdnUri when the
                    // notice is non-null.
                    CurBeginLiveNotice = rsp.tNotice;
                }
                catch (Exception ex)
                {
                    LogHelper.LogError(ex.Message);
                }
                finally
                {
                    // Runs on every path, including the early returns, so the next GetLivingInfo
                    // call can proceed.
                    _reqLiveNoticeEvent.Set();
                }
            };
            NetService.Instance.Req(req);
        }

        /// <summary>
        /// Logs only when the text differs from the last logged stream line, so repeated identical
        /// stream setups are written once.
        /// </summary>
        void WriteStreamLog(string log)
        {
            if (_streamLog != log)
            {
                _streamLog = log;
                LogHelper.LogInfo(log);
            }
        }

        /// <summary>
        /// Builds video parameters from the current notice and starts playback through the process
        /// manager. On the CDN line, audio streams are cleared first. On the other line, meeting
        /// audio is set up from rsp before the video start is sent.
        /// </summary>
        internal void HandleMeeetingVideoStream(ZENTERIX.LiveMeetingSyncNotice rsp, PlayLineType lineType)
        {
            try
            {
                var videoStreamParam = new VideoStreamParam();
                var streamName = "";

                var supportH265 = 0;

                var isH265 = 0;
                // The URL uses the CDN token in sStreamAntiCode when it is non-empty, else the
                // main line's own anti code. The call also fills streamName and the two codec
                // flags.
                var flvStream = GetFlvStreamAndParam(sStreamAntiCode, _defaultLiveBitRate, ref streamName, ref supportH265, ref isH265);
                // A stream_name entry in the meeting context overrides the name taken from the
                // main line.
                if (rsp.tStat.mpContext.ContainsKey("stream_name"))
                {
                    streamName = rsp.tStat.mpContext["stream_name"];
                }
                // An empty URL (missing lists, no eligible main line, or no matching bit rate)
                // triggers a non-forced living-info request instead of playback.
                if (string.IsNullOrEmpty(flvStream))
                {
                    LogHelper.LogError("flvStream is empty !!!");
                    GetLivingInfo(false);
                    return;
                }
                // The app id depends only on the dev-environment flag.
                videoStreamParam.iAppid = FXService.Instance.bDevEnv ? 67 : 66;
                videoStreamParam.sStreamName = streamName;
                videoStreamParam.iIsHEVCSupport = supportH265;
                videoStreamParam.bIsH265 = isH265;

                videoStreamParam.bNeedVideo = true;
                videoStreamParam.lPid = CurBeginLiveNotice.lPresenterUid;
                videoStreamParam.lSid = CurBeginLiveNotice.lSubChannelId;
                videoStreamParam.lTid = CurBeginLiveNotice.lChannelId;
                // A zero lUid falls back to the anonymous id, so viewers who are not logged in
                // still have a user id.
                videoStreamParam.lUid = FXService.Instance.lUid == 0 ? FXService.Instance.lAnonymousUid : FXService.Instance.lUid;
                // Stream type is 1 only for the CDN line and 0 otherwise.
                videoStreamParam.iStreamType = lineType == PlayLineType.LINE_CDN ? 1 : 0;
                videoStreamParam.sCdnFlv = flvStream;
                videoStreamParam.volume = new VolumeParam()
                {
                    iVolume = iVoiceVolume
                };
                if (lineType == PlayLineType.LINE_CDN)
                {
                    ClearAudioStream();
                    _mProcessMgr?.NoticeVideoStreams(videoStreamParam, PlayStatusEventItem.START);
                }
                else
                {
                    HandleMeetingAudioStream(rsp);
                    _mProcessMgr?.NoticeVideoStreams(videoStreamParam, PlayStatusEventItem.START);
                }

                WriteStreamLog($"lpid = {videoStreamParam.lPid}, streamType = {videoStreamParam.iStreamType}, isH265 = {isH265}, iIsHEVCSupport ={videoStreamParam.iIsHEVCSupport}, streamName={streamName},flvStream={flvStream} ");
                return;
            }
            catch (Exception ex)
            {

                LogHelper.LogError(ex.Message);
            }
        }
        /// <summary>
        /// Sends STOP with an empty, default-constructed parameter object, so no particular stream
        /// is named.
        /// </summary>
        private void StopVideo()
        {
            try
            {
                ModulePlayerInterface.VideoStreamParam singleUseStreamParam = new ModulePlayerInterface.VideoStreamParam();
                _mProcessMgr?.NoticeVideoStreams(singleUseStreamParam, ModulePlayerInterface.PlayStatusEventItem.STOP);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        /// <summary>
        /// Returns the FLV URL for the current notice, or an empty string if any stream list is
        /// missing or no main line qualifies. isH265 is set once a main line exists, while
        /// streamName and hevcSupport are written only when a URL is built.
        /// </summary>
        string GetFlvStreamAndParam(string antiCode, int defaultBitRate, ref string streamName, ref int hevcSupport, ref int isH265)
        {
            string result = "";
            if (CurBeginLiveNotice?.vMultiStreamInfo == null || CurBeginLiveNotice.vStreamInfo == null || CurBeginLiveNotice.vCdnList == null)
            {
                return result;
            }
            ZENTERIX.StreamInfo mainLine = null;

            foreach (ZENTERIX.StreamInfo si in CurBeginLiveNotice.vStreamInfo)
            {
                if (si.sCdnType == "OLD_YY")
                {
                    continue;
                }
                if (si.iPCPriorityRate < 0 || si.iLineIndex == 4)
                {
                    continue;
                }
                if (mainLine == null || mainLine.iPCPriorityRate < si.iPCPriorityRate)
                {
                    mainLine = si;
                }
            }
            if (mainLine == null)
            {
                return result;
            }

            // Codec types 4, 1 and 6 are treated as H.265.
            var h265 = CurBeginLiveNotice.iCodecType == 4 || CurBeginLiveNotice.iCodecType == 1 || CurBeginLiveNotice.iCodecType == 6;
            isH265 = h265 ? 1 : 0;
            // With H.265 content and H.265 enabled, the first multi-stream entry with a nonzero
            // bit rate is used regardless of defaultBitRate, and codec=265 is appended. If every
            // rate is zero, the result is empty. H.265 content with the option disabled falls
            // through to the 264 loop below.
            if (h265 && _enableH265)
            {
                foreach (var uri in CurBeginLiveNotice.vMultiStreamInfo)
                {
                    if (uri.iBitRate == 0)
                    {
                        continue;
                    }
                    // The P2P URL and anti code are used only when P2P is enabled and the main
                    // line supports it; a non-empty antiCode argument replaces the line's own
                    // code. Example: base URL base, stream s, anti a and bit rate 2000 give
                    // base/s.flv?a&ratio=2000&codec=265.
                    if (_enableP2P && mainLine.iIsP2PSupport == 1)
                    {
                        var anti = string.IsNullOrEmpty(antiCode) ? mainLine.sP2pAntiCode : antiCode;
                        result = mainLine.sP2pUrl + "/" + mainLine.sStreamName + ".flv?" + anti + GetRatio(uri.iBitRate) + "&codec=265";
                    }
                    else
                    {
                        var anti = string.IsNullOrEmpty(antiCode) ? mainLine.sFlvAntiCode : antiCode;
                        result = mainLine.sFlvUrl + "/" + mainLine.sStreamName + ".flv?" + anti + GetRatio(uri.iBitRate) + "&codec=265";
                    }
                    streamName = mainLine.sStreamName;
                    hevcSupport = mainLine.iIsHEVCSupport;
                    break;
                }
                return result;
            }

            foreach (var uri in CurBeginLiveNotice.vMultiStreamInfo)
            {
				// Takes the first entry whose bit rate is at most defaultBitRate, or simply the
				// first entry when defaultBitRate is 0. Example: a default of 1200 with entries
				// 4000, 2000, 1200 picks 1200. Unlike the H.265 branch, a zero-rate entry can
				// match here, and then no ratio parameter is added.
				if(uri.iBitRate<=defaultBitRate || defaultBitRate==0)
				{
	                if (_enableP2P && mainLine.iIsP2PSupport == 1)
	                {
	                    var anti = string.IsNullOrEmpty(antiCode) ? mainLine.sP2pAntiCode : antiCode;
	                    result = mainLine.sP2pUrl + "/" + mainLine.sStreamName + ".flv?" + anti + GetRatio(uri.iBitRate) + "&codec=264";
	                }
	                else
	                {
	                    var anti = string.IsNullOrEmpty(antiCode) ? mainLine.sFlvAntiCode : antiCode;
	                    result = mainLine.sFlvUrl + "/" + mainLine.sStreamName + ".flv?" + anti + GetRatio(uri.iBitRate) + "&codec=264";
	                }
	                streamName = mainLine.sStreamName;
	                hevcSupport = mainLine.iIsHEVCSupport;
	                break;
				}
				
            }
            // Empty when no entry met the bit-rate condition.
            return result;
        }

        /// <summary>
        /// Returns an empty string for zero or negative rates; otherwise returns "&amp;ratio=" plus
        /// the rate, so 2000 gives "&amp;ratio=2000".
        /// </summary>
        string GetRatio(int bitRate)
        {
            if (bitRate <= 0)
            {
                return "";
            }
            return $"&ratio={bitRate}";
        }

        /// <summary>
        /// Starts at LINE_4. Either context flag equal to 1 switches to CDN, and use_cdn_all is
        /// consulted only if use_cdn_on_enter did not already choose CDN. A viewer found in vSeats
        /// is forced back to LINE_4; for example, use_cdn_all=1 with the user seated gives LINE_4.
        /// A non-numeric flag value makes int.Parse throw to the caller. Without tStat or
        /// mpContext, the method returns LINE_4 without checking seats.
        /// </summary>
        PlayLineType GetLineType(ZENTERIX.LiveMeetingSyncNotice meetNotice)
        {
            var lineType = PlayLineType.LINE_4;
            if (meetNotice.tStat != null && meetNotice.tStat.mpContext != null)
            {
                if (lineType != PlayLineType.LINE_CDN && meetNotice.tStat.mpContext.ContainsKey("use_cdn_on_enter"))
                {
                    lineType = int.Parse(meetNotice.tStat.mpContext["use_cdn_on_enter"]) == 1 ? PlayLineType.LINE_CDN : PlayLineType.LINE_4;
                }

                if (lineType != PlayLineType.LINE_CDN && meetNotice.tStat.mpContext.ContainsKey("use_cdn_all"))
                {
                    lineType = int.Parse(meetNotice.tStat.mpContext["use_cdn_all"]) == 1 ? PlayLineType.LINE_CDN : PlayLineType.LINE_4;
                }

                // Seats are matched against the logged-in id or, when that is zero, the anonymous
                // id; a resulting zero matches no seat.
                var lUid = FXService.Instance.lUid == 0 ? FXService.Instance.lAnonymousUid : FXService.Instance.lUid;
                
                foreach (var item in meetNotice.vSeats)
                {
                    if (lUid != 0 && item.lUid == lUid)
                    {
                        lineType = PlayLineType.LINE_4;
                        break;
                    }
                }
            }
            return lineType;
        }

        /// <summary>
        /// NO_DEFINE is 0, the default value. GetLineType returns only LINE_4 or LINE_CDN.
        /// </summary>
        public enum PlayLineType
        {
            NO_DEFINE = 0,
            NO_PLAY_URL,
            NEED_UPDATE_LIVING, //需要更新获取直播信息
            LINE_4,
            LINE_CDN
        }

        /// <summary>
        /// Requests a CDN token for the main line's stream name and stores the returned FLV token
        /// in sStreamAntiCode, which GetFlvStreamAndParam prefers over the line's own anti code. A
        /// failed or empty reply leaves the previous token in place.
        /// </summary>
        void GetPlayingCdnUri()
        {
            string strStreamName = "";
            string strCdnType = "";
            // Stops here only when the notice or its lists are missing. With no eligible main
            // line, the stream name stays empty and the request is still sent.
            if (!GetCDNTypeAndStreamLive(CurBeginLiveNotice, out strStreamName, out strCdnType))
            {
                LogHelper.LogError("getPlayingCdnUri 获取线路信息返回FALSE");
                return;
            }

            ZENTERIX.GetCdnTokenExReq cdn = new ZENTERIX.GetCdnTokenExReq()
            {
                sStreamName = strStreamName
            };
            cdn.tId = FXService.Instance.UserId();

            var req = new TafReq();
            req.reqPack = cdn.MakeupPacket<ZENTERIX.GetCdnTokenExReq>("liveui", "getCdnTokenInfoEx");
            req.OnCallRsp = obj =>
            {
                if (obj.iSuccess != 0)
                {
                    LogHelper.LogError($"Get cdn uri fail, lPid={m_lPid}, iSuccess={obj.iSuccess}");
                    return;
                }
                var rsp = obj.rspPack.PacketToResp<ZENTERIX.GetCdnTokenExRsp>();
                if (rsp != null)
                {
                    sStreamAntiCode = rsp.sFlvToken;
                    LogHelper.LogInfo($"getPlayingCdnUri,Req[lPid={m_lPid},stream_name={strStreamName},cdn_type={strCdnType}],Rst[anti_code_len={rsp.sFlvToken?.Length ?? 0}]");
                }
                return;
            };
            NetService.Instance.Req(req);
        }

        /// <summary>
        /// Applies the same main-line selection as ReqVoiceMuteInfo and outputs the chosen line's
        /// CDN type and stream name. It returns false only when the notice or one of its lists is
        /// null, and returns true with empty outputs when no line qualifies.
        /// </summary>
        bool GetCDNTypeAndStreamLive(ZENTERIX.BeginLiveNotice tNotice, out string sStreamName, out string sCdnType)
        {
            sStreamName = "";
            sCdnType = "";
            if (tNotice?.vMultiStreamInfo == null || tNotice.vStreamInfo == null || tNotice.vCdnList == null
                || tNotice.vMultiStreamInfo == null)
            {
                return false;
            }

            ZENTERIX.StreamInfo mainLine = null;
            foreach (ZENTERIX.StreamInfo si in tNotice.vStreamInfo)
            {
                if (si.sCdnType == "OLD_YY")
                {
                    continue;
                }
                if (si.iPCPriorityRate < 0 || si.iLineIndex == 4)
                {
                    continue;
                }

                if (mainLine == null || mainLine.iPCPriorityRate < si.iPCPriorityRate)
                {
                    mainLine = si;
                }
            }
            if (mainLine != null)
            {
                sCdnType = mainLine.sCdnType;
                sStreamName = mainLine.sStreamName;
            }

            return true;
        }
       

        public enum RoomType
        {
            TYPE_JYRoom = 0,
            TYPE_ODRoom,
            TYPE_AURoom,
            TYPE_JKRoom,
            TYPE_RARoom,
        };

        public enum SeatMode
        {
            Mode_NoSeat     = 0,    // 非排麦模式
            Mode_Seating    = 1,    // 排麦中
            Mode_InSeat     = 2,    // 在麦上
        }
    }
}
