using System;
using System.Linq;
using Wup;
using ZENTERIX;
using Wup.Jce;
using System.Timers;
using System.Windows;
using MsgBus = Zenterix.ChatComponent;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CMD.CmdJiaoYou;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdAudio;
using Zenterix.MessageBus.CmdPresenter;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWatchView;
using Zenterix.JiaoYouRoom.VideoStream;
using Zenterix.Jiaoyou.MediaModule.Interface;
using Zenterix.JiaoYouRoom.Model;
using GalaSoft.MvvmLight.Messaging;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Forms.Integration;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight.Command;
using System.Windows.Threading;
using Zenterix.Converter.Utility;
using static Zenterix.JiaoYouRoom.VideoStream.PlayVideoFun;
using static Zenterix.MessageBus.CommImpl;

using Zenterix.Converter;

namespace Zenterix.JiaoYouRoom.ViewModel
{
    public partial class WatchVM : ViewModelBase
    {
        private void _updateAudienceStream(LiveMeetingSyncNotice syncNotice, List<MeetingSeatInfo> vMeetingSeatInfos)
        {
            try
            {
                bool bLinechanged = false;
                bool bNeedVideo = _checkNeedVideo(syncNotice);
                // Video is needed but there is no window to draw into yet. State is left untouched
                // so the next sync notice retries the switch once the handle exists.
                if (bNeedVideo && AudienceWndHandle == IntPtr.Zero)
                {
                    return;
                }

                if (bNeedVideo != this.bHasVideo)
                {
                    if (bNeedVideo)
                    {
                        // The window is bound to the meeting module before bHasVideo is set, so
                        // the flag is never true without a target window.
                        MediaInterface.updateWnd((int)AudienceWndHandle, ModuleType.AUDIOLIVE_MEETING);
                        // Reset here so the empty presenter URL is logged at most once per switch
                        // into video mode.
                        bPrintMsg = false;
                        lock(lockObj)
                        {
                            this.bHasVideo = bNeedVideo;
                        }
                        // 需要视频，但主播的流地址为空
                        if(sPresenterStreamUrl.Length == 0 && !bPrintMsg)
                        {
                            bPrintMsg = true;
                            TafLog log2 = new TafLog(string.Format("有视频配置，但是主播的流地址为空,lUid={0}", syncNotice.tStat.lPresenterUid), true);
                            Impl.PostMessage(log2);
                        }
                    }
                    else
                    {
                        lock (lockObj)
                        {
                            this.bHasVideo = false;
                        }
                    }
                }

                PLAY_LINE_TYPE playType = PlayVideoFun.checkPlayLineType(syncNotice);

                if (this.bHasVideo)
                {
                    // The liveness check is asynchronous. Its callback clears bHasStartVideo
                    // later, so a dead player process is only restarted on the next sync notice,
                    // not on this pass.
                    if (bHasStartVideo)
                    {
                        IsModuleActiveReq req = new IsModuleActiveReq();
                        req.iType = ModuleType.AUDIOLIVE_MEETING;
                        req.act += (IsModuleActiveRsp obj) =>
                        {
                            if (obj != null)
                            {
                                IsModuleActiveRsp rsp = obj;
                                if (!rsp.isActive)
                                {
                                    if (rsp.iType == ModuleType.AUDIOLIVE_MEETING)
                                    {
                                        TafLog log1 = new TafLog("播放进程退出去了，重置状态}", false);
                                        Impl.PostMessage(log1);
                                        bHasStartVideo = false;
                                    }
                                }
                            }
                        };
                        Impl.Request(req);
                    }
                        
                    // Restart when no video is running or the play line type changed. Seat
                    // speaking flags are cleared on the UI thread, because they describe the old
                    // stream.
                    if (!bHasStartVideo || iVideoPlayLineType != playType)
                    {
                        bLinechanged = true;
                        
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            foreach (MeetingSeatInfo meetInfo in vMeetingSeatInfos)
                            {
                                meetInfo.bIsSpeaking = false;
                            }
                        });
                    }


                    // Video is restarted when the line changed, on the very first pass
                    // (_lastUpdateVideoTime is 0) or once the refresh interval has passed. Ticks
                    // are 100 ns, so an _iToUpdateAudioVideoTime of 30 means 300,000,000 ticks
                    // must have elapsed since the last start.
                    if (bLinechanged == true
                        || _lastUpdateVideoTime == 0
                        || (DateTime.Now.Ticks - _lastUpdateVideoTime) > TimeSpan.FromSeconds(_iToUpdateAudioVideoTime).Ticks)
                    {
                        this.iVideoPlayLineType = _startAudienceVideo();
                        _lastUpdateVideoTime = DateTime.Now.Ticks;
                    }
                }
                else
                {
                    // LINE_4 marks audio-only playback. The temporary stream list and speaking
                    // flags are cleared only when coming from a video line, not on every audio
                    // pass.
                    if (iVideoPlayLineType != PLAY_LINE_TYPE.LINE_4)
                    {
                        vTempStreams.vStreamsInfo.Clear();

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            foreach (MeetingSeatInfo meetInfo in vMeetingSeatInfos)
                            {
                                meetInfo.bIsSpeaking = false;
                            }
                        });
                    }

                    this.iVideoPlayLineType = PLAY_LINE_TYPE.LINE_4;
                    if (bHasStartVideo)
                    {
                        this.StopVideo();
                    }

                }

                // Per-seat audio streams are driven only in audio mode. In video mode
                // stopAllStream is called for the meeting module on every such sync.
                if (this.iVideoPlayLineType == PLAY_LINE_TYPE.LINE_4 || !bHasVideo)
                {
                    List<MeetingSeatInfo> vSeatUser = getSeatUserInfo();
                    this.UpdateAudioStream(vSeatUser);
                }
                else
                {
                    MediaInterface.stopAllStream(ModuleType.AUDIOLIVE_MEETING);
                }
            }
            catch (Exception ex)
            {
                TafLog log = new TafLog(string.Format(" 异常：{0}", ex.Message), true);
                Impl.PostMessage(log);

                Console.WriteLine(ex.Message);
            }
        }

        private void SetAcOrderCtrlVisbible(bool bShow)
        {
            // The activity button message is posted only when visibility actually changes, so
            // repeated calls with the same value send nothing.
            if (bShow != bAcOrderCtrlShow)
            {
                bAcOrderCtrlShow = bShow;
                ShowActivityButtons msgBtn = new ShowActivityButtons();
                msgBtn.activityButtonType = ActivityButtonType.SONGRELATE;
                msgBtn.activityData.bShow = bAcOrderCtrlShow;
                Impl.PostMessage(msgBtn);
            }
        }
        private void _reqIsSupportTestVoice(long lPid)
        {
            HasMasterSeatInRoomReq req = new HasMasterSeatInRoomReq();
            req.tId = MsgBus.CenterInfo.Instance().UserId(false);
            req.lPresenterUid = lPid;

            TafReq rsp = new TafReq();
            rsp.eReqMode = TafReq.ReqModeTag.ASYNCTYPE;
            rsp.Pack = WupHelper.MakeupPacket<HasMasterSeatInRoomReq>(req, "accompanyui", "hasMasterSeatInRoom");
            // lPid travels with the request as TempObj. The callback itself uses the captured
            // lPid.
            rsp.TempObj = lPid;
            rsp.act3 = (UniPacket obj2, object param, int code) =>
            {
                HasMasterSeatInRoomRsp respItem = WupHelper.PacketToResp<HasMasterSeatInRoomRsp>(obj2);

                if (respItem == null)
                {
                    TafLog log = new TafLog(string.Format("获取是否支持试音失败，lPid={0}, iCode={1}", lPid, code), false);
                    Impl.PostMessage(log);
                    return;
                }
                TafLog log1 = new TafLog(string.Format("是否支持试音, lPid={0}, lUid={1}, iHasMasterSeat={2}", lPid, req.tId.lUid, respItem.iHasMasterSeat), false);
                Impl.PostMessage(log1);

                // Only an iHasMasterSeat of exactly 1 enables test voice. A failed or empty
                // response returns early and leaves the previous value in place.
                bIsSupportTestVoice = respItem.iHasMasterSeat == 1 ? true : false;
            };
            NetImpl.Impl.NetRequest(rsp);
        }
        #region 视频专用

        /// <summary>
        /// 下载座位框图片
        /// </summary>
        private void DownLoadSeatFrameImage(MeetingSeatInfo seatItem)
        {
            try
            {
                // An empty URL means no frame, so any previous frame image is removed from the
                // seat.
                if (string.IsNullOrEmpty(seatItem.sSeatFrameUrl))
                {
                    seatItem.imgSeatFrame = null;
                    return;
                }

                // Only the lookup is locked and the download is started outside the lock. Two
                // seats asking for the same uncached URL each start a download, and the completion
                // callback adds the URL only once.
                lock (_dictSeatFrameCache)
                {
                    if (_dictSeatFrameCache.ContainsKey(seatItem.sSeatFrameUrl))
                    {
                        seatItem.imgSeatFrame = _dictSeatFrameCache[seatItem.sSeatFrameUrl];
                        return;
                    }
                }
                ImageLoader.GenerateImage(seatItem.sSeatFrameUrl, 0, 0, seatItem, OnImageDownloadFinsih);
                string msg = string.Format("download seat frame, uid:{0}, nick:{1} ,\r\n  url:{2}",
                    seatItem.lUid, seatItem.sName, seatItem.sSeatFrameUrl);
                TafLog log = new TafLog(msg, false);
                Impl.PostMessage(log);
            }
            catch
            { }
        }

        private void OnImageDownloadFinsih(string imgUri, BitmapImage img, object objCallback)
        {
            try
            {
                if (objCallback == null)
                {
                    return;
                }
                MeetingSeatInfo seatItem = objCallback as MeetingSeatInfo;
                if (seatItem == null)
                {
                    return;
                }
                // The seat may have been given a different frame URL while the download ran. The
                // image is applied only if it still matches, but it is cached either way.
                if (seatItem.sSeatFrameUrl == imgUri)
                {
                    seatItem.imgSeatFrame = img;
                }

                lock (_dictSeatFrameCache)
                {
                    if (!_dictSeatFrameCache.ContainsKey(imgUri))
                    {
                        // When the cache already holds more than 20 entries it is emptied
                        // completely before adding. It therefore holds at most 21 images: at 20
                        // the add makes 21, and at 21 it drops to 1.
                        if (_dictSeatFrameCache.Count > 20)
                        {
                            _dictSeatFrameCache.Clear();
                        }
                        _dictSeatFrameCache.Add(imgUri, img);
                    }
                }
            }
            catch
            { }
        }

        #endregion

        public MeetingSeatApplyListWindow applyListWindow
        {
            get { return _applyListWindow; }
            set { _applyListWindow = value; }
        }

        public bool bPresenterOpenMike
        {
            get { return _bPresenterOpenMike; }
            set { Set("bPresenterOpenMike", ref _bPresenterOpenMike, value); }
        }

        public ObservableCollection<MeetingSeatInfo> vMeetSeats
        {
            get { return _vMeetSeats; }
            set { Set("vMeetSeats", ref _vMeetSeats, value); }
        }

        public MeetingSeatInfo ReceptionSeat
        {
            get { return _receptionSeat; }
            set
            {
                // Both the new value and the current _receptionSeat must be non-null, or this
                // throws. The guard state is always reset. It is requested again only when the
                // occupant's uid changes and the new seat has a user, and that request is issued
                // before the field is updated.
                if (value.lUid != _receptionSeat.lUid)
                {
                    iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;
                    if (value.bHasUser)
                    {
                        getGuardStateInRadioRoom(null);
                    }
                }
                else
                {
                    iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;
                }
                Set("ReceptionSeat", ref _receptionSeat, value);
            }
        }

        public MeetingSeatInfo BossSeat
        {
            get { return _bossSeat; }
            set { Set("BossSeat", ref _bossSeat, value); }
        }

        public MeetingSeatInfo GuardSeat
        {
            get { return _guardSeat; }
            set { Set("GuardSeat", ref _guardSeat, value); }
        }

        public MeetingSeatInfo HighGuardSeat
        {
            get { return _highGuardSeat; }
            set { Set("HighGuardSeat", ref _highGuardSeat, value); }
        }

        public JIAOYOU_ROOM_TYPE iJiaoyouRoomType
        {
            get { return _iJiaoyouRoomType; }
            set
            {
                // Values above 4 are not known room types and fall back to Jiaoyou_Room.
                if ((int)value > 4)
                {
                    value = JIAOYOU_ROOM_TYPE.Jiaoyou_Room;
                }
                if (value == JIAOYOU_ROOM_TYPE.Jukebox_Room || value == JIAOYOU_ROOM_TYPE.Radio_Room)
                {
                    // Privileges are fetched only when entering Jukebox or Radio from a different
                    // type, so repeated sets of the same type do not re-request. An anchor never
                    // queries them and gets both zeroed.
                    if ((value == JIAOYOU_ROOM_TYPE.Jukebox_Room && iJiaoyouRoomType != JIAOYOU_ROOM_TYPE.Jukebox_Room)
                        || (value == JIAOYOU_ROOM_TYPE.Radio_Room && iJiaoyouRoomType != JIAOYOU_ROOM_TYPE.Radio_Room))
                    {
                        if (!anchorVM.bIsAnchor)
                        {
                            getJukeBoxApplySeatPrivilege();
                            if (value == JIAOYOU_ROOM_TYPE.Radio_Room)
                            {
                                getGuardStateInRadioRoom(null);
                            }
                        }
                        else
                        {
                            iJukeBoxApplySeatPrivilege = 0;
                            iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;
                        }
                    }
                }
                else
                {
                    // Every other room type drops both jukebox and radio privileges.
                    if (iJukeBoxApplySeatPrivilege != 0)
                    {
                        iJukeBoxApplySeatPrivilege = 0;
                    }
                    if (iGuardStateInRadio != 0)
                    {
                        iGuardStateInRadio = EGuardStateType.E_NO_PRIVILEGE;
                    }
                }
                // This must run before Set, because it compares against the old type so the
                // message is posted only on entering Play_Together_Order.
                if (iJiaoyouRoomType != value && value == JIAOYOU_ROOM_TYPE.Play_Together_Order)
                {
                    JiaoyouRoomType roomTypeMsg = new JiaoyouRoomType() { iRoomType = JiaoyouRoomType.RoomType.PlayTogetherOrder };
                    Impl.PostMessage(roomTypeMsg);
                }
                Set("iJiaoyouRoomType", ref _iJiaoyouRoomType, value);
                // anchorVM is kept on the same room type after the normalised value is stored.
                anchorVM.iJiaoyouRoomType = value;
                RaisePropertyChanged("bUserMaixuBtnVisible");
                RaisePropertyChanged("bPlayTogetherTabIsVisible");
                RaisePropertyChanged("sNomalNaixuContent");
            }
        }

        public bool bIsSupportTestVoice
        {
            get { return _bIsSupportTestVoice; }
            set { Set("bIsSupportTestVoice", ref _bIsSupportTestVoice, value); }
        }

        public bool bUserMaixuBtnVisible
        {
            get
            {
                if (anchorVM.bIsAnchor)
                {
                    _bUserMaixuBtnVisible = false;
                }
                else if (iJiaoyouRoomType != JIAOYOU_ROOM_TYPE.Play_Together_Order && iJiaoyouRoomType != JIAOYOU_ROOM_TYPE.Jukebox_Room)
                {
                    _bUserMaixuBtnVisible = true;
                }
                else
                {
                    // In order and jukebox rooms the visibility stays frozen while seated; the
                    // last computed value is returned. The getter also caches its result in
                    // _bUserMaixuBtnVisible.
                    if (eSeatState == MeetingSeatState.kInSeat)
                    {
                        return _bUserMaixuBtnVisible;
                    }
                    _bUserMaixuBtnVisible = anchorVM.bIsAudience && eSeatState != MeetingSeatState.kApplying;
                }
                return _bUserMaixuBtnVisible;
            }
        }

        public string sUserMaixuButtonText
        {
            get { return _sUserMaixuButtonText; }
            set { Set("sUserMaixuButtonText", ref _sUserMaixuButtonText, value); }
        }

        public string sMasterMaixuButtonText
        {
            get { return _sMasterMaixuButtonText; }
            set { Set("sMasterMaixuButtonText", ref _sMasterMaixuButtonText, value); }
        }

        public MFSeatType iMySeatType
        {
            get { return _iMySeatType; }
            set
            {
                // Seat-type side effects run only on an actual change. bHasApplyListMgr below is
                // recomputed on every set.
                if (value != _iMySeatType)
                {
                    if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order)
                    {
                        SetAcReceptionCtrlVisbible(value == MFSeatType.MFSeat_RECEPTION);
                        iOrderTickTime = 0;
                        if (value != MFSeatType.MFSeat_RECEPTION)
                        {
                            _resetMyReceptionData();
                        }
                    }
                    else if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Radio_Room)
                    {
                        if (value == MFSeatType.MFSeat_RECEPTION)
                        {
                            iCurrentSelectBtn = MFApplySeatType.MFApplySeat_GUARD;
                        }
                        else if (value == MFSeatType.MFSeat_GUARD)
                        {
                            iCurrentSelectBtn = MFApplySeatType.MFApplySeat_GUARD;
                        }
                        else if (value == MFSeatType.MFSeat_HIGHGUARD)
                        {
                            iCurrentSelectBtn = MFApplySeatType.MFApplySeat_HIGHGUARD;
                        }
                    }
                    if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Jukebox_Room && value != MFSeatType.MFSeat_BOSS && value != MFSeatType.MFSeat_None)
                    {
                        bShowApplyList = true;
                    }
                    else
                    {
                        bShowApplyList = false;
                    }
                }
                Set("iMySeatType", ref _iMySeatType, value);
                // The same apply-list manager rule as in bHasMgrAction: manager rights, or the
                // reception seat in a Play_Together_Order room. Both setters must keep it
                // identical.
                if (bHasMgrAction || (value == MFSeatType.MFSeat_RECEPTION && iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order))
                {
                    bHasApplyListMgr = true;
                }
                else
                {
                    bHasApplyListMgr = false;
                }
                // The apply list window is hidden only when the user holds no seat, is in no queue
                // and cannot manage the list.
                if (value == MFSeatType.MFSeat_None && iAtApplyListType == MFApplySeatType.MFApplySeat_None && !bHasApplyListMgr)
                {
                    applyListWindow?.Hide();
                }
            }
        }

        public int iApplyListCount
        {
            get
            {
                // In radio rooms the total is shown only to managers and the reception seat.
                // Everyone else sees 0.
                if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Radio_Room)
                {
                    if (bHasMgrAction || bHasApplyListMgr || iMySeatType == MFSeatType.MFSeat_RECEPTION)
                    {
                        return vApplyNormalList.Count + vApplyBossList.Count + vApplyGuradList.Count + vApplyHighGuradList.Count;
                    }
                    return 0;
                }
                return vApplyNormalList.Count + vApplyBossList.Count + vApplyGuradList.Count + vApplyHighGuradList.Count;
            }
            set { Set("iApplyListCount", ref _iApplyListCount, value); }
        }

        public string sApplyHighGuradListText
        {
            get { return string.Format("高级守护({0})", vApplyHighGuradList.Count); }
        }

        public string sApplyGuradListText
        {
            get { return string.Format("守护({0})", vApplyGuradList.Count); }
        }

        public string sApplyNomalNaixuContent
        {
            get
            {
                // 0 is compared as a room type. Room types not listed here yield an empty string.
                if (iJiaoyouRoomType == 0 || iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Auction)
                {
                    return string.Format("麦序({0})", vApplyNormalList.Count);
                }
                if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order)
                {
                    return string.Format("大神({0})", vApplyNormalList.Count);
                }
                if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Radio_Room)
                {
                    return string.Format("主持({0})", vApplyNormalList.Count);
                }
                if (iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Jukebox_Room)
                {
                    return string.Format("歌手({0})", vApplyNormalList.Count);
                }
                return "";
            }
        }

        public string sApplyBossNaixuContent
        {
            get { return string.Format("老板({0})", vApplyBossList.Count); }
        }

        public ObservableCollection<MeetingSeatApplyInfo> vApplyNormalList
        {
            get { return _vApplyNormalList; }
            set
            {
                Set("vApplyNormalList", ref _vApplyNormalList, value);
                RaisePropertyChanged("sApplyNomalNaixuContent");
                RaisePropertyChanged("vApplyList");
                RaisePropertyChanged("iApplyListCount");
            }
        }

        public ObservableCollection<MeetingSeatApplyInfo> vApplyBossList
        {
            get { return _vApplyBossList; }
            set
            {
                Set("vApplyBossList", ref _vApplyBossList, value);
                RaisePropertyChanged("sApplyBossNaixuContent");
                RaisePropertyChanged("vApplyList");
                RaisePropertyChanged("iApplyListCount");
            }
        }

        public ObservableCollection<MeetingSeatApplyInfo> vApplyGuradList
        {
            get { return _vApplyGuradList; }
            set
            {
                Set("vApplyGuradList", ref _vApplyGuradList, value);
                RaisePropertyChanged("sApplyGuradListText");
                RaisePropertyChanged("vApplyList");
                RaisePropertyChanged("iApplyListCount");
            }
        }

        public ObservableCollection<MeetingSeatApplyInfo> vApplyHighGuradList
        {
            get { return _vApplyHighGuradList; }
            set
            {
                Set("vApplyHighGuradList", ref _vApplyHighGuradList, value);
                RaisePropertyChanged("sApplyHighGuradListText");
                RaisePropertyChanged("vApplyList");
                RaisePropertyChanged("iApplyListCount");
            }
        }

        public string sEmptyApplyListContext
        {
            get
            {
                string sContext = "暂无人申请上麦哦~";
                switch (iJiaoyouRoomType)
                {
                    case JIAOYOU_ROOM_TYPE.Play_Together_Order:
                        // 0 is compared directly against the selected tab value.
                        if (iCurrentSelectBtn == 0)
                        {
                            sContext = "目前没有申请上麦的大神~";
                        }
                        break;
                    default:
                        break;
                }
                return sContext;
            }
        }

        public ObservableCollection<MeetingSeatApplyInfo> vApplyList
        {
            // The getter always re-derives the list from room type and selected tab, so a value
            // stored by the setter lasts only until the next read.
            get
            {
                switch (iJiaoyouRoomType)
                {
                    case JIAOYOU_ROOM_TYPE.Jiaoyou_Room:
                    case JIAOYOU_ROOM_TYPE.Play_Together_Auction:
                        _vApplyList = _vApplyNormalList;
                        break;
                    case JIAOYOU_ROOM_TYPE.Play_Together_Order:
                    case JIAOYOU_ROOM_TYPE.Jukebox_Room:
                        // A selected tab that has no list in this room type keeps whatever
                        // _vApplyList held before.
                        switch (iCurrentSelectBtn)
                        {
                            case MFApplySeatType.MFApplySeat_NORNAL:
                                _vApplyList = _vApplyNormalList;
                                break;
                            case MFApplySeatType.MFApplySeat_BOSS:
                                _vApplyList = _vApplyBossList;
                                break;
                        }
                        break;
                    case JIAOYOU_ROOM_TYPE.Radio_Room:
                        switch (iCurrentSelectBtn)
                        {
                            case MFApplySeatType.MFApplySeat_NORNAL:
                                _vApplyList = _vApplyNormalList;
                                break;
                            case MFApplySeatType.MFApplySeat_GUARD:
                                _vApplyList = _vApplyGuradList;
                                break;
                            case MFApplySeatType.MFApplySeat_HIGHGUARD:
                                _vApplyList = _vApplyHighGuradList;
                                break;
                        }
                        break;
                }
                return _vApplyList;
            }
            set
            {
                Set("vApplyList", ref _vApplyList, value);
                RaisePropertyChanged("sEmptyApplyListContext");
            }
        }

        public bool iEnableModeChangeBtn
        {
            get { return _iEnableModeChangeBtn; }
            set { Set("iEnableModeChangeBtn", ref _iEnableModeChangeBtn, value); }
        }

        public string sApplyBtnContent
        {
            get { return _sApplyBtnContent; }
            set { Set("sApplyBtnContent", ref _sApplyBtnContent, value); }
        }

        public bool bHasMgrAction
        {
            get { return _bHasMgrAction; }
            set
            {
                // The QQ VIP list is reset only when manager rights are lost while the user is not
                // seated.
                if (value != _bHasMgrAction && !value && eSeatState != MeetingSeatState.kInSeat)
                {
                    resetQQVipListVm();
                }
                Set("bHasMgrAction", ref _bHasMgrAction, value);
                if (value || (iMySeatType == MFSeatType.MFSeat_RECEPTION && iJiaoyouRoomType == JIAOYOU_ROOM_TYPE.Play_Together_Order))
                {
                    bHasApplyListMgr = true;
                    return;
                }
                bHasApplyListMgr = false;
            }
        }

        public bool bPresentHasAccompanyPrivilege
        {
            get { return _bPresentHasAccompanyPrivilege; }
            set { Set("bPresentHasAccompanyPrivilege", ref _bPresentHasAccompanyPrivilege, value); }
        }

        public EGuardStateType iGuardStateInRadio
        {
            get { return _iGuardStateInRadio; }
            set { Set("iGuardStateInRadio", ref _iGuardStateInRadio, value); }
        }

        public int iJukeBoxApplySeatPrivilege
        {
            get { return _iJukeBoxApplySeatPrivilege; }
            set { Set("iJukeBoxApplySeatPrivilege", ref _iJukeBoxApplySeatPrivilege, value); }
        }

        public string sAtApplyListPos
        {
            get { return string.Format("排队中({0})", iAtApplyListPos); }
        }

        public int iAtApplyListPos
        {
            get { return _iAtApplyListPos; }
            set
            {
                Set("iAtApplyListPos", ref _iAtApplyListPos, value);
                RaisePropertyChanged("sAtApplyListPos");
            }
        }

        public MFApplySeatType iCurrentSelectBtn
        {
            get { return _iCurrentSelectBtn; }
            set
            {
                // The visible list, empty-list text and queue text all depend on the selected tab.
                Set("iCurrentSelectBtn", ref _iCurrentSelectBtn, value);
                RaisePropertyChanged("vApplyList");
                RaisePropertyChanged("sEmptyApplyListContext");
                RaisePropertyChanged("sAtApplyListPos");
            }
        }

        public MFApplySeatType iAtApplyListType
        {
            get { return _iAtApplyListType; }
            set
            {
                // The window is hidden only when the queue type changes and the user cannot manage
                // the list. Hiding goes through the UI dispatcher.
                if (value != _iAtApplyListType && !bHasApplyListMgr)
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        applyListWindow?.Hide();
                    });
                }
                Set("iAtApplyListType", ref _iAtApplyListType, value);
            }
        }

        public TeamMode iTeamMode
        {
            get { return _iTeamMode; }
            set { Set("iTeamMode", ref _iTeamMode, value); }
        }

        public bool bIsStrideAcrossRoomPkIng
        {
            get { return _bIsStrideAcrossRoomPkIng; }
            set { Set("bIsStrideAcrossRoomPkIng", ref _bIsStrideAcrossRoomPkIng, value); }
        }

        public PKUserInfo pkLeftUser
        {
            get { return _pkLeftUser; }
            set { Set("pkLeftUser", ref _pkLeftUser, value); }
        }

        public PKUserInfo pkRightUser
        {
            get { return _pkRightUser; }
            set { Set("pkRightUser", ref _pkRightUser, value); }
        }

        private void resetStrideAcrossRoomPkVm()
        {
            // Users are replaced with fresh empty PKUserInfo instances rather than null.
            iTeamMode = TeamMode.None;
            bIsStrideAcrossRoomPkIng = false;
            pkRightUser = new PKUserInfo();
            pkLeftUser = new PKUserInfo();
        }

        private void initStrideAcrossRoomPkAction()
        {
            // An anonymous handler is attached, so it cannot be detached. Each call adds one more
            // handler to EventArgsPush.
            JiaoYouImpl.instance().EventArgsPush += (object sender, PushArgs args) =>
            {
                try
                {
                    // Pushes are processed only with a positive lPid and an _iLiveSourceType of
                    // 10.
                    if (lPid <= 0 || _iLiveSourceType != 10)
                    {
                        return;
                    }
                    JceInputStream stream = new JceInputStream(args.vData.ToArray());
                    // Only uri 1090009 is decoded, as a MultiPKPanelInfo. Other uris are ignored,
                    // and decoding errors are swallowed.
                    if (args.lUri == 1090009)
                    {
                        MultiPKPanelInfo panelInfo = new MultiPKPanelInfo();
                        panelInfo.ReadFrom(stream);
                        doMultiPKPanelInfo(panelInfo);
                    }
                }
                catch
                { }
            };
        }
    }
}
