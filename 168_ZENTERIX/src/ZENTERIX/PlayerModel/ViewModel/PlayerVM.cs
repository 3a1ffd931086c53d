/*
 * Runs the video player for the current room from a lazily created single instance, Vm. For a live
 * stream it picks a line and bitrate, asks for a CDN token, builds an FLV URL and passes a stream
 * description to playerExeMgr. For replay it requests the presenter's video history and plays the
 * HLS URL it gets back. Player settings are loaded in the constructor and saved when the app
 * exits. Barrage pushes are filtered by visibility, room and keyword before their raw bytes go to
 * the player, and full-screen chat failures show a tip that hides itself on a timer. Player work
 * runs only after SetPlayerExeMgr has supplied a manager, and most handlers swallow their
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.Login;
using BelvaTra.Tools;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;
using Zenterix.MsgBus.AppEvent;
using Zenterix.MsgBus.Model;
using Zenterix.MsgBus.Model.WatchRoom;
using Zenterix.MsgBus.UPBusiness;
using Zenterix.PlayerModel.Model;
using Zenterix.PlayerModel.Setting;
using Zenterix.PlayerModel.ToolBar.ReportLive;
using Zenterix.RoomInteractive.Speak;
using Timer = System.Timers.Timer;

namespace Zenterix.PlayerModel.ViewModel
{
    /// <summary>
    /// Network replies, UI commands and two System.Timers timers all read and write the same
    /// properties; System.Timers elapsed handlers run on thread-pool threads, and the setters here
    /// take no lock.
    /// </summary>
    public class PlayerVM : ViewModelBase
	{
        //直播视讯质量配置，0-均衡 1-流畅 2-超清
        public int iVideoQualityConfig = 0;

        /// <summary>
        /// Defaults to true, so hard decoding is preferred when settings fail to load; it is sent
        /// to the player as bPriorityHardDecoder with every live or replay stream.
        /// </summary>
        private bool _bIsUseHardDecode = true;
        private bool _bShowDecoder;
        private bool _bHasLivingStream;
        private bool _bShowLineStream;
        private bool _bCanReplay;
        private bool _bLiving = false;

        /// <summary>
        /// -1 means the user has not picked a bitrate; ItemStreamCmd sets it, it is saved with the
        /// settings, and the quality-0 rule in GetPlayOutStreamByConfig treats -1 specially.
        /// </summary>
        private int _iUserBitRate = -1;
        /// <summary>
        /// Taken from iPCDefaultBitRate in HandleLiveStream; 0 means the server gave no default
        /// bitrate.
        /// </summary>
        private int _iDefaultBitRateFromServer;
        /// <summary>
        /// Stays null until SetPlayerExeMgr runs, and every player call goes through ?. so commands
        /// before then do nothing.
        /// </summary>
        internal PlayerExeMgr playerExeMgr;
        private StreamItem _playNowStreamItem;
        private bool _canChangeLine = true;
        private bool _showChangeLine;

        private string _sGameLiveDesc = "";
        /// <summary>
        /// Fires after 5000 ms to hide the full-screen tip; ShowFullScreenSpeakForbidTips restarts
        /// it so each new tip gets the full 5 seconds.
        /// </summary>
        private Timer _fullScreenSpeakForbidTipsTimer;
        private bool _bShowFullScreenSpeakForbidTips;
        private string _sFullScreenSpeakForbidTips = "你已被禁止发言！";
        private bool _bMiniWndTopMost;
        /// <summary>
        /// Re-enables barrage 1000 ms after CheckBarrageOnVideoModelChanage turns it off; its
        /// handler stops it so it fires once per start.
        /// </summary>
        private Timer _checkBarrageTimer;

        /// <summary>
        /// One of the three flags NeedHandleBarrageNotice needs to be true before barrage signals
        /// are handled.
        /// </summary>
        public bool bRecvPush;

        public bool bIsUseHardDecode
        {
            get => _bIsUseHardDecode;
            set
            {
                Set("bIsUseHardDecode", ref _bIsUseHardDecode, value);
            }
        }

        public bool bShowDecoder
        {
            get => _bShowDecoder;
            set
            {
                Set("bShowDecoder", ref _bShowDecoder, value);
            }
        }

        public bool bHasLivingStream
        {
            get => _bHasLivingStream;
            set
            {
                Set("bHasLivingStream", ref _bHasLivingStream, value);
            }
        }

        public bool bShowLineStream
        {
            get => _bShowLineStream;
            set
            {
                Set("bShowLineStream", ref _bShowLineStream, value);
            }
        }

        public bool bCanReplay
        {
            get => _bCanReplay;
            set
            {
                Set("bCanReplay", ref _bCanReplay, value);
            }
        }

        public bool bLiving
        {
            get => _bLiving;
            set
            {
                Set("bLiving", ref _bLiving, value);
            }
        }

        /// <summary>
        /// Reads the shared room info on each access instead of keeping its own copy.
        /// </summary>
        public WatchRoomInfo watchInfo => CenterInfo.Instance.WatchRoomInfo;

        /// <summary>
        /// The presenter id the barrage manager was last reset for; when lPid differs, the play
        /// paths turn barrage off and on again so old barrage is cleared before the new presenter's
        /// stream.
        /// </summary>
        public long lLastPid { get; set; }

        public long lPid { get; set; }  // 码流对应的ppid

        public long lTid { get; set; }

        public long lSid { get; set; }

        public string sReportNick { get; set; }

        public string sReportDesc { get; set; }

        public Action PopupLineStream { get; set; }

        public Action<VideoStartInfo, StreamItem> PlayMediaAction { get; set; }

        /// <summary>
        /// PlayingCdnUri sets this before the CDN token request goes out, so it names the chosen
        /// item even before playback starts; it is set to null when an item lacks stream info.
        /// </summary>
        public StreamItem PlayNowStreamItem
        {
            get => _playNowStreamItem;
            set
            {
                Set("PlayNowStreamItem", ref _playNowStreamItem, value);
            }
        }

        public bool CanChangeLine
        {
            get => _canChangeLine;
            set
            {
                Set("CanChangeLine", ref _canChangeLine, value);
            }
        }

        public bool ShowChangeLine
        {
            get => _showChangeLine;
            set
            {
                Set("ShowChangeLine", ref _showChangeLine, value);
            }
        }

        public string sGameLiveDesc
        {
            get => _sGameLiveDesc;
            set
            {
                Set("sGameLiveDesc", ref _sGameLiveDesc, value);
            }
        }

        public bool bShowFullScreenSpeakForbidTips
        {
            get => _bShowFullScreenSpeakForbidTips;
            set
            {
                Set("bShowFullScreenSpeakForbidTips", ref _bShowFullScreenSpeakForbidTips, value);
            }
        }

        public string sFullScreenSpeakForbidTips
        {
            get => _sFullScreenSpeakForbidTips;
            set
            {
                Set("sFullScreenSpeakForbidTips", ref _sFullScreenSpeakForbidTips, value);
            }
        }

        public bool bMiniWndTopMost
        {
            get => _bMiniWndTopMost;
            set
            {
                Set("bMiniWndTopMost", ref _bMiniWndTopMost, value);
            }
        }

        private DelegateCommand _itemStreamCmd;
        /// <summary>
        /// Saves the chosen item's bitrate as the user's choice, using MultiStreamInfo.iBitRate
        /// when positive and LiveRate otherwise (iBitRate 0 with LiveRate 2000 stores 2000), then
        /// plays it; a parameter that is not a StreamItem is ignored.
        /// </summary>
        public DelegateCommand ItemStreamCmd => _itemStreamCmd ?? (_itemStreamCmd = new DelegateCommand(o =>
        {
            if (o is StreamItem item)
            {
                _iUserBitRate = item.MultiStreamInfo.iBitRate > 0 ? item.MultiStreamInfo.iBitRate : item.LiveRate;
                PlayingCdnUri(item);
            }
        }));

        public static PlayerVM Vm
        {
            get
            {
                // Lazy<T> in its default mode runs the factory once, so every call to Vm returns
                // the same instance.
                return LazyImpl.Value;
            }
        }


        private static readonly Lazy<PlayerVM> LazyImpl = new Lazy<PlayerVM>(() =>
        {
            var instance = new PlayerVM();

            return instance;
        });

        /// <summary>
        /// Settings are read before timers and handlers are set up, so the volume, barrage and
        /// decode values are already loaded before any stream plays.
        /// </summary>
        public PlayerVM()
        {
            MsgBusImpl.AppExitedAct += _onAppExited;
            LoginService.Instance.LoginStateChanged += OnLoginStateChange;

            _readSetting();

            _fullScreenSpeakForbidTipsTimer = new Timer();
            _fullScreenSpeakForbidTipsTimer.Interval = 5000;
            _fullScreenSpeakForbidTipsTimer.Elapsed += FullScreenSpeakForbidTipsTimer_Elapsed;

            _checkBarrageTimer = new Timer();
            _checkBarrageTimer.Interval = 1000;
            _checkBarrageTimer.Elapsed += _checkBarrageTimer_Elapsed;

            // When the room's effect filter changes and TV barrage is filtered, the player is told
            // to clear TV barrage it already shows; nothing is sent while playerExeMgr is null.
            CenterInfo.Instance.WatchRoomInfo.ActEffectFilterChange += delegate
                                                                       {
                                                                           try
                                                                           {
                                                                               var barrageFilter = CenterInfo.Instance.WatchRoomInfo.GetFilterSetting();
                                                                               if (barrageFilter != null && barrageFilter.FilterVideoTV)
                                                                               {
                                                                                   playerExeMgr?.SendCleanTVBarrage();
                                                                               }
                                                                           }
                                                                           catch (Exception)
                                                                           {
                                                                               // ignored
                                                                           }
                                                                       };

            // Passes the right-click point to the player with X and Y cut to whole numbers, for
            // example (120.7, 45.2) becomes (120, 45).
            CenterInfo.Instance.WatchRoomInfo.ToolWinRightClick += delegate (Point obj)
                                                                   {
                                                                       try
                                                                       {
                                                                           var point = obj;
                                                                           playerExeMgr?.SendWinRightClick((int)point.X, (int)point.Y);
                                                                       }
                                                                       catch (Exception)
                                                                       {
                                                                           // ignored
                                                                       }
                                                                   };

            // The registration runs on SchedulerHelper.Current after Task.Delay(1000).Wait(),
            // which blocks that scheduler's thread for one second; errors are dropped, so a failed
            // registration means barrage signals never reach the handlers.
            Task.Factory.StartNew(() =>
                                  {
                                      try
                                      {
                                          Task.Delay(1000).Wait();
                                          // 先注册普通的弹幕 比较好
                                          BelvaTra.Net.NetImpl.RegisterSignal(1400, OnCallMessageNotice, NeedHandleBarrageNotice);
                                          // TV barrage registers after normal barrage, as the
                                          // comment above wants, and both signals pass
                                          // NeedHandleBarrageNotice as the second callback.
                                          BelvaTra.Net.NetImpl.RegisterSignal(6298, OnCallTvMessageNotice, NeedHandleBarrageNotice);
                                      }
                                      catch
                                      {
                                          // ignored
                                      }
                                  }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);

            // The message key is the RoomDescChanged type name as text, and a matching message
            // updates sGameLiveDesc; other payload types are ignored.
            UIDispatcher.Instance.Register(typeof(RoomDescChanged).ToString(), delegate(object obj)
                                                                              {
                                                                                  try
                                                                                  {
                                                                                      if (obj is RoomDescChanged rsp)
                                                                                      {
                                                                                          sGameLiveDesc = rsp.sDesc;
                                                                                      }
                                                                                  }
                                                                                  catch
                                                                                  {
                                                                                    // ignored
                                                                                  }
                                                                              });
        }
        /// <summary>
        /// Returns true only when bRecvPush is set and the singleton's bVideoPlay and bShowBarrage
        /// are both true; it reads those two flags through Vm rather than this, and any exception
        /// gives false.
        /// </summary>
        private bool NeedHandleBarrageNotice()
        {
            bool ret = false;
            try
            {
                ret = bRecvPush && Vm.bVideoPlay && Vm.bShowBarrage;
            }
            catch
            {
                // ignored
            }
            return ret;
        }
        /// <summary>
        /// Sends uid 0 to the player when logged out and the current user id when logged in; a null
        /// context sends nothing.
        /// </summary>
        private void OnLoginStateChange(LoginContext param)
        {
            try
            {
                if (param == null)
                {
                    return;
                }

                long uid = CenterInfo.Instance.UserId().lUid;
                if (!param.bLogined)
                {
                    uid = 0;
                }
                playerExeMgr?.SendUserInfoToPlayer(uid);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// If Load fails it returns at once and the field defaults stay: volume 100, hard decode
        /// on, barrage hidden, user bitrate -1.
        /// </summary>
        private void _readSetting()
        {
            VideoPlayerSetting vSetting = new VideoPlayerSetting();
            if (!vSetting.Load())
            {
                Logging.Impl.Error("Read VideoPlayerSetting Error!");
                return;
            }
            iVolume = vSetting.videoVolume;
            iOldVolumValue = vSetting.oldvideoVolume;
            if (RoomLayoutSetting.Instance.bShowStreamQualityCfgLayout)
            {
                iVideoQualityConfig = vSetting.iVideoQualitySetting;
            } 

            _iUserBitRate = vSetting.iUserBitRate;
            // Only a saved value of exactly 1 shows barrage; 0 or any other number hides it.
            bShowBarrage = vSetting.iBarrageVisible == 1;
            iBarrageMode = vSetting.iBarrageViewMode;
            iBarrageOpacity = vSetting.iBarrageTransparentMode;
            iBarrageFont = vSetting.iFontSizeMode;
            bIsUseHardDecode = vSetting.iIsUseHardDecode > 0;
            
        }

        /// <summary>
        /// Writes back every value, including iVideoQualityConfig even when _readSetting did not
        /// load it; a failed save is only logged.
        /// </summary>
        private void _saveSetting()
        {
            var setting = new VideoPlayerSetting
            {
                videoVolume = iVolume,
                oldvideoVolume = iOldVolumValue,
                iVideoQualitySetting = iVideoQualityConfig,
                iUserBitRate = _iUserBitRate,
                iBarrageVisible = bShowBarrage ? 1 : 0,
                iBarrageViewMode = iBarrageMode,
                iBarrageTransparentMode = iBarrageOpacity,
                iFontSizeMode = iBarrageFont,
                iIsUseHardDecode = bIsUseHardDecode ? 1 : 0,
            };
            if (!setting.Save())
                Logging.Impl.Error("Write VideoPlayerSetting Error!");
        }

        private void _onAppExited()
        {
            _saveSetting();
        }

        //切换视频质量类型
        public void ChangeVideoQuality(int iQualityType)
        {
            // Values outside 0 to 2 are ignored. Otherwise the new setting is stored first,
            // because GetPlayOutStreamByConfig reads it, then a stream is picked from the current
            // vLineItems on the playing item's CDN.
            try
            {
                if (iQualityType < 0 || iQualityType > 2)
                {
                    return;
                }
                iVideoQualityConfig = iQualityType;

                StreamItem outStream = GetPlayOutStreamByConfig(PlayNowStreamItem, vLineItems);
                // A null result, such as when nothing is playing or no line matches the CDN,
                // leaves playback and the line checks as they were.
                if (outStream != null)
                {
                    // Switching the item, starting the token request and updating the check marks
                    // run together on the UI thread, since the bound properties and items change.
                    DispatcherHelper.InvokeOnUI(() =>
                    {
                        PlayNowStreamItem = outStream;
                        PlayingCdnUri(PlayNowStreamItem);
                        UpdatevLineItemsCheckState();
                    });
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Sets bItemChecked to true on each item whose sCheckTag equals the playing item's and
        /// false on all others; nothing changes when the list is empty or nothing is playing.
        /// </summary>
        private void UpdatevLineItemsCheckState()
        {
            if (vLineItems == null || vLineItems.Count <= 0 || PlayNowStreamItem == null)
            {
                return;
            }

            foreach (LineItem lineItem in vLineItems)
            {
                foreach (StreamItem streamItem in lineItem.vStreamItems)
                {
                    streamItem.bItemChecked = PlayNowStreamItem.sCheckTag == streamItem.sCheckTag;
                }
            }
        }



        /// <summary>
        /// Must run before any player work takes effect: it stores the manager and subscribes to
        /// its pipe-connected, buffer and hard-decode-support notifications.
        /// </summary>
        internal void SetPlayerExeMgr(PlayerExeMgr exeMgr)
        {
            playerExeMgr = exeMgr;
            playerExeMgr.WriteEventConnected += OnWritePipeEventConnected;
            playerExeMgr.EventVideoBuffer += _onVideoBufferEvent;
            playerExeMgr.actHardDecodeSupport = OnHardDecodeSupportAction;
        }

        /// <summary>
        /// The decoder option is shown only when the player reports hard-decode support.
        /// </summary>
        private void OnHardDecodeSupportAction(bool bSupportHardDecode)
        {
            try
            {
                bShowDecoder = bSupportHardDecode;

            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// The payload arrives as the sender, not in EventArgs; iRet 1 shows the change-line prompt
        /// and any other value hides it.
        /// </summary>
        private void _onVideoBufferEvent(object sender, EventArgs e)
        {
            try
            {
                if (!(sender is QuaneRex.VideoBufferReq rsp))
                {
                    return;
                }
                Logging.Impl.Info($"videoBuf.iRet = {rsp.iRet}");
                ShowChangeLine = rsp.iRet == 1;

            }
            catch (Exception ex)
            {
                Logging.Impl.Exception(ex.Message);
            }
        }

        /// <summary>
        /// Records the presenter, channel and sub-channel ids and builds the lines and a default
        /// stream from the notice, then lets the saved quality rules replace that default when they
        /// find a match. It plays the stream before publishing the lines, which is why the quality
        /// search gets the local vlines and not vLineItems.
        /// </summary>
        internal void HandleLiveStream(int iLiving, ZENTERIX.BeginLiveNotice tNotice, ZENTERIX.StreamSettingNotice tStreamSetting)
        {
            lPid = tNotice.lPresenterUid;
            lTid = tNotice.lChannelId;
            lSid = tNotice.lSubChannelId;

            StreamItem outStream = new StreamItem();
            ObservableCollection<LineItem> vlines = new ObservableCollection<LineItem>();
            // Must be set before GetPlayOutStreamByConfig, because the quality-0 rule compares
            // against this value.
            _iDefaultBitRateFromServer = tNotice.iPCDefaultBitRate;
            bool isIos = false;
            FuncUnity.GetStreamLine(tNotice, ref outStream, ref vlines, tStreamSetting.iBitRate, isIos);

            // 读取配置
            StreamItem outStreamTemp = GetPlayOutStreamByConfig(outStream, vlines);
            if (outStreamTemp != null)
            {
                outStream = outStreamTemp;
            }

            // Needs a nonzero iLiving and at least one entry in vStreamInfo; a null list counts as
            // no stream.
            bHasLivingStream = iLiving != 0 && tNotice.vStreamInfo != null && tNotice.vStreamInfo.Count > 0;

            // If the chosen stream lacks StreamInfo or MultiStreamInfo, PlayingCdnUri clears the
            // playing item and stops the player.
            PlayingCdnUri(outStream);

            vLineItems = vlines;
            // False with no lines; with one line, true only if its stream list is non-null and
            // non-empty; with two or more lines, always true. For example, one line with three
            // streams gives true and one line with an empty list gives false.
            CanChangeLine = vLineItems.Count != 0 && (vLineItems.Count != 1 || vLineItems[0].vStreamItems != null && vLineItems[0].vStreamItems.Count != 0);
            bShowLineStream = bHasLivingStream;
            bCanReplay = false;
            Trace.WriteLine($"服务器默认码率：{_iDefaultBitRateFromServer}, 用户手动切换的码率:{_iUserBitRate}, cfg:{iVideoQualityConfig}");
        }

        /// <summary>
        /// Hides line options and clears bCanReplay until the history reply decides whether there
        /// is anything to play back.
        /// </summary>
        internal void HandleReplay(ZENTERIX.BeginLiveNotice tNotice)
        {
            lPid = tNotice.lPresenterUid;
            lTid = tNotice.lChannelId;
            lSid = tNotice.lSubChannelId;

            bShowLineStream = false;
            bCanReplay = false;
            PlayingReplayUri(lPid);
        }

        /// <summary>
        /// Sends a one-uid batch history request; the reply is handled in
        /// OnGetVideoHisUponBatchRsp, and a failure to send is only logged.
        /// </summary>
        private void PlayingReplayUri(long pid)
        {
            try
            {
                ZENTERIX.GetVideoHisUponBatchReq vReq = new ZENTERIX.GetVideoHisUponBatchReq();
                vReq.vUids = new List<long> { pid };
                BelvaTra.Net.NetImpl.Req(new BelvaTra.Net.TafReq
                {
                    Pack = Wup.WupHelper.MakeupPacket(vReq, "liveui", "getVideoHisUponBatch"),
                    TempObj = null,
                    eReqMode = BelvaTra.Net.ReqMode.REQQUICK,
                    ActOnCall = OnGetVideoHisUponBatchRsp,
                });
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception("Exception : " + ex.Message);
            }
        }

        /// <summary>
        /// Uses only the first entry of the first history list: it plays that entry's HLS URL from
        /// iVideoSyncTime and takes its live description. With no entries, both bHasLivingStream
        /// and bCanReplay become false; a NotifyReplaying message is posted either way unless an
        /// exception is logged first.
        /// </summary>
        private void OnGetVideoHisUponBatchRsp(Wup.UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                bool canReplay = false;
                string sLiveDesc = "";
                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetVideoHisUponBatchRsp>(pack);
                if (rsp.vUserHistoryList.Count != 0)
                {
                    var type = rsp.vUserHistoryList[0];
                    if (type.Count != 0)
                    {
                        var t = type[0];
                        sLiveDesc = t.tGameInfo.sLiveDesc;
                        var vs = new QuaneRex.StreamInfo
                        {
                            lUid = CenterInfo.Instance.UserId().lUid,
                            sVodUri = t.sHlsUrl,
                            vodStartTime = t.iVideoSyncTime,
                            bPriorityHardDecoder = bIsUseHardDecode,
                        };
                        playerExeMgr?.PlayVideo(iVolume, vs);

                        // Same presenter-change rule as in OnCdnTokenRsp: barrage is turned off
                        // once for a new lPid, the pid is recorded, then barrage is turned on with
                        // the current mode, opacity and font.
                        if (bShowBarrage)
                        {
                            if (lLastPid != lPid)
                            {
                                playerExeMgr?.DoSetBarrageMgr(false, 0, 0, 0);
                                lLastPid = lPid;
                            }
                            playerExeMgr?.DoSetBarrageMgr(bShowBarrage, iBarrageMode, iBarrageOpacity, iBarrageFont);
                        }
                        Vm.bVideoPlay = true;
                        canReplay = true;
                    }
                }

                bHasLivingStream = canReplay;
                bCanReplay = canReplay;
                NotifyReplaying(sLiveDesc);
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception("Exception : " + ex.Message);
            }
        }

        /// <summary>
        /// Posts the current bCanReplay and the description through UIDispatcher so other views can
        /// show replay state.
        /// </summary>
        private void NotifyReplaying(string sLiveDesc)
        {
            NotifyReplaying eventReq = new NotifyReplaying()
            {
                bCanReplay = bCanReplay,
                sLiveDesc = sLiveDesc
            };
            UIDispatcher.Instance.PostMessage(eventReq);
        }

        #region For unity offset
        /// <summary>
        /// Scans only the first line whose sCdnType matches the current stream's CDN type and stops
        /// after it whether or not a match is found. The first item that passes the check wins; if
        /// none passes, quality 2 takes the line's first item and other settings take its last. For
        /// example, with rates 4000, 2000, 1000 and a limit of 1200, the 1000 item is chosen; with
        /// 4000, 2000 and none passing, quality 1 falls back to 2000. If no line has that CDN type,
        /// the result is null.
        /// </summary>
        private StreamItem SearchStreamItem(StreamItem curOutStream, ObservableCollection<LineItem> vlines, FuncCheckLineItem pCheckLineItem)
        {
            StreamItem outStream = null;
            foreach (var line in vlines)
            {
                if (line.sCdnType == curOutStream.StreamInfo.sCdnType)
                {
                    foreach (var item in line.vStreamItems)
                    {
                        if (pCheckLineItem(item))
                        {
                            outStream = item;
                            break;
                        }
                    }

                    if (outStream == null && line.vStreamItems.Count > 0)
                    {
                        if (iVideoQualityConfig == 2)
                        {
                            outStream = line.vStreamItems[0];
                        }
                        else
                        {
                            outStream = line.vStreamItems[(line.vStreamItems.Count - 1)];
                        }
                    }

                    break;
                }
            }
            return outStream;
        }

        /// <summary>
        /// Returns null, which callers read as keep the current stream, when there are no lines,
        /// when the current stream lacks stream info, when the quality value is not 0 to 2, or when
        /// the search throws.
        /// </summary>
        private StreamItem GetPlayOutStreamByConfig(StreamItem curOutStream, ObservableCollection<LineItem> vlines)
        {
            if (vlines.Count <= 0)
            {
                return null;
            }
            if (curOutStream?.MultiStreamInfo == null || curOutStream.StreamInfo == null)
            {
                return null;
            }
            StreamItem outStream = null;
            try
            {
                switch (iVideoQualityConfig)
                {
                    case 0:
                        {
                            outStream = SearchStreamItem(curOutStream, vlines, 
                                                              i => 
                                                              {
                                                                  // An item's effective bitrate is
                                                                  // MultiStreamInfo.iBitRate when positive and
                                                                  // LiveRate otherwise.
                                                                  int iBitRate = i.MultiStreamInfo.iBitRate > 0 ? i.MultiStreamInfo.iBitRate : i.LiveRate;
                                                                  // Worked cases: with no server default and no user
                                                                  // choice, the first item on the line matches. With a
                                                                  // server default of 2000 and no user choice, only an
                                                                  // item at exactly 2000 matches. With no server
                                                                  // default and a user choice of 1500, the first item
                                                                  // at or below 1500 matches. With both set, the item
                                                                  // must be at or below both.
                                                                  if (_iDefaultBitRateFromServer == 0 && _iUserBitRate == -1)
                                                                  {
                                                                      // 服务器没有下发默认码率，且默认播放超清
                                                                      return true;
                                                                  }
                                                                  if (_iDefaultBitRateFromServer != 0 && _iUserBitRate == -1)
                                                                  {
                                                                      // 服务器下发了默认码率且默认播放
                                                                      return iBitRate == _iDefaultBitRateFromServer;
                                                                  }
                                                                  if (_iDefaultBitRateFromServer == 0 && _iUserBitRate != -1)
                                                                  {
                                                                      // 服务器没有下发默认码率且用户手动切换码率
                                                                      return iBitRate <= _iUserBitRate;
                                                                  }
                                                                  if (_iDefaultBitRateFromServer != 0 && _iUserBitRate != -1)
                                                                  {
                                                                      // 服务器下发了默认码率同时用户手动切换了码率
                                                                      return iBitRate <= _iDefaultBitRateFromServer && iBitRate <= _iUserBitRate;
                                                                  }
                                                                  return true;
                                                              });
                            break;
                        }
                    case 1:
                        {
                            // Quality 1 takes the first item whose effective bitrate is at most
                            // 1200, falling back to the line's last item.
                            outStream = SearchStreamItem(curOutStream, vlines, i => (i.MultiStreamInfo.iBitRate > 0 ? i.MultiStreamInfo.iBitRate : i.LiveRate) <= 1200);
                            break;
                        }
                    case 2:
                        {
                            // Quality 2 takes the first item whose effective bitrate is at most
                            // 10000, falling back to the line's first item.
                            outStream = SearchStreamItem(curOutStream, vlines, i => (i.MultiStreamInfo.iBitRate > 0 ? i.MultiStreamInfo.iBitRate : i.LiveRate) <= 10000);
                            break;
                        }
                }
            }
            catch
            {
                // ignored
            }
            return outStream;
        }
        #endregion

        private void PlayingCdnUri(StreamItem item)
        {
            // An item without both info objects cannot produce a URL, so playback is stopped and
            // nothing is selected.
            if (item?.MultiStreamInfo == null || item.StreamInfo == null)
            {
                PlayNowStreamItem = null;
                NoticeStop();
                return;
            }

            PlayNowStreamItem = item;
            // Only this item is marked checked here; other items keep their flags until
            // UpdatevLineItemsCheckState runs.
            PlayNowStreamItem.bItemChecked = true;

            ZENTERIX.GetCdnTokenReq vReq = new ZENTERIX.GetCdnTokenReq();
            vReq.stream_name = item.StreamInfo.sStreamName;
            vReq.cdn_type = item.StreamInfo.sCdnType;
            // The item goes along as TempObj so the reply builds its URL from the item that was
            // asked for, not from whatever PlayNowStreamItem holds when the reply arrives.
            BelvaTra.Net.NetImpl.Req(new BelvaTra.Net.TafReq
            {
                Pack = Wup.WupHelper.MakeupPacket(vReq, "liveui", "getCdnTokenInfo"),
                TempObj = item,
                eReqMode = BelvaTra.Net.ReqMode.REQQUICK,
                ActOnCall = OnCdnTokenRsp,
            });
        }

        /// <summary>
        /// Builds the FLV URL from the item and the token reply's flv_anti_code. With sFlvUrl "a",
        /// stream name "s" and anti code "x", bitrate 0 gives "a/s.flv?x&amp;codec=264" and bitrate
        /// 2000 gives "a/s.flv?x&amp;ratio=2000&amp;codec=264". A null reply or a missing item
        /// stops here without playing.
        /// </summary>
        private void OnCdnTokenRsp(Wup.UniPacket pack, int reqid, int ret, object obj)
        {
            try
            {
                var rsp = Wup.WupHelper.PacketToResp<ZENTERIX.GetCdnTokenRsp>(pack);
                var item = obj as StreamItem;
                if (rsp == null || item == null)
                {
                    return;
                }
                int iBitRate = 0;
                // Stays false, so bIsH265 is false for every stream started here, which matches
                // the codec=264 in both URL forms.
                bool bH265 = false;
                string sFlvUrl = "";
                if (item.MultiStreamInfo.iBitRate == 0)
                {
                    sFlvUrl = $"{item.StreamInfo.sFlvUrl}/{item.StreamInfo.sStreamName}.flv?{rsp.flv_anti_code}&codec=264";
                }
                else
                {
                    iBitRate = item.MultiStreamInfo.iBitRate;
                    sFlvUrl = $"{item.StreamInfo.sFlvUrl}/{item.StreamInfo.sStreamName}.flv?{rsp.flv_anti_code}&ratio={item.MultiStreamInfo.iBitRate}&codec=264";
                }
                var vs = new QuaneRex.StreamInfo
                {
                    lPid = lPid, // 码流对应的ppid
                    lTid = lTid,
                    lSid = lSid,

                    lUid = CenterInfo.Instance.UserId().lUid,
                    sNick = "",
                    sFlvUri = sFlvUrl,
                    sFlvUrlSuffix = item.StreamInfo.sFlvUrlSuffix,
                    sFlvAntiCode = item.StreamInfo.sFlvAntiCode,
                    iCurLine = item.LineIndex,
                    bIsH265 = bH265,
                    iCurRate = iBitRate,
                    iLiveRate = item.LiveRate,
                    sStreamName = item.StreamInfo.sStreamName,
                    iIsP2PSupport = item.StreamInfo.iIsP2PSupport,
                    sP2PUrl = item.StreamInfo.sP2pUrl,
                    sP2PUrlSuffix = item.StreamInfo.sP2pUrlSuffix,
                    sP2PAntiCode = item.StreamInfo.sP2pAntiCode,
                    lFreeFlag = item.StreamInfo.lFreeFlag,
                    iIsHEVCSupport = item.StreamInfo.iIsHEVCSupport,
                    sRspFlvAntiCode = rsp.flv_anti_code,
                    bPriorityHardDecoder = bIsUseHardDecode,
                };
                // Starts playback at the current iVolume with the ids captured in lPid, lTid and
                // lSid when the reply arrives.
                playerExeMgr?.PlayVideo(iVolume, vs);

                if (bShowBarrage)
                {
                    if (lLastPid != lPid)
                    {
                        playerExeMgr?.DoSetBarrageMgr(false, 0, 0, 0);
                        lLastPid = lPid;
                    }
                    playerExeMgr?.DoSetBarrageMgr(bShowBarrage, iBarrageMode, iBarrageOpacity, iBarrageFont);
                }

                // Set through the singleton, so NeedHandleBarrageNotice starts letting barrage
                // signals through once a stream has been started.
                Vm.bVideoPlay = true;

            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// When bLiving is set, the playing item is requested again, which fetches a new CDN token;
        /// when it is not set, replay is requested for lPid. A live refresh with no playing item
        /// does nothing.
        /// </summary>
        internal void NoticeRefreshStream()
        {
            try
            {
                if (_bLiving)
                {
                    if (PlayNowStreamItem != null)
                    {
                        PlayingCdnUri(PlayNowStreamItem);
                    }
                }
                else
                {
                    PlayingReplayUri(lPid);
                }
            }
            catch
            {
                // ignored
            }
        }

        internal void NoticeStop()
        {
            try
            {
                playerExeMgr?.NoticeStop();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Starts as true, so NeedHandleBarrageNotice can pass before any stream has started.
        /// </summary>
        private bool _bVideoPlay = true;

        public bool bVideoPlay
        {
            get => _bVideoPlay;
            set
            {
                _bVideoPlay = value;
                RaisePropertyChanged("bVideoPlay");
            }
        }
        private bool _bFullVideo;

        public bool bFullVideo
        {
            get => _bFullVideo;
            set
            {
                _bFullVideo = value;
                RaisePropertyChanged("bFullVideo");
            }
        }
        private bool _bMiniPlayer;

        public bool bMiniPlayer
        {
            get => _bMiniPlayer;
            set
            {
                _bMiniPlayer = value;
                RaisePropertyChanged("bMiniPlayer");
            }
        }

        private bool _bShowBarrage;

        public bool bShowBarrage
        {
            get => _bShowBarrage;
            set
            {
                _bShowBarrage = value;
                RaisePropertyChanged("bShowBarrage");

            }
        }

        private int _iBarrageMode;

        public int iBarrageMode
        {
            get => _iBarrageMode;
            set
            {
                _iBarrageMode = value;
                RaisePropertyChanged("iBarrageMode");
            }
        }

        private int _iBarrageFont;

        public int iBarrageFont
        {
            get => _iBarrageFont;
            set
            {
                _iBarrageFont = value;
                RaisePropertyChanged("iBarrageFont");
            }
        }

        private int _iBarrageOpacity;

        public int iBarrageOpacity
        {
            get => _iBarrageOpacity;
            set
            {
                _iBarrageOpacity = value;
                RaisePropertyChanged("iBarrageOpacity");
            }
        }

        /// <summary>
        /// 100 is the volume used when saved settings cannot be loaded.
        /// </summary>
        private int _iVolume = 100;

        public int iVolume
        {
            get => _iVolume;
            set
            {
                _iVolume = value;
                RaisePropertyChanged("iVolume");
            }
        }

        private int _iOldVolumeValue;
        public int iOldVolumValue
        {
            get => _iOldVolumeValue;
            set
            {
                Set("iOldVolumValue", ref _iOldVolumeValue, value);
            }
        }

        /// <summary>
        /// HandleLiveStream replaces the whole collection rather than editing it, and this setter
        /// raises the change so bindings pick up the new list.
        /// </summary>
        private ObservableCollection<LineItem> _vLineItems = new ObservableCollection<LineItem>();

        public ObservableCollection<LineItem> vLineItems
        {
            get => _vLineItems;
            set
            {
                _vLineItems = value;
                RaisePropertyChanged("vLineItems");
            }
        }

        /// <summary>
        /// When the player pipe connects, the current user id and barrage settings are sent so the
        /// player starts with the app's state.
        /// </summary>
        private void OnWritePipeEventConnected(object sender, EventArgs e)
        {
            try
            {
                playerExeMgr?.SendUserInfoToPlayer(CenterInfo.Instance.UserId().lUid);
                playerExeMgr?.DoSetBarrageMgr(bShowBarrage, iBarrageMode, iBarrageOpacity, iBarrageFont);
            }
            catch
            {
                // ignored
            }
        }

        private DelegateCommand _barrageCmd;
        /// <summary>
        /// Sends the current barrage visibility, mode, opacity and font to the player; the command
        /// parameter is ignored.
        /// </summary>
        public DelegateCommand BarrageCmd => _barrageCmd ?? (_barrageCmd = new DelegateCommand(obj =>
        {
            try
            {
                playerExeMgr?.DoSetBarrageMgr(bShowBarrage, iBarrageMode, iBarrageOpacity, iBarrageFont);
            }
            catch
            {
                // ignored
            }
        }));

        /// <summary>
        /// Drops the notice when barrage is hidden, when iShowMode is 1, when there is no user
        /// info, or when its room pid is not the current room. Other users' messages that contain a
        /// filtered keyword are also dropped, but the user's own messages skip the keyword check.
        /// Anything left is passed on as the original bytes under signal 1400.
        /// </summary>
        private void OnCallMessageNotice(List<byte> bytes)
        {
            try
            {
                if (!Vm.bShowBarrage)
                {
                    return;
                }
                var input = new Wup.Jce.JceInputStream(bytes.ToArray());
                ZENTERIX.MessageNotice tNotice = new ZENTERIX.MessageNotice();
                tNotice.ReadFrom(input);

                if (tNotice.iShowMode == 1 || tNotice.tUserInfo == null)
                {
                    return;
                }
                if (tNotice.lPid != CenterInfo.Instance.lRoomPid)
                {
                    return;
                }

                if (tNotice.tUserInfo.lUid != CenterInfo.Instance.UserId().lUid && 
                    CenterInfo.Instance.WatchRoomInfo.BulletScreenFilterKeywords.IsContainKeyword(tNotice.sContent))
                {
                    return;
                }

                playerExeMgr?.DoTafPush(1400, bytes);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Drops everything while the TV barrage filter is on; otherwise it decodes the notice only
        /// to check the room pid and passes the original bytes on under signal 6298.
        /// </summary>
        private void OnCallTvMessageNotice(List<byte> bytes)
        {
            try
            {
                var barrageFilter = CenterInfo.Instance.WatchRoomInfo.GetFilterSetting();
                if (barrageFilter != null && barrageFilter.FilterVideoTV)
                {
                    return;
                }
                
                var input = new Wup.Jce.JceInputStream(bytes.ToArray());
                var tNotice = new ZENTERIX.OnTVBarrageNotice();
                tNotice.ReadFrom(input);
                if (tNotice == null || tNotice.lPid != CenterInfo.Instance.lRoomPid)
                {
                    return;
                }

                playerExeMgr?.DoTafPush(6298, bytes);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Static, and queued on the UI thread without waiting; each call creates and shows a new
        /// report window.
        /// </summary>
        public static void ShowReportWindow()
        {
            try
            {
                DispatcherHelper.InvokeOnUIAsync(() =>
                                             {
                                                 try
                                                 {
                                                     var reportWnd = new ReportWindow();
                                                     reportWnd.ShowReportWnd();
                                                 }
                                                 catch
                                                 {
                                                     // ignored
                                                 }
                                             });
            }
            catch
            {
                // ignored
            }
        }


        private DelegateCommand _feedbackCmd;

        public DelegateCommand FeedbackCmd => _feedbackCmd ?? (_feedbackCmd = new DelegateCommand(o =>
        {
            try
            {
                // Passes the current room's pid, tid and sid; nothing happens if no feedback
                // action has been set.
                AppSettingImpl.Instance.ShowFeedBackWndAct?.Invoke(CenterInfo.Instance.lRoomPid, CenterInfo.Instance.lRoomTid, CenterInfo.Instance.lRoomSid);
            }
            catch (Exception)
            {
                // ignored
            }
        }));

        // 视频源变化时候 设置弹幕
        public void CheckBarrageOnVideoModelChanage()
        {
            // Does nothing while barrage is hidden. Otherwise barrage is turned off, the calling
            // thread sleeps 200 ms, and the one-second timer is restarted so barrage comes back on
            // once. Calls less than a second apart restart the countdown, so only one re-enable
            // follows them.
            try
            {
                if (!bShowBarrage)
                {
                    return;
                }

                playerExeMgr?.DoSetBarrageMgr(false, iBarrageMode, iBarrageOpacity, iBarrageFont);
                Thread.Sleep(200);

                if (_checkBarrageTimer.Enabled)
                {
                    _checkBarrageTimer.Stop();
                }
                _checkBarrageTimer.Start();

            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Stopping first keeps the timer, which otherwise repeats, to a single re-enable per
        /// start; this runs on a pool thread.
        /// </summary>
        private void _checkBarrageTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                _checkBarrageTimer.Stop();
                playerExeMgr?.DoSetBarrageMgr(true, iBarrageMode, iBarrageOpacity, iBarrageFont);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Returns true when a message was sent or when login was started because the user was
        /// logged out, so no tip shows in those cases. An empty trimmed message, a speaking ban or
        /// sending too often each show a tip and return false. A null content throws, gets logged
        /// and returns false with no tip shown.
        /// </summary>
        public bool DoFullScreenSendMsg(string content)
        {
            bool bSuccess = false;
            string tips = "";
            try
            {
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    LoginService.Instance.Login();
                    bSuccess = true;
                }
                else
                {
                    // The trimmed text is what gets sent, so surrounding spaces are removed and
                    // text made only of spaces counts as empty.
                    var msg = content.Trim();
                    if (msg.Length <= 0)
                        tips = "不能发送空消息！";
                    else
                    if (!CenterInfo.Instance.WatchRoomInfo.UserRoomRole.IsUserCanSpeak())
                    {
                        tips = "你已被禁止发言！";
                    }
                    else
                    {
                        var speakViewModel = SpeakViewModel.Instance;

                        // The wording of the rate-limit tip comes from SpeakViewModel, not from
                        // this class.
                        if (!speakViewModel.IsCanSpeakOfFrequently())
                        {
                            tips = speakViewModel.GetSpeakFrequentlyForbidText();
                        }
                        else
                        {
                            speakViewModel.InvokeSpeakContent(msg);
                            bSuccess = true;
                        }
                    }
                }

                if (!bSuccess)
                {
                    ShowFullScreenSpeakForbidTips(true, tips);
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception("Exception : " + ex.Message);
            }

            return bSuccess;
        }

        /// <summary>
        /// Showing needs show true and a non-empty msg; it sets the text and restarts the 5-second
        /// timer. Any other call, including show true with an empty msg, stops the timer and hides
        /// the tip, and a null msg throws and is logged.
        /// </summary>
        public void ShowFullScreenSpeakForbidTips(bool show, string msg = "")
        {
            try
            {
                if (show && msg.Length > 0)
                {
                    bShowFullScreenSpeakForbidTips = true;
                    sFullScreenSpeakForbidTips = msg;
                    if (_fullScreenSpeakForbidTipsTimer.Enabled)
                    {
                        _fullScreenSpeakForbidTipsTimer.Stop();
                    }
                    _fullScreenSpeakForbidTipsTimer.Start();
                }
                else
                {
                    _fullScreenSpeakForbidTipsTimer.Stop();
                    bShowFullScreenSpeakForbidTips = false;
                }
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception("Exception : " + ex.Message);
            }
        }

        /// <summary>
        /// Runs on a timer thread and hides the tip by going through the same method, which also
        /// stops the timer.
        /// </summary>
        private void FullScreenSpeakForbidTipsTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                ShowFullScreenSpeakForbidTips(false, "");
            }
            catch (Exception ex)
            {
                Logging.Impl.Exception("Exception : " + ex.Message);
            }
        }

        /// <summary>
        /// The check SearchStreamItem applies to each item on the matching line; a true result
        /// picks that item.
        /// </summary>
        private delegate bool FuncCheckLineItem(StreamItem i);
	}
}
