/*
 * Keeps the ids of the room being watched and drives entering and leaving rooms. A lazily created
 * singleton registers local message handlers in InitLocalComm. A room update first leaves the
 * previous room's network groups, then applies the new room through OnCallLivingInfo, then joins
 * again. A room exit undoes the same registrations and clears the ids. Server pushes from
 * GetRegisterList switch rooms when a live ends, or when a new live of the watched presenter
 * begins, the latter after a random delay. Offline rooms request replay history, and its callback
 * shows either the replay or recommendations.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Zenterix.LiveInfoContainer;
using Zenterix.MessageBus;
using MsgBus;
using LocalComm = MsgBus.LocalComm;
using LocalCenter = MsgBus.LocalCenter;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenterix.MessageBus.CmdLog;
using System.Threading;
using Zenterix.MessageBus.CmdNet;
using Wup;
using System.Windows.Controls;
using Zenterix.MessageBus.CmdSetting;
using Zenterix.WatchFrame.PropertyView;
using Zenterix.WatchFrame.InteractiveView;
using Zenterix.WatchFrame.TreasureBox;
using Zenterix.WatchFrame.TreasureMap;
using Zenterix.RoomRankView;
using Zenterix.PlayerModel;
using QuaneRex;
using TafReq = Zenterix.MessageBus.CmdNet.TafReq;
using Zenterix.RecommendLives;
using Zenterix.JiaoYouModuleEntry.ViewModel;
using Zenterix.WatchFrame.GiftWorldBanner;
using System.Reflection;

namespace Zenterix.WatchContainer.ViewModel
{
    /// <summary>
    /// ViewModelBase supplies Set and the property change notification used by the bound properties
    /// below.
    /// </summary>
    class WatchVM : ViewModelBase
    {
		private static WatchVM _instance = null;
        private static object LockInstance = new object();
        /// <summary>
        /// Set when OnCallBeginLiveNotice queues a delayed room switch, and cleared only when
        /// OnCallLivingInfo decodes a room. Until the next room update, further begin-live notices
        /// queue no new switch.
        /// </summary>
        private static bool bIsSleeping = false;

        /// <summary>
        /// Password of the room currently joined. The update and exit handlers need the old value
        /// to leave the password-scoped chat and live groups before it is replaced or cleared.
        /// </summary>
        private string sPassword = "";

        /// <summary>
        /// Double-checked locking: the unlocked check skips the lock once the instance exists, and
        /// the check inside the lock stops two threads that both saw null from each creating one.
        /// </summary>
        public static WatchVM Instance()
        {
            if (null == _instance)
            {
                lock (LockInstance)
                {
                    if (null == _instance)
                    {
                        _instance = new WatchVM();
                    }
                }
            }
            return _instance;
        }

        /// <summary>
        /// Private, so the instance can only come from Instance().
        /// </summary>
        private WatchVM()
        {
        }

        /// <summary>
        /// Presenter, channel and sub-channel ids of the current room. OnCallLivingInfo sets them
        /// and room exit resets them to zero. lPid also forms the password group names.
        /// </summary>
        public long lPid
        {
            get;
            set;
        }

        public long lTid
        {
            get;
            set;
        }

		public long lSid
		{
			get;
			set;
		}

        public long lRoomId
        {
            get;
            set;
        }

        private bool _bFullScreen = false;
        public bool bFullScreen
        {
            get { return _bFullScreen; }
            // MvvmLight Set raises a property change only when the value differs, so bound views
            // update once per real change.
            set { Set<bool>("bFullScreen", ref _bFullScreen, value); }
        }

        /// <summary>
        /// Wires up the handlers that carry out all room setup and teardown, so it has to run
        /// before any room is entered.
        /// </summary>
        internal void InitLocalComm()
        {
            try
            {
				// Room update. The order matters: the old subscriptions and password groups are
				// dropped using the still-old lPid and sPassword. OnCallLivingInfo then applies
				// the new room and updates lPid, and only after that are the new subscriptions
				// made and the new password stored.
				LocalCommImpl.Instance().Register(LocalCommDefine.LcUpdateRoom, delegate(LocalCommDefine uri, object pk)
                {
                    try
                    {
                        LocalComm.WatchRoom watch = pk as LocalComm.WatchRoom;
                        // Any other packet type is ignored, and no teardown happens.
                        if (watch == null)
                        {
                            return;
                        }

                        bFullScreen = CenterInfo.Instance().bRoomFullScreen;

                        // These zero-id calls with false mirror the calls with real ids and true
                        // further down.
                        NetImpl.Impl.WsRegLiveAndChat(0, false, null);
                        NetImpl.Impl.WsUserEvent(0, 0, 0, false, "");

                        if (!String.IsNullOrEmpty(sPassword))
                        {
                            // Example: with lPid 123 and password abc, the channels are
                            // schat:123-abc and slive:123-abc.
                            String sChannel = String.Format("schat:{0}-{1}", lPid, sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(sChannel, false);
                            sChannel = String.Format("slive:{0}-{1}", lPid, sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(sChannel, false);
                        }

                        // Marks the player as in a room and leaves any P2P groups of the old
                        // presenter before the new room is applied.
                        VideoImpl.SetInRoom(true);
                        VideoImpl.WsExitAllP2PGroup(lPid);

                        OnCallLivingInfo(watch);

                        WatchFrame.InteractiveView.Impl.ChatStart(false);
                        // Push handlers of the live info, interactive and treasure map modules are
                        // registered after OnCallLivingInfo has handed the new room to those
                        // modules.
                        NetServerFunc.Instance().InitPush();
                        NetServerFunc.Instance().RegisterByUri(LiveInfoImpl.GetRegisterList());
                        NetServerFunc.Instance().RegisterByUri(WatchFrame.InteractiveView.Impl.GetRegisterList());
                        NetServerFunc.Instance().RegisterByUri(WatchFrame.TreasureMap.Impl.GetRegisterList());

                        // Joins the new presenter's groups with VideoImpl.DoOnGroupRegist as the
                        // callback, and reports the room ids held by CenterInfo.
                        NetImpl.Impl.WsRegLiveAndChat(watch.lPid, true, VideoImpl.DoOnGroupRegist);
                        NetImpl.Impl.WsUserEvent(CenterInfo.Instance().lRoomPid, CenterInfo.Instance().lRoomTid, CenterInfo.Instance().lRoomSid, true, "");
                        WatchFrame.InteractiveView.Impl.ChatStart(true);

                        // Stored only now, so the next update or exit leaves the groups joined
                        // here.
                        sPassword = CenterInfo.Instance().sRoomPassword;
                        if (!String.IsNullOrEmpty(sPassword))
                        {
                            String sChannel = String.Format("schat:{0}-{1}", lPid, sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(sChannel, true);
                            sChannel = String.Format("slive:{0}-{1}", lPid, sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(sChannel, true);
                        }
                    }
                    catch
                    {
                    }
                });

                // Room exit runs the same teardown as the update handler, then clears the room
                // state and ends the room modules. The password groups are left before sPassword
                // is cleared.
                LocalCommImpl.Instance().Register(LocalCommDefine.LcExitRoom, 
                    delegate(LocalCommDefine uri, object pk)
                {
                    try
                    {
                        NetImpl.Impl.WsRegLiveAndChat(0, false, null);
                        NetImpl.Impl.WsUserEvent(0, 0, 0, false, "");
                        VideoImpl.WsExitAllP2PGroup(lPid);

                        if (!String.IsNullOrEmpty(sPassword))
                        {
                            String sChannel = String.Format("schat:{0}-{1}", lPid, sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(sChannel, false);
                            sChannel = String.Format("slive:{0}-{1}", lPid, sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(sChannel, false);
                        }
                        // Zeroed ids mark that no room is active until the next room update sets
                        // them again.
                        lPid = 0;
                        lTid = 0;
                        lSid = 0;
                        lRoomId = 0;
                        sPassword = "";

                        VideoImpl.SetInRoom(false);
                        // In minimized video mode the stream keeps playing after the room is left.
                        if (!CenterInfo.Instance().bMinVideoMode)
                        {
                            VideoImpl.StopVideo();
                        }
                        GiftWorldBannerImpl.DoStart(false);
                        WatchFrame.TreasureMap.Impl.DoEnd();
                        LiveInfoImpl.DoEnd();
                        NetServerFunc.Instance().UnRegisterByUri(LiveInfoImpl.GetRegisterList());
                        NetServerFunc.Instance().UnRegisterByUri(WatchFrame.InteractiveView.Impl.GetRegisterList());
                        NetServerFunc.Instance().UnRegisterByUri(WatchFrame.TreasureMap.Impl.GetRegisterList());
                        WatchFrame.InteractiveView.Impl.ChatStart(false);
                        RoomRankImpl.unInit();
                        // Invoked by reflection. If the module manager or the method is missing,
                        // the null-conditional operators skip the call.
                        ModuleManager.instance()?.GetMethodInfo(ModuleManager.ModuleType.JiaoYou, "HideAccompanyOrderCtrlAtNomalRoom")?.Invoke(null, null);
                    }
                    catch
                    {
                    }
                });

                // Keeps CenterInfo and the bound bFullScreen in step. If obj is not a
                // NotifyFullScreen, the null access is caught and neither value changes.
                CenterInfo.Instance().Register(LocalCenterDefine.LocalCenterFullScreen, delegate(object obj)
                {
                    try
                    {
                        LocalCenter.NotifyFullScreen fullScreen = obj as LocalCenter.NotifyFullScreen;

                        CenterInfo.Instance().bRoomFullScreen = fullScreen.bFull;

                        bFullScreen = fullScreen.bFull;
                    }
                    catch
                    {
                    }
                });

                // Copies the shared filter setting into ToolVM whenever a FilterOptionNotice
                // arrives.
                CommImpl.Impl.Register(typeof(FilterOptionNotice), delegate(object obj)
                {
                    try
                    {
                        ToolVM.Instance().bFilterVideoEffect = CenterInfo.Instance().bFilterVideoEffect;
                    }
                    catch (Exception)
                    {
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds this view model's push handlers keyed by command id: 8000 goes to the begin-live
        /// handler and 8001 to the end-live handler. Each call makes a new dictionary.
        /// </summary>
        public static Dictionary<long, Action<long, List<byte>>> GetRegisterList()
        {
            Dictionary<long, Action<long, List<byte>>> dList = new Dictionary<long, Action<long, List<byte>>>();

            try
            {
                dList.Add(8000L, delegate(long uri, List<byte> data)
                {
                    OnCallBeginLiveNotice(uri, data);
                });
                dList.Add(8001L, delegate(long uri, List<byte> data)
                {
                    OnCallEndLiveNotice(uri, data);
                });
            }
            catch (Exception)
            {
            }

            return dList;
        }

        /// <summary>
        /// Decodes an end-live notice and switches to the same presenter with channel ids zero and
        /// no password. An undecodable packet is only logged, as an error, and no switch follows.
        /// </summary>
        private static void OnCallEndLiveNotice(long uri, List<byte> data)
        {
            try
            {
                CommImpl.Impl.PostMessage(new TafLog(String.Format(" uri={0}.",
                    (ZENTERIX.SecPackType)((int)uri)), false));
                ZENTERIX.EndLiveNotice notice = WupHelper.ByteToResp<ZENTERIX.EndLiveNotice>(data.ToArray());
                if (notice == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format(" uri={0}.packet invalid",
                    (ZENTERIX.SecPackType)((int)uri)), true));
                    return;
                }
                CenterInfo.Instance().SwitchRoom(notice.lPresenterUid, 0, 0, "");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Decodes a begin-live notice and always updates the live description. It switches rooms
        /// only when the live id differs from the current room's and no switch is already waiting.
        /// </summary>
        private static void OnCallBeginLiveNotice(long uri, List<byte> data)
        {
            try
            {
                bool bIsChangeLive = false; 
                ZENTERIX.BeginLiveNotice rsp = WupHelper.ByteToResp<ZENTERIX.BeginLiveNotice>(data.ToArray());
                if (rsp == null)
                {
                    CommImpl.Impl.PostMessage(new TafLog(String.Format("receive BeginLiveNotice , rsp is null!"), false));
                    return;
                }
                // Example: a current live id of 100 and a notice live id of 101 mark a changed
                // live.
                bIsChangeLive = (rsp.lLiveId != CenterInfo.Instance().lRoomLiveId);

                CommImpl.Impl.PostMessage(new TafLog(String.Format("receive BeginLiveNotice , is change:{0}, random range:{1}, is sleeping:{2}"
                    , bIsChangeLive, rsp.iRandomRange, bIsSleeping), false));

                LiveInfoImpl.SetLiveDesc(rsp.sLiveDesc);

                if (bIsChangeLive && !bIsSleeping)
                {
                    bIsSleeping = true;
                    // The wait runs on a pool thread, so the push handler returns at once.
                    ThreadPool.QueueUserWorkItem(delegate(object obj)
                    {
                        try
                        {
                            // iRandomRange is in seconds. For example, 3 gives a random wait of up to 3000 ms;
                            // zero or a negative value switches at once.
                            int nRandomSeconds = rsp.iRandomRange*1000;
                            if (nRandomSeconds > 0)
                            {
                                // Next(n + 1) returns 0 through n inclusive, so with a range of 3
                                // the wait is 0 to 3000 ms.
                                Thread.Sleep(new Random().Next(nRandomSeconds + 1));
                            }
                            // After the wait, the switch happens only if the user is still in this
                            // presenter's room. Otherwise the notice is dropped, and bIsSleeping
                            // stays set until the next room update.
                            if (CenterInfo.Instance().lRoomPid == rsp.lPresenterUid)
                            {
                                CenterInfo.Instance().SwitchRoom(rsp.lPresenterUid, rsp.lChannelId, rsp.lSubChannelId, "");
                            }
                        }
                        catch
                        {
                        }
                    }, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies a decoded room: stores its ids, starts or stops video by the living flag, then
        /// starts each room module with those ids. An undecodable payload leaves everything
        /// unchanged, bIsSleeping included.
        /// </summary>
        private void OnCallLivingInfo(LocalComm.WatchRoom watch)
        {
            try
            {
                ZENTERIX.GetLivingInfoRsp rsp = WupHelper.ByteToResp<ZENTERIX.GetLivingInfoRsp>(watch.vData.ToArray());
                if (rsp == null)
                {
                    return;
                }

                // Clearing the pending-switch flag lets later begin-live notices queue a switch
                // again.
                bIsSleeping = false;

                lPid = watch.lPid;
                lTid = watch.lTid;
                lSid = watch.lSid;
                // lRoomId comes from the server notice; the other ids come from the local message.
                lRoomId = rsp.tNotice.iRoomId;

                bool bLiving = watch.bLiving;
                // A living room with a missing or empty stream list shows recommendations instead
                // of video.
                bool bHasStream = (rsp.tNotice.vStreamInfo != null && rsp.tNotice.vStreamInfo.Count > 0);

                CommImpl.Impl.PostMessage(new TafLog(String.Format("OnCallLivingInfo: bHasStream = {0},bLiving={1}", bHasStream, bLiving), false));

                // Only a living room with bReloadVideo set plays the stream. A living room without
                // bReloadVideo keeps the video as it is, and an offline room takes the offline path
                // with a replay request.
                if (bLiving && watch.bReloadVideo)
                {
                    if (bHasStream)
                    {
                        VideoImpl.DoLivingStream(rsp.tNotice, rsp.tStreamSettingNotice);
                        ToolVM.Instance().bHasRecommend = false;
                    }
                    else
                    {
                        VideoImpl.StopVideo();
                        ToolVM.Instance().bHasRecommend = true;
                        RecommendImpl.Dostart(CenterInfo.Instance().lRoomPid, true, false);
                        CommImpl.Impl.PostMessage(new TafLog(String.Format("OnCallLivingInfo: bHasStream = {0},bLiving={1},开播状态,但是没有线路信息=>lPid/sNick={2}/{3},lRoomId={4}", bHasStream, bLiving, lPid, rsp.tNotice.sNick, rsp.tNotice.iRoomId), true));
                    }
                }
                else if (!bLiving)
                {
                    VideoImpl.StopVideo();
                    RoomRankImpl.DoNoLiving();
                    ReqReplayVideoWhenNoLiving(CenterInfo.Instance().lRoomPid, rsp.tNotice);
                }

                // Short pauses of 5 and 50 ms separate the module start calls below.
                Thread.Sleep(5);

                // Module parameters are taken from the server notice rather than from the local
                // message.
                InfoParams Param = new InfoParams
                {
                    lPid = rsp.tNotice.lPresenterUid,
                    lTid = rsp.tNotice.lChannelId,
                    lSid = rsp.tNotice.lSubChannelId,
                    iRoomId = rsp.tNotice.iRoomId,
                    sNick = rsp.tNotice.sNick,
                    sAvatarUri = rsp.tNotice.sAvatarUrl,
                    sLiveDesc = rsp.tNotice.sLiveDesc,
                    sPopularity = rsp.tNotice.lAttendeeCount.ToString(),
                    iGameId = rsp.tNotice.iGameId,
                    sGameName = rsp.tNotice.sGameName,
                    iSourceType = rsp.tNotice.iSourceType
                };

                // Offline rooms get their live info later, in OnGetVideoHisUponBatchFinish, once
                // the replay answer is known.
                if (bLiving)
                {
                    LiveInfoImpl.DoLiveInfo(Param, bLiving);
                }

                RoomRankImpl.DoStart(bLiving);

                Thread.Sleep(5);

                TreasureBoxImpl.DoStarting(lPid, lTid, lSid, bLiving);

                Thread.Sleep(5);

                WatchFrame.TreasureMap.Impl.DoStarting(lPid, lTid, lSid, bLiving);

                Thread.Sleep(5);

                VideoImpl.DoBarrageCtrl();

                Thread.Sleep(5);

                WatchFrame.InteractiveView.Impl.EmojiStart(Param.lPid, Param.iGameId);

				Thread.Sleep(50);

                PropImpl.DoStart(lPid, lTid, lSid, lRoomId, rsp.tNotice.iGameId, rsp.tNotice.iSourceType);

                GiftWorldBannerImpl.DoStart(true);

                Thread.Sleep(50);

                // Passes the presenter id and game id to the optional module's method by
                // reflection. A missing module or method skips the call.
                ModuleManager.instance()?.GetMethodInfo(ModuleManager.ModuleType.JiaoYou, "ShowAccompanyOrderCtrlAtNomalRoom")?.Invoke(null, new object[] { lPid, Param.iGameId });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks the server for one presenter's video history, packed for liveui and
        /// getVideoHisUponBatch. The notice travels in TempObj, so the callback can build the live
        /// info on its own.
        /// </summary>
        private void ReqReplayVideoWhenNoLiving(long lPid, ZENTERIX.BeginLiveNotice tNotice)
        {
            try
            {
                ZENTERIX.GetVideoHisUponBatchReq req = new ZENTERIX.GetVideoHisUponBatchReq();
                req.vUids = new List<long>();
                req.vUids.Add(lPid);

                TafReq updReq = new TafReq();
                updReq.Pack = WupHelper.MakeupPacket<ZENTERIX.GetVideoHisUponBatchReq>(req, "liveui", "getVideoHisUponBatch");
                updReq.act3 = OnGetVideoHisUponBatchFinish;
                updReq.TempObj = tNotice;
                NetImpl.Impl.NetRequest(updReq);


                // Logs the parameter lPid, which hides the property of the same name.
                CommImpl.Impl.PostMessage(new TafLog(String.Format("req send pid:{0}.", lPid), false));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the replay history reply. A null packet is treated as no replay. Every path
        /// shows the live info as offline.
        /// </summary>
        private void OnGetVideoHisUponBatchFinish(UniPacket packet, object obj, int iCode)
        {
            try
            {
                ZENTERIX.BeginLiveNotice notice = obj as ZENTERIX.BeginLiveNotice; 
                InfoParams Param = new InfoParams
                {
                    lPid = notice.lPresenterUid,
                    lTid = notice.lChannelId,
                    lSid = notice.lSubChannelId,
                    iRoomId = notice.iRoomId,
                    sNick = notice.sNick,
                    sAvatarUri = notice.sAvatarUrl,
                    sLiveDesc = notice.sLiveDesc,
                    sPopularity = notice.lAttendeeCount.ToString(),
                    iGameId = notice.iGameId,
                    sGameName = notice.sGameName,
                    iSourceType = notice.iSourceType
                };

                if (packet == null)
                {
                    ToolVM.Instance().bHasRecommend = true;
                    RecommendImpl.Dostart(CenterInfo.Instance().lRoomPid, false, false);
                    LiveInfoImpl.DoLiveInfo(Param, false);
                    return;
                }

                ZENTERIX.GetVideoHisUponBatchRsp rsp = WupHelper.PacketToResp<ZENTERIX.GetVideoHisUponBatchRsp>(packet);
                bool bHasReplay = true;
                // A replay exists only if the first user's history list has at least one entry. An
                // empty outer list and an empty first list both count as none.
                if (rsp == null || rsp.vUserHistoryList == null ||
                    rsp.vUserHistoryList.Count <= 0 || rsp.vUserHistoryList[0] == null ||
                    rsp.vUserHistoryList[0].Count <= 0)
                {
                    bHasReplay = false;
                }

                // Recommendations are shown exactly when there is no replay.
                ToolVM.Instance().bHasRecommend = !bHasReplay;
                RecommendImpl.Dostart(CenterInfo.Instance().lRoomPid, false, bHasReplay);
                LiveInfoImpl.DoLiveInfo(Param, false);

                if (bHasReplay)
                {
                    // Only the first history entry is played, starting from its sync time.
                    ZENTERIX.GameLiveHlsInfo hlsInfo = rsp.vUserHistoryList[0][0];
                    VideoImpl.PlayLiveRoomReplayVideo(new StreamInfo { lUid = CenterInfo.Instance().UserId(false).lUid, 
                        sVodUri = hlsInfo.sHlsUrl, vodStartTime = hlsInfo.iVideoSyncTime });
                }
                CommImpl.Impl.PostMessage(new TafLog(String.Format("recv rsp has replay:{0}.", bHasReplay), false));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        private RelayCommand<object> _expandAndShrinkCmd;
        public RelayCommand<object> ExpandAndShrinkCmd
        {
            get
            {
                return _expandAndShrinkCmd
                    ?? (_expandAndShrinkCmd = new RelayCommand<object>(
                                          delegate(object obj)
                                          {
                                              try
                                              {
                                                  // A parameter of "0" shows the right area and any
                                                  // other value hides it. A null parameter throws here
                                                  // and is caught, leaving the area unchanged.
                                                  if (obj.ToString() == "0")
                                                  {
                                                      bRightAreaVisible = true;
                                                  }
                                                  else
                                                  {
                                                      bRightAreaVisible = false;
                                                  }
                                              }
                                              catch
                                              {

                                              }
                                          }));
            }
        }

        /// <summary>
        /// Visible by default until the command hides it.
        /// </summary>
        private bool _bRightAreaVisible = true;
        public bool bRightAreaVisible
        {
            get { return _bRightAreaVisible; }
            set { Set<bool>("bRightAreaVisible", ref _bRightAreaVisible, value); }
        }

        private bool _bShrinkButtonVisible;
        public bool bShrinkButtonVisible
        {
            get { return _bShrinkButtonVisible; }
            set { Set<bool>("bShrinkButtonVisible", ref _bShrinkButtonVisible, value); }
        }
    }

}
