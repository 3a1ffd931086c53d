using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NORVETOR.WatchWithChattingComponent.Module.Player;
using NORVETOR.WatchWithChattingComponent.Taf.Business;
using NORVETOR.WatchWithChattingComponent.Taf.InterCommunicate;
using ZENTERIX;
using PeldaVo.Base;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Room;
using PeldaVo.Base.UI;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.UI;
using CYLANIA;
using VelreNex.WelriVo;
using Wup;
using Wup.Jce;
using BeginLiving = VelreNex.WelriVo.BeginLiving;

namespace NORVETOR.WatchWithChattingComponent
{
    /// <summary>
    /// Nearly every method wraps its body in a catch-all, so a failure in any step ends that
    /// handler silently and leaves state changed only as far as it got.
    /// </summary>
    public class WatchWithChattingVM : ViewModelBase
    {
        #region constructor

        /// <summary>
        /// InitEvent only starts a thread and returns, so the bus and push registrations may
        /// complete after this constructor has already returned.
        /// </summary>
        internal WatchWithChattingVM(WatchWithChattingLayout watchWithChattingLayout)
        {
            try
            {
                InitEvent();
                watchWithChattingLayout_ = watchWithChattingLayout;
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region public field

        public string roomTitle
        {
            get => _roomTitle;
            set => Set(nameof(roomTitle), ref _roomTitle, value);
        }

        public string roomNotice
        {
            get => _roomNotice;
            set => Set(nameof(roomNotice), ref _roomNotice, value);
        }

        public string movieName
        {
            get => _movieName;
            set => Set(nameof(movieName), ref _movieName, value);
        }

        public bool isRoomOwner
        {
            get => _isRoomOwner;
            set => Set(nameof(isRoomOwner), ref _isRoomOwner, value);
        }

        public bool isEdittingTitle
        {
            get => _isEdittingTitle;
            set => Set(nameof(isEdittingTitle), ref _isEdittingTitle, value);
        }

        public bool isOwnerWatching
        {
            get => _isOwnerWatching;
            set => Set(nameof(isOwnerWatching), ref _isOwnerWatching, value);
        }

        public bool showGuideBkg
        {
            get => _showGuideBkg;
            set => Set(nameof(showGuideBkg), ref _showGuideBkg, value);
        }

        /// <summary>
        /// Defaults to the shared RoomService singleton, the same instance the methods below read
        /// and write directly.
        /// </summary>
        public RoomService roomInfo { get; set; } = RoomService.Instance;

        #endregion

        #region private function

        private void InitEvent()
        {
            Thread thread = new Thread(() =>
            {
                try
                {
                    // The bus delivers only the types listed here, and OnMsgRecv matches on the
                    // same type-name strings, so a new message type has to be added in both
                    // places.
                    msgBusImpl_.vRegisters = new List<string>
                    {
                        typeof(LoadTypeRoomContent).ToString(),
                        typeof(ExitRoomNotice).ToString(),
                        typeof(StartWatching).ToString()
                    };
                    msgBusImpl_.InvokeBusRecv = OnMsgRecv;
                    msgBusImpl_.RegiserMsg();

                    // Server pushes 1 and 2 carry the join and leave notices that the two handlers
                    // decode with ByteToResp.
                    PushService.Instance.RegisterServerPush(1,
                        OnMemberEnterRoom);
                    PushService.Instance.RegisterServerPush(2,
                        OnMemberExitRoom);
                    // These numbers are the same values that BroadcastStartWatch,
                    // BroadcastStopWatch and UnicastWatchingState put into
                    // AudioRoomBaseNotice.iUri, so each notice an owner sends lands in the
                    // matching handler on members.
                    PushService.Instance.RegisterBaseCustomPush(11001, OnNotifyStartWatch);
                    PushService.Instance.RegisterBaseCustomPush(11002, OnNotifyStopWatch);
                    PushService.Instance.RegisterBaseCustomPush(11003, OnNotifyWatchingState);
                }
                catch
                {
                    // ignored
                }
            }) {IsBackground = true};
            thread.Start();
        }

        private void OnMsgRecv(JceStruct jce, IMsgBus msgBus)
        {
            try
            {
                // Dispatch compares full type names as strings rather than the types themselves.
                if (jce.GetType().ToString() == typeof(LoadTypeRoomContent).ToString())
                {
                    var rsp = jce.JceToResp<LoadTypeRoomContent>();
                    // Room content notices for any other room, or a room of another type (5 the
                    // watch-together room), are dropped, so only entering this room resets the view.
                    if (rsp.sRoomId != RoomService.Instance.sRoomId || rsp.iRoomType != 5)
                    {
                        return;
                    }
                    // DoEnterRoom is async and is started here without awaiting, so OnMsgRecv
                    // returns before the room info request completes.
                    DoEnterRoom();
                }
                else if (jce.GetType().ToString() == typeof(ExitRoomNotice).ToString())
                {
                    DoExitRoom();
                }
                else if (jce.GetType().ToString() == typeof(StartWatching).ToString())
                {
                    var rsp = jce.JceToResp<StartWatching>();
                    if (rsp == null)
                    {
                        return;
                    }
                    // These fields have to be set before DoStartWatching, because the owner's
                    // broadcast sent from there reads lPresenterUid_ and movieName.
                    lPresenterUid_ = rsp.lPresenterUid;
                    movieName = rsp.sMovieName;
                    isOwnerWatching = true;
                    DoStartWatching();
                }
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region notice

        private void OnMemberEnterRoom(List<byte> packetBytes)
        {
            try
            {
                JoinChatRoomNotice rsp = packetBytes.ToArray().ByteToResp<JoinChatRoomNotice>();
                if (rsp == null)
                {
                    LogUtils.Error("WatchWithChattingCom", "rsp == null");
                    return;
                }

                // The local user's own join notice is skipped, so the owner never unicasts its
                // state to itself.
                if (rsp.lUid == UserService.Instance.UserId().lUid)
                {
                    return;
                }

                // Only an owner who is currently watching answers a join. For example, if the
                // owner is watching presenter 42 and member 7 joins, member 7 receives an 11003
                // notice with bWatching true, presenter 42 and the movie name, and handles it in
                // OnNotifyWatchingState.
                if (RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid)
                    && isOwnerWatching)
                {
                    UnicastWatchingState(rsp.lUid);
                }
            }
            catch
            {
                // ignored
            }
        }
        
        private void OnMemberExitRoom(List<byte> packetBytes)
        {
            try
            {
                LeaveChatRoomNotice rsp = packetBytes.ToArray().ByteToResp<LeaveChatRoomNotice>();
                if (rsp == null)
                {
                    LogUtils.Error("MainFrame", "rsp == null");
                    return;
                }

                if (rsp.lUid == UserService.Instance.UserId().lUid)
                {
                    return;
                }

                // When the owner leaves, the members who stay clear their movie state and stop the
                // player.
                if (rsp.lUid == RoomService.Instance.lOwnerUid)
                {
                    DoStopWatching();
                }
            }
            catch
            {
                // ignored
            }
        }

        private void OnNotifyWatchingState(List<byte> packetBytes)
        {
            try
            {
                // The owner is the source of the watching state, so it ignores state notices.
                if (RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                {
                    return;
                }

                var inputStream = new JceInputStream(packetBytes.ToArray());
                var notice = new WatchingStateNotice();
                notice.ReadFrom(inputStream);
                // When bWatching is false the stored presenter, movie name and isOwnerWatching are
                // left as they are, and DoStartWatching below still runs with the current
                // lPresenterUid_.
                if (notice.bWatching)
                {
                    lPresenterUid_ = notice.lPresenterUid;
                    movieName = notice.sMovieName;
                    isOwnerWatching = true;
                }
                DoStartWatching();
            }
            catch
            {
                // ignored
            }
        }

        private void UnicastWatchingState(long lUid)
        {
            try
            {
                // The snapshot is taken from the current fields, so it reports whatever the owner
                // is showing at the moment the member joined.
                var notice = new WatchingStateNotice
                {
                    bWatching = isOwnerWatching,
                    lPresenterUid = lPresenterUid_,
                    sMovieName = movieName
                };
                UnicastToMember(lUid, (EAudioRoomBaseProtocol)11003,
                    notice.RespToBytes().ToList());
            }
            catch
            {
                // ignored
            }
        }

        private void OnNotifyStartWatch(List<byte> packetBytes)
        {
            try
            {
                // The owner ignores start notices, since its own playback is started from the
                // StartWatching bus message instead.
                if (RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                {
                    return;
                }

                var inputStream = new JceInputStream(packetBytes.ToArray());
                var notice = new StartWatchNotice();
                notice.ReadFrom(inputStream);

                lPresenterUid_ = notice.lPresenterUid;
                movieName = notice.sMovieName;
                isOwnerWatching = true;
                DoStartWatching();
            }
            catch
            {
                // ignored
            }
        }

        private void OnNotifyStopWatch(List<byte> packetBytes)
        {
            try
            {
                // Members stop on this notice, while the owner stops through DoStopWatching
                // itself, which is also what sends this notice.
                if (RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                {
                    return;
                }

                DoStopWatching();
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region business

        private void DoStartWatching()
        {
            try
            {
                // The work is posted to the UI thread because SetContainer hands a layout element
                // to the player view.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        PlayerView.Instance.SetContainer(watchWithChattingLayout_.playerViewContainer);
                        // The request only starts here; playback itself begins in
                        // OnRspGetLivingInfo once the response has been checked.
                        ReqGetLivingInfo(lPresenterUid_);

                        // Only the owner broadcasts, so members who arrive here from a start or
                        // state notice do not send the notice back out to the room.
                        if (RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                        {
                            BroadcastStartWatch();
                        }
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

        private void DoStopWatching()
        {
            try
            {
                // The broadcast goes out before lPresenterUid_ is cleared, because
                // BroadcastStopWatch reads it; swapping the order would send presenter 0.
                if (RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                {
                    BroadcastStopWatch();
                }
                // This is the same placeholder that _movieName starts with, so the view looks as
                // it did before anything was played.
                movieName = "尚未播放影片";
                isOwnerWatching = false;
                lPresenterUid_ = 0;
                StopPlayer();
            }
            catch
            {
                // ignored
            }
        }

        private async Task DoEnterRoom()
        {
            try
            {
                // The call is awaited so RoomService holds the owner stream name before the view
                // fields are filled.
                await ReqGetRoomInfo();
                if (RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                {
                    // The guide background is shown only to the owner; it is cleared when playback
                    // actually starts and on exit.
                    showGuideBkg = true;
                }
                isRoomOwner = RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid);
                roomTitle = RoomService.Instance.sRoomTitle;
                // An empty notice shows the placeholder that _roomNotice starts with; ModifyNotice
                // uses the same rule when it reverts.
                roomNotice = (RoomService.Instance.sNotice != "") ? RoomService.Instance.sNotice : "公告";
                // The gift bar is loaded after isRoomOwner is known, because LoadGiftBar chooses a
                // different host for owners.
                LoadGiftBar();
            }
            catch
            {
                // ignored
            }
        }

        private void DoExitRoom()
        {
            try
            {
                // DoStopWatching runs first, while lPresenterUid_ still holds the presenter, so an
                // owner's stop broadcast carries it; the resets that follow also clear the title
                // and edit state.
                DoStopWatching();
                isRoomOwner = false;
                showGuideBkg = false;
                roomTitle = "";
                movieName = "尚未播放影片";
                isEdittingTitle = false;
                isOwnerWatching = false;
                lPresenterUid_ = 0;
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region player

        public void ReqGetLivingInfo(long lPresenterUid)
        {
            try
            {
                // The request always carries an empty password.
                var req = new GetLivingInfoReq
                {
                    tId = UserService.Instance.UserId(),
                    lPresenterUid = lPresenterUid,
                    sPassword = ""
                };
                var tafReq = new TafReq();
                // The packet is addressed to the liveui service's getLivingInfo method, and the
                // response goes to OnRspGetLivingInfo.
                tafReq.eReqMode = (ReqMode)2;
                tafReq.reqPack = req.MakeupPacket(@"liveui", @"getLivingInfo");
                tafReq.OnCallRsp = OnRspGetLivingInfo;
                NetService.Instance.Req(tafReq);
            }
            catch
            {
                // ignored
            }
        }

        private void OnRspGetLivingInfo(TafRsp obj)
        {
            try
            {
                // Failures reported by the transport, or a missing response packet, end here
                // before any decoding.
                if (obj.iSuccess != 0 || obj.rspPack is null)
                {
                    LogUtils.Error("WatchWithChattingCom", $"getPcRecListByGame error, retCode={obj.retCode}");
                    return;
                }

                // Decoding and the checks run on a new thread, and every message box is posted
                // back to the UI thread through InvokeOnUIAsync.
                Thread thread = new Thread(() =>
                {
                    var rsp = WupHelper.PacketToResp<GetLivingInfoRsp>(obj.rspPack);
                    if (rsp is null)
                    {
                        LogUtils.Error("WatchWithChattingCom", $"getPcRecListByGame error, rsp == null");
                        return;
                    }

                    // The 905 return code is checked only after the packet has decoded; it shows a
                    // message and plays nothing.
                    if (obj.retCode == 905)
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                MsgBoxOption msgBoxOption = new MsgBoxOption
                                {
                                    MsgText = "该影片所在直播间已加密，请选择其它影片",
                                    CancelVisible = false
                                };
                                MessageBoxVM.Instance.ShowMsgBox(msgBoxOption);
                           }
                            catch
                            {
                                // ignored
                            }
                        });
                        return;
                    }

                    // A presenter with no stream entries cannot be played, so the user gets a
                    // message and the player is left untouched.
                    if (rsp.tNotice.vStreamInfo.Count == 0)
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                MsgBoxOption msgBoxOption = new MsgBoxOption
                                {
                                    MsgText = "该影片暂时无法播放，请选择其它影片",
                                    CancelVisible = false
                                };
                                MessageBoxVM.Instance.ShowMsgBox(msgBoxOption);
                            }
                            catch
                            {
                                // ignored
                            }
                        });
                        return;
                    }

                    // The player receives the presenter details copied from tNotice, plus the
                    // whole response re-encoded into bytes.
                    var beginLiving = new BeginLiving
                    {
                        bEnter = true,
                        iLiving = rsp.bIsLiving,
                        lPid = rsp.tNotice.lPresenterUid,
                        sPNick = rsp.tNotice.sNick,
                        sGameName = rsp.tNotice.sGameName,
                        sAvatarUri = rsp.tNotice.sAvatarUrl,
                        iRoomId = rsp.tNotice.iRoomId,
                        lAttendeeCount = rsp.tNotice.lAttendeeCount,
                        sLiveDesc = rsp.tNotice.sLiveDesc,
                        iSourceType = rsp.tNotice.iSourceType,
                        iGameId = rsp.tNotice.iGameId,
                        lLiveId = rsp.tNotice.lLiveId,
                        sPassword = "",
                        bytes = rsp.RespToBytes(),
                        openMini = false
                    };
                    // A nonzero bIsLiving starts the player, marks the room as watching and hides
                    // the guide; zero shows a message and changes no state.
                    if (rsp.bIsLiving != 0)
                    {
                        StartPlayer(beginLiving);
                        isOwnerWatching = true;
                        showGuideBkg = false;
                    }
                    else
                    {
                        Helper.InvokeOnUIAsync(() =>
                        {
                            try
                            {
                                MsgBoxOption msgBoxOption = new MsgBoxOption
                                {
                                    MsgText = "该影片所在直播间已停止播放，请选择其它影片",
                                    CancelVisible = false
                                };
                                MessageBoxVM.Instance.ShowMsgBox(msgBoxOption);
                            }
                            catch
                            {
                                // ignored
                            }
                        });
                    }
                });
                thread.Start();
            }
            catch
            {
                // ignored
            }
        }

        private void StartPlayer(BeginLiving beginLiving)
        {
            try
            {
                PlayerVM.Instance.SetBeginLiving(beginLiving);
            }
            catch
            {
                // ignored
            }
        }

        private void StopPlayer()
        {
            try
            {
                // A BeginLiving with bEnter false and iLiving -1 is the stop request, sent through
                // the same SetBeginLiving entry that starts playback.
                var beginLiving = new BeginLiving
                {
                    bEnter = false,
                    iLiving = -1
                };
                PlayerVM.Instance.SetBeginLiving(beginLiving);
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region Broadcast

        private void BroadcastStartWatch()
        {
            try
            {
                var broadcastStartWatch = new StartWatchNotice
                {
                    lPresenterUid = lPresenterUid_,
                    sMovieName = movieName
                };
                BroadcastToAll((EAudioRoomBaseProtocol)11001,
                    broadcastStartWatch.RespToBytes().ToList());
            }
            catch
            {
                // ignored
            }
        }

        private void BroadcastStopWatch()
        {
            try
            {
                var broadcastStopWatch = new StopWatchNotice
                {
                    lPresenterUid = lPresenterUid_
                };
                BroadcastToAll((EAudioRoomBaseProtocol)11002,
                    broadcastStopWatch.RespToBytes().ToList());
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// The payload is wrapped twice: first in an AudioRoomBaseNotice whose iUri is the protocol
        /// number, then in an ObroNiaClientCommNotice with iType 0, before going to the room's
        /// brocastToChatRoom call.
        /// </summary>
        private static void BroadcastToAll(EAudioRoomBaseProtocol type, List<byte> data)
        {
            try
            {
                var req = new BrocastToChatRoomReq
                {
                    iUri = 1020,
                    sAppId = AppService.Instance.sAppId,
                    tId = UserService.Instance.BizUserId(),
                    vData = new ObroNiaClientCommNotice
                    {
                        iType = 0,
                        vData = new AudioRoomBaseNotice
                        {
                            iUri = (int) type,
                            vData = data
                        }.RespToBytes().ToList()
                    }.RespToBytes().ToList(),
                    sRoomId = RoomService.Instance.sRoomId
                };
                var tafReq = new TafReq();
                tafReq.reqPack = req.MakeupPacket(@"wupui", @"brocastToChatRoom");
                // The callback only logs; a failed broadcast is neither retried nor reported to
                // the user.
                tafReq.OnCallRsp = tafRsp =>
                {
                    if (tafRsp.iSuccess != 0)
                    {
                        return;
                    }

                    var rsp = WupHelper.PacketToResp<BrocastToChatRoomRsp>(tafRsp.rspPack);
                    LogUtils.Log("WatchWithChattingCom",
                        $"Broadcast retCode=>{tafRsp.retCode}; roomid=>{req.sRoomId}; uid=>{req.tId.lUid}; message=>{rsp?.sMessage}");
                };
                NetService.Instance.Req(tafReq);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Uses the same two-layer envelope as BroadcastToAll, but lUid sends it to one member of
        /// the room instead of everyone.
        /// </summary>
        private static void UnicastToMember(long uid, EAudioRoomBaseProtocol type, List<byte> data)
        {
            try
            {
                var req = new UnicastToChatRoomMemberReq
                {
                    iUri = 1020,
                    sAppId = AppService.Instance.sAppId,
                    tId = UserService.Instance.BizUserId(),
                    vData = new ObroNiaClientCommNotice
                    {
                        iType = 0,
                        vData = new AudioRoomBaseNotice
                        {
                            iUri = (int) type,
                            vData = data
                        }.RespToBytes().ToList()
                    }.RespToBytes().ToList(),
                    lUid = uid,
                    sRoomId = RoomService.Instance.sRoomId
                };
                var tafReq = new TafReq();
                tafReq.reqPack = req.MakeupPacket(@"wupui", @"unicastToChatRoomMember");
                tafReq.OnCallRsp = tafRsp =>
                {
                    if (tafRsp.iSuccess != 0)
                    {
                        return;
                    }

                    var rsp = WupHelper.PacketToResp<UnicastToChatRoomMemberRsp>(tafRsp.rspPack);
                    LogUtils.Log("WatchWithChattingCom",
                        $"Unicast retCode=>{tafRsp.retCode}; roomid=>{req.sRoomId}; uid=>{req.tId.lUid}; message=>{rsp?.sMessage}");
                };
                NetService.Instance.Req(tafReq);
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region EditRoomInfo

        /// <summary>
        /// Checks run in this order: owner, unchanged, empty. A stored title "A" with an edited
        /// title "" shows the empty-title message and leaves "" in the view, while a stored "" with
        /// an edited "" returns silently at the unchanged check.
        /// </summary>
        public async void ModifyTitle()
        {
            try
            {
                if (!RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                {
                    LogUtils.Error("WatchWithChattingCom", $"not room owner, uid={UserService.Instance.UserId().lUid} ownerUid={RoomService.Instance.lOwnerUid}");
                    return;
                }

                if (roomTitle == RoomService.Instance.sRoomTitle)
                {
                    return;
                }

                if (roomTitle == "")
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            MsgBoxOption msgBoxOption = new MsgBoxOption
                            {
                                MsgText = "房间标题不能为空",
                                CancelVisible = false
                            };
                            MessageBoxVM.Instance.ShowMsgBox(msgBoxOption);
                        }
                        catch
                        {
                            // ignored
                        }
                    });
                    return;
                }

                LogUtils.Log("WatchWithChattingCom", "newTitle=" + roomTitle);
                // All six room fields are sent and only the title is replaced, because the edit
                // request writes every field it is given.
                bool ret =
                    await ReqEditRoomInfo(roomTitle, RoomService.Instance.sGameName, RoomService.Instance.sPassword,
                        RoomService.Instance.sNotice, RoomService.Instance.iSecretType, RoomService.Instance.iMaxMember);
                // On success the stored title takes the new value; on failure the view falls back
                // to the stored title.
                if (ret)
                {
                    RoomService.Instance.sRoomTitle = roomTitle;
                }
                else
                {
                    roomTitle = RoomService.Instance.sRoomTitle;
                }
                LogUtils.Log("WatchWithChattingCom", $"ret={ret}");
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Same flow as ModifyTitle but with no empty check, so an empty notice is sent to the
        /// server as it is.
        /// </summary>
        public async void ModifyNotice()
            {
                try
                {
                    if (!RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                    {
                        LogUtils.Error("WatchWithChattingCom", $"not room owner, uid={UserService.Instance.UserId().lUid} ownerUid={RoomService.Instance.lOwnerUid}");
                        return;
                    }

                    if (roomNotice == RoomService.Instance.sNotice)
                    {
                        return;
                    }
                    LogUtils.Log("WatchWithChattingCom", "newNotice=" + roomNotice);
                    bool ret =
                        await ReqEditRoomInfo(RoomService.Instance.sRoomTitle, RoomService.Instance.sGameName, RoomService.Instance.sPassword,
                            roomNotice, RoomService.Instance.iSecretType, RoomService.Instance.iMaxMember);
                    if (ret)
                    {
                        RoomService.Instance.sNotice = roomNotice;
                    }
                    else
                    {
                        // On failure the view reverts using the same placeholder rule as
                        // DoEnterRoom.
                        roomNotice = (RoomService.Instance.sNotice != "") ? RoomService.Instance.sNotice : "公告";
                    }
                    LogUtils.Log("WatchWithChattingCom", $"ret={ret}");
                }
                catch
                {
                    // ignored
                }
            }

        private DelegateCommand _setRoomInfoCmd;
        public DelegateCommand SetRoomInfoCmd =>
            _setRoomInfoCmd ?? (_setRoomInfoCmd = new DelegateCommand(obj =>
            {
                // Ignored
            }));

        /// <summary>
        /// Returns true only when a response arrives with an empty sMessage; a null response, a
        /// non-empty sMessage or an exception all return false.
        /// </summary>
        private async Task<bool> ReqEditRoomInfo(string roomTitle, string gameName, string password, string notice,
            int secretType, int maxMember)
        {
            bool ret = false;
            try
            {
                var dict = new Dictionary<string, string> {
                    {"sName", roomTitle},
                    {"sGameName", gameName},
                    {"sPassword", password},
                    {"sNotice", notice},
                    {"iSecretType", secretType.ToString()},
                    {"iMaxMember", maxMember.ToString()}
                };

                var rsp = await ReqApis.EditRoom(new EditChatRoomReq {
                    tId = UserService.Instance.BizUserId(),
                    sAppId = AppService.Instance.sAppId,
                    sRoomId = RoomService.Instance.sRoomId,
                    mpEditRoomData = dict
                });
                // A null response shows the base failure text alone, while a response with
                // sMessage "x" shows the base text followed by "x".
                if (rsp is null || rsp.sMessage != "")
                {
                    string sMessage = rsp != null ? rsp.sMessage : "";
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            string msg = (sMessage != "") ? "修改房间信息失败，" + sMessage : "修改房间信息失败";
                            Toast toast = new Toast();
                            // The toast is owned by the window that contains the layout.
                            toast.SetOwner(Window.GetWindow(watchWithChattingLayout_));
                            toast.SetContent(msg);
                            toast.Show();
                        }
                        catch
                        {
                            // ignored
                        }
                    });
                    LogUtils.Error("WatchWithChattingCom", $"ReqEditRoomInfo failed, sMessage=" + sMessage);
                    return ret;
                }
                ret = true;
            }
            catch
            {
                // ignored
            }

            return ret;
        }

        /// <summary>
        /// Only sOwnerStreamName is updated; a null response, missing room info or an empty stream
        /// list leave it unchanged.
        /// </summary>
        private async Task ReqGetRoomInfo()
        {
            try
            {
                var rsp = await ReqApis.GetRoomInfo(new GetHYAudioChatRoomInfoReq {
                    tId = UserService.Instance.UserId(),
                    sRoomId = RoomService.Instance.sRoomId
                });
                if (rsp is null)
                {
                    LogUtils.Error("WatchWithChattingCom", "LobbyLayoutVM: ReqGetLobbyRoomList failed, rsp == null");
                    return;
                }
                if (rsp.tRoomInfo is null)
                {
                    LogUtils.Error("WatchWithChattingCom", "LobbyLayoutVM: ReqGetLobbyRoomList failed, rsp.tRoomInfo == null");
                    return;
                }
                var userStreamInfos = rsp.tRoomInfo.vUserStreamInfo;
                if (userStreamInfos is null || userStreamInfos.Count == 0)
                {
                    LogUtils.Error("WatchWithChattingCom",
                        "LobbyLayoutVM: ReqGetLobbyRoomList failed, rsp.tRoomInfo.vUserStreamInfo == null");
                    return;
                }
                // If several entries have iUserType 1, the last one wins; if there are none, the
                // previous stream name stays.
                foreach (var userStreamInfo in userStreamInfos)
                {
                    if (userStreamInfo.iUserType == 1)
                    {
                        RoomService.Instance.sOwnerStreamName = userStreamInfo.sStreamName;
                    }
                }
                LogUtils.Log("WatchWithChattingCom",
                    "CurrentRoomInfo.sOwnerStreamName=" + RoomService.Instance.sOwnerStreamName);
            }
            catch
            {
                // ignored
            }
        }

        #endregion

        #region loadGift

        /// <summary>
        /// Owners pass null and members pass the toolbar's children as the gift bar host; a
        /// login-state notice for the current user is then posted on the bus.
        /// </summary>
        private void LoadGiftBar()
        {
            try
            {
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        if (RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                        {
                            UIService.Instance.LoadGiftBar(null);
                        }
                        else
                        {
                            UIService.Instance.LoadGiftBar(watchWithChattingLayout_.RoomToolBar.Children);
                        }

                        var ntc = new BelvaTra.Login.LoginStateChangeNotcie
                        {
                            bLogined = true,
                            lUid = UserService.Instance.UserId().lUid
                        };
                        msgBusImpl_.PostMsg(ntc);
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

        #endregion

        private bool _isRoomOwner;

        private bool _isEdittingTitle;

        private bool _isOwnerWatching;

        private bool _showGuideBkg;

        /// <summary>
        /// Zero means no presenter; the start paths set it and the stop and exit paths clear it.
        /// </summary>
        private long lPresenterUid_;

        private WatchWithChattingLayout watchWithChattingLayout_;

        private string _roomTitle = "";

        /// <summary>
        /// Matches the placeholder used whenever the stored notice is empty.
        /// </summary>
        private string _roomNotice = "公告";

        private string _movieName = "尚未播放影片";

        /// <summary>
        /// The same instance both registers for the incoming bus messages and posts the login-state
        /// notice.
        /// </summary>
        private readonly MsgBusImpl msgBusImpl_ = new MsgBusImpl();
    }
}
