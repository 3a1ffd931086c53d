/*
 * Keeps the member state of an audio chat room for one client: five mic seats, the audience list
 * and, on the owner's side, pending mic applications. Room enter and exit arrive over the message
 * bus, membership changes arrive as server pushes, and seat actions arrive as custom room pushes;
 * Init registers all of these on a background thread. The owner client changes seat state first,
 * then refreshes its played streams and the cloud mix task, and broadcasts a notice. Other clients
 * apply those notices and ignore the ones meant for the owner. Most work on the UI-bound
 * collections is marshalled through Helper.InvokeOnUI or InvokeOnUIAsync.
 */
extern alias chatview;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

using BelvaTra;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.UI;
using BelvaTra.MsgBus;
using PeldaVo.Base;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Communicate;
using PeldaVo.MainFrame.Module.Member.Model;
using PeldaVo.MainFrame.Module.DataInfo;
using CP.Game.Model;
using Wup;
using Wup.Jce;

namespace PeldaVo.MainFrame.Module.Member.ViewModules
{
    //===================================================
    public class MemberVM : ViewModelBase
    {
        /// <summary>
        /// Seat count. OnEnterRoom builds exactly this many empty MicUserVM entries.
        /// OnNotifyMicInfoUpdate drops any broadcast whose seat list has a different length, so
        /// seat i here matches entry i of the packet.
        /// </summary>
        private static int MAX_MIC_NUM = 5;

        //============== Member Begin ==============
        private static string moduleName_ = "Member";
        /// <summary>
        /// Tag passed to every LogUtils call in this class. The moduleName_ above is a separate
        /// key, used as the module name when InterfaceService registers this class's callable
        /// interfaces.
        /// </summary>
        private const string logModule_ = "MainFrame";
        /// <summary>
        /// The view that owns this view model. It is used only as the owner window of the toast
        /// shown when this client is seated through OnNotifyMicPassed.
        /// </summary>
        private AudioMemberControl memberCtrl_;
        /// <summary>
        /// Created and started only on the owner path of OnEnterRoom, firing every 3000 ms to
        /// rebroadcast the full seat state. OnExitRoom unhooks, stops and nulls it, so the next
        /// entry builds a fresh one.
        /// </summary>
        private System.Timers.Timer notifyUpdateInfoTimer_ { get; set; }
        /// <summary>
        /// Exposed for binding. These are the same singletons the rest of the class reaches as
        /// RoomService.Instance and UserService.Instance, so a change made through either path is
        /// seen by both.
        /// </summary>
        public RoomService roomInfo { get; set; } = RoomService.Instance;
        public UserService userInfo { get; set; } = UserService.Instance;
        /// <summary>
        /// Owner-side flag for whether cancelling all seats makes sense. MakeNewMicAudience sets
        /// it, OnMemberExitRoom recomputes it from the seats when a seated member leaves the room,
        /// and ResetMembernfo clears it.
        /// </summary>
        public bool bCancelMicAllEnable
        {
            get { return _bCancelMicAllEnable; }
            set{ Set(ref _bCancelMicAllEnable, value); }
        }
        private bool _bCancelMicAllEnable = false;

        /// <summary>
        /// True from the moment this non-owner client sends an application until it is seated,
        /// rejected, cancels the application or leaves. OnEnterRoom keeps it only when the client
        /// ends up in the audience.
        /// </summary>
        public bool isApplyingMic
        {
            get
            {
                return _isApplyingMic;
            }
            set
            {
                Set(ref _isApplyingMic, value);
            }
        }
        private bool _isApplyingMic = false;
        /// <summary>
        /// Name of the combined stream that an audience client plays. It is also the output stream
        /// name of the mix task the owner requests in GetMixStreamJson. OnEnterRoom rebuilds it on
        /// every room entry.
        /// </summary>
        private string sAudienceStreamName_ = "";

        //============== Member End ==============

        public ObservableCollection<MicUserVM> vMicUsers
        {
            get
            {
                return _vMicUsers;
            }
            set
            {
                Set(ref _vMicUsers, value);
            }
        }
        /// <summary>
        /// The seat list. OnEnterRoom replaces it with MAX_MIC_NUM empty seats, and later seat
        /// changes mutate these MicUserVM objects in place rather than swapping entries, so seat
        /// positions stay stable for bindings.
        /// </summary>
        private ObservableCollection<MicUserVM> _vMicUsers = new ObservableCollection<MicUserVM>();

        public ObservableCollection<AudienceVM> vAudienceUsers
        {
            get
            {
                return _vAudienceUsers;
            }
            set
            {
                Set(ref _vAudienceUsers, value);
            }
        }
        /// <summary>
        /// Room members who are not seated. OnMemberEnterRoom never adds this client or the owner,
        /// and InitAudienceList skips the owner and anyone already seated.
        /// </summary>
        private ObservableCollection<AudienceVM> _vAudienceUsers = new ObservableCollection<AudienceVM>();

        public ObservableCollection<ApplyMicListItem> vApplyMicList
        {
            get
            {
                return _vApplyMicList;
            }
            set
            {
                Set(ref _vApplyMicList, value);
            }
        }
        /// <summary>
        /// Pending mic applications, filled only on the owner side by OnApplyMic with at most one
        /// entry per uid. Entries leave on approval, refusal, cancellation, or when the applicant
        /// leaves the room.
        /// </summary>
        private ObservableCollection<ApplyMicListItem> _vApplyMicList = new ObservableCollection<ApplyMicListItem>();

        public bool bShowMicAndSetting
        {
            get
            {
                return _bShowMicAndSetting;
            }
            set
            {
                Set(ref _bShowMicAndSetting, value);
            }
        }
        /// <summary>
        /// True for the owner and for seated speakers, false for the audience. It is recomputed on
        /// entry and changed whenever this client's role changes.
        /// </summary>
        private bool _bShowMicAndSetting = false;

        /// <summary>
        /// These backing fields stay null until the matching command property in the Control
        /// Handler section is first read; after that the same command instance is returned.
        /// </summary>
        private DelegateCommand _enabledDeNoiseCmd;
        private DelegateCommand _enabledAutoGainCmd;
        private DelegateCommand _enabledEchoCancellationCmd;
        private DelegateCommand _agreeApplyMicCmd;
        private DelegateCommand _refuseApplyMicCmd;

        /// <summary>
        /// Message bus endpoint. It receives the three notice types registered in Init, and it
        /// posts ExitRoom, MicUpdateNotice and seat-list notices for other modules.
        /// </summary>
        private MsgBusImpl msgBusImpl_ { get; set; } = new MsgBusImpl();
        //===================================================
        public MemberVM(AudioMemberControl ctrl)
        {
            // The control is stored before Init starts registering handlers, because
            // OnNotifyMicPassed reads it when showing a toast.
            memberCtrl_ = ctrl;
            Init();
        }

        //===================================================
        private void Init()
        {
            // Registration runs on a background thread so the constructor returns at once.
            // Exceptions inside it are swallowed, so a failed registration leaves this view model
            // without events rather than failing construction.
            try
            {
                //注册业务消息
                var task = new System.Threading.Thread(() =>
                {
                    try
                    {
                        // Registered by full type name, which is also how _onBuscRecvMsg tells the
                        // three types apart.
                        List<string> msgBusList = new List<string>()
                        {
                            typeof(LoadTypeRoomContent).ToString(),
                            typeof(ExitRoomNotice).ToString(),
                            typeof(MicUpdateNotice).ToString()
                        };
                        // The list and the receive callback are assigned before RegiserMsg, so the
                        // first delivered message already has a target.
                        msgBusImpl_.vRegisters = msgBusList;
                        msgBusImpl_.InvokeBusRecv = _onBuscRecvMsg;
                        msgBusImpl_.RegiserMsg();

                        //订阅服务器推送的通知
                        PushService.Instance.RegisterServerPush(1, OnMemberEnterRoom);
                        // Server push ids 1, 2 and 4 go to the join, leave and room-detail
                        // handlers. Each handler decodes its own packet type from the raw bytes.
                        PushService.Instance.RegisterServerPush(2, OnMemberExitRoom);
                        PushService.Instance.RegisterServerPush(4, OnRoomInfoUpadte);

                        //订阅房间自定义推送
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.ApplyMic, OnApplyMic);
                        // Every EAudioRoomBaseProtocol value sent by BroadcastToAll or
                        // UnicastToMember in this class has its receiving handler registered in
                        // this block. Requests from members land in handlers that act only on the
                        // owner, and Notify values land in handlers that the owner ignores.
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.CloseMic, OnCloseMic);
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.CancelMic, OnCancelMic);
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.OpenMic, OnOpenMic);
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.CancelApplyMic, OnCancelApplyMic);
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.NotifyMicInfoUpdate, OnNotifyMicInfoUpdate);
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.NotifyMicPassed, OnNotifyMicPassed);
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.NotifyMicRejected, OnNotifyMicRejected);
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.NotifyMicClosed, OnNotifyMicClosed);
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.NotifyMicBanned, OnNotifyMicBanned);
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.NotifyMicOpened, OnNotifyMicOpened);
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.NotifyMicBanDismissed, OnNotifyMicBanDismissed);
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.NotifyMicCancelled, OnNotifyMicCancelled);
                        PushService.Instance.RegisterBaseCustomPush((int)EAudioRoomBaseProtocol.NotifyAllMicCancelled, OnNotifyAllMicCancelled);

                        //接口
                        RegisterModuleInterface();
                    }
                    catch { }
                })
                { IsBackground = true };
                // IsBackground lets the process exit without waiting for this registration thread.
                task.Start();
            }
            catch { }
        }

        private void RegisterModuleInterface()
        {
            try
            {
                // Other modules call these by module name and method name, passing a List<object>
                // of arguments, and receive an error code together with a boxed result.
                InterfaceService.Instance.RegisterInterface(moduleName_, "IsMicUser", Interface_IsMicUser);
                InterfaceService.Instance.RegisterInterface(moduleName_, "MakeNewMicAudience", Interface_MakeNewMicAudience);
            }
            catch { }
        }

        /// <summary>
        /// Answers whether a uid holds a seat. It expects exactly one argument whose ToString
        /// parses as a long, e.g. "1001" or 1001L. Anything else returns IE_PARAM_TYPE_ERR with
        /// false.
        /// </summary>
        private KeyValuePair<EInterfaceErrorCode, object> Interface_IsMicUser(List<object> args)
        {
            // 传入一个观众 uid，判断观众是否在麦位上
            EInterfaceErrorCode retCode = EInterfaceErrorCode.IE_INVALID;
            bool retObj = false;
            try
            {
                //参数检测
                if (args.Count != 1) { retCode = EInterfaceErrorCode.IE_PARAM_TYPE_ERR; return new KeyValuePair<EInterfaceErrorCode, object>(retCode, retObj); }
                if (!long.TryParse(args[0].ToString(), out long lUid)) { retCode = EInterfaceErrorCode.IE_PARAM_TYPE_ERR; return new KeyValuePair<EInterfaceErrorCode, object>(retCode, retObj); }

                // retObj and retCode are read after this call returns, so the answer depends on
                // the lambda having run by then. Otherwise the caller gets IE_INVALID and false.
                Helper.InvokeOnUI(() =>
                {
                    if (vMicUsers.Any(vm => vm.lUid == lUid))
                    {
                        retObj = true;
                    }
                    else
                    {
                        retObj = false;
                    }
                    retCode = EInterfaceErrorCode.IE_SUCCESS;
                });
            }
            catch { }
            return new KeyValuePair<EInterfaceErrorCode, object>(retCode, retObj);
        }

        /// <summary>
        /// Seats a member on behalf of another module. It expects exactly five arguments in the
        /// order uid, nick, stream name, avatar uri and mic-open flag. The uid must parse as a long
        /// and the flag as a bool ("True" or "false"); otherwise it returns IE_PARAM_TYPE_ERR.
        /// </summary>
        private KeyValuePair<EInterfaceErrorCode, object> Interface_MakeNewMicAudience(List<object> args)
        {
            // 传入观众信息，将观众放到空余的麦位上
            EInterfaceErrorCode retCode = EInterfaceErrorCode.IE_INVALID;
            bool retObj = false;

            try
            {
                //参数检测
                if (args.Count != 5) { retCode = EInterfaceErrorCode.IE_PARAM_TYPE_ERR; return new KeyValuePair<EInterfaceErrorCode, object>(retCode, retObj); }
                if (!long.TryParse(args[0].ToString(), out long lUid)) { retCode = EInterfaceErrorCode.IE_PARAM_TYPE_ERR; return new KeyValuePair<EInterfaceErrorCode, object>(retCode, retObj); }
                string sNick = args[1].ToString();
                string sStreamName = args[2].ToString();
                string sAvatarUri = args[3].ToString();
                if (!bool.TryParse(args[4].ToString(), out bool bMicOpened)) { retCode = EInterfaceErrorCode.IE_PARAM_TYPE_ERR; return new KeyValuePair<EInterfaceErrorCode, object>(retCode, retObj); }
                var newMicAudience = new ApplyMicListItem()
                {
                    lUid = lUid,
                    sNick = sNick,
                    sStreamName = sStreamName,
                    sAvatarUri = sAvatarUri,
                    bMicOpened = bMicOpened
                };


                // IE_SUCCESS only means the call ran. Whether the member was actually seated is
                // the separate bool, which MakeNewMicAudience returns false for a non-owner
                // client, an already seated member, a member missing from the audience list, or
                // full seats.
                Helper.InvokeOnUI(() =>
                {
                    retObj = MakeNewMicAudience(newMicAudience);
                    retCode = EInterfaceErrorCode.IE_SUCCESS;
                });
            }
            catch { }

            return new KeyValuePair<EInterfaceErrorCode, object>(retCode, retObj);
        }

        /// <summary>
        /// Each branch converts the JceStruct to its concrete type with WupHelper.JceToResp before
        /// handling it. Message types other than the three registered ones fall through every
        /// branch and are ignored.
        /// </summary>
        private void _onBuscRecvMsg(JceStruct jce, IMsgBus bus)
        {
            if (jce.GetType().ToString() == typeof(LoadTypeRoomContent).ToString())
            {
                var rsp = WupHelper.JceToResp<LoadTypeRoomContent>(jce);
                OnEnterRoom(rsp);
                return;
            }
            else if (jce.GetType().ToString() == typeof(ExitRoomNotice).ToString())
            {
                // Exit carries no payload that is used; the type alone triggers the teardown.
                OnExitRoom();
            }
            else if (jce.GetType().ToString() == typeof(MicUpdateNotice).ToString())
            {
                var rsp = WupHelper.JceToResp<MicUpdateNotice>(jce);

                // This only forwards the seat list to the gift panel; seat state in this class is
                // not changed here.
                OnMicUpdateNotice(rsp);
            }
        }


        /// <summary>
        /// Sets up the room for this client after content for the current room arrives. It decides
        /// between owner and audience role and resets the seats to empty, then reloads the audience
        /// list and streams. On the owner side it also starts volume tracking, the mix task and the
        /// periodic seat broadcast.
        /// </summary>
        private void OnEnterRoom(LoadTypeRoomContent param)
        {
            try
            {
                // Content for any other room id is ignored, so a late reply for a previous room
                // cannot rebuild the seats.
                if (param.sRoomId != RoomService.Instance.sRoomId)
                {
                    return;
                }

                // The role comes only from the ownership check, so a former speaker who re-enters
                // starts here as Audience and is placed in a seat again only by later seat
                // messages.
                UserService.Instance.myUserType = RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid) ?
                    UserService.UserType.Owner : UserService.UserType.Audience;
                bShowMicAndSetting = !(UserService.Instance.myUserType == UserService.UserType.Audience);
                // For the owner this becomes false. For the audience it keeps its value, so an
                // application sent before the content arrived still shows as pending.
                isApplyingMic = !bShowMicAndSetting && isApplyingMic;

                // Built from the owner's stream name; for example, an owner stream "s1" gives
                // "s1-combine".
                sAudienceStreamName_ = string.Format("{0}-combine", RoomService.Instance.sOwnerStreamName);
                LogUtils.Error(logModule_, "sAudienceStreamName_=" + sAudienceStreamName_);

                // Only the owner subscribes to per-user volumes, because only the owner computes
                // speaking flags and broadcasts them in OnUsersVolume.
                AVManager.Instance.SetInRoom(true);
                if (UserService.Instance.myUserType == UserService.UserType.Owner)
                {
                    AVManager.Instance.EventUsersVolume += OnUsersVolume;
                }
                
                Helper.InvokeOnUIAsync(() =>
                {
                    //麦位初始化
                    ObservableCollection<MicUserVM> vm = new ObservableCollection<MicUserVM>();
                    // Seats start empty. Occupants arrive later through MakeNewMicAudience on the
                    // owner, or through NotifyMicPassed and NotifyMicInfoUpdate broadcasts on
                    // other clients.
                    for (int i = 0; i < MAX_MIC_NUM; ++i)
                    {
                        vm.Add(new MicUserVM()
                        {
                            bEmpty = true
                        });
                    }
                    // The collection is replaced rather than cleared, so bindings see a new list
                    // that holds exactly MAX_MIC_NUM entries.
                    vMicUsers = vm;

                    //获取观众列表
                    InitAudienceList();

                    //更新音频流信息
                    UpdateAudioStream();

                    // Posts the still-empty seat list, so the gift panel drops seats left over
                    // from a previous room.
                    NotifyMicUpdate();

                    //通知房间音量阈值
                    AVManager.Instance.m_writePipe.NoticeMicVolume(100);

                    //是否id房主，启动通知麦上用户信息的定时器，向需要的观众端发混音请求
                    if (UserService.Instance.myUserType == UserService.UserType.Owner)
                    {
                        //更新音频流信息, message表现方式，产品定义上报所有麦上映射信息，sei观众端android不支持暂用message
                        UpdateMixStream();

                        // The owner's mic state is inferred from the current volume: any value
                        // above 0 counts as open, and 0 counts as closed.
                        bool isMicOpen = userInfo.micVolume > 0;
                        roomInfo.bOwnerMicOpen = isMicOpen;

                        // The timer is created once and reused while in the room. The null check
                        // keeps OnUpdateInfoElapsed from being attached twice if entry content
                        // arrives again.
                        if (notifyUpdateInfoTimer_ == null)
                        {
                            notifyUpdateInfoTimer_ = new System.Timers.Timer(1000 * 3);
                            notifyUpdateInfoTimer_.Elapsed += OnUpdateInfoElapsed;
                        }
                        // System.Timers.Timer raises Elapsed on a thread-pool thread.
                        // GetUpdateMicInfoJce therefore copies the seats through InvokeOnUI before
                        // reading them.
                        notifyUpdateInfoTimer_.Start();
                    }
                });

            }
            catch { }
        }

        /// <summary>
        /// Reverses OnEnterRoom: it leaves the AV room, drops the volume subscription, clears
        /// member state and stops the broadcast timer.
        /// </summary>
        private void OnExitRoom()
        {
            try
            {
                AVManager.Instance.SetInRoom(false);
                // This runs for every role, even though only the owner subscribed in OnEnterRoom.
                AVManager.Instance.EventUsersVolume -= OnUsersVolume;

                Helper.InvokeOnUIAsync(() =>
                {
                    ResetMembernfo();
                    if (notifyUpdateInfoTimer_ != null)
                    {
                        // The handler is detached before Stop and the field is nulled, so
                        // OnEnterRoom builds a new timer on the next entry.
                        notifyUpdateInfoTimer_.Elapsed -= OnUpdateInfoElapsed;
                        notifyUpdateInfoTimer_.Stop();
                        notifyUpdateInfoTimer_ = null;
                    }

                });

            }
            catch { }
        }

        /// <summary>
        /// Returns role and seat state to the defaults of a client outside any room. vMicUsers ends
        /// with zero entries, which OnNotifyMicInfoUpdate treats as not in a room and ignores.
        /// </summary>
        private void ResetMembernfo()
        {
            UserService.Instance.myUserType = UserService.UserType.Audience;
            UserService.Instance.bSelfMicBanned = false;

            bCancelMicAllEnable = false;
            isApplyingMic = false;
            vMicUsers.Clear();
            vAudienceUsers.Clear();
            vApplyMicList.Clear();
        }

        //观众进入房间
        private void OnMemberEnterRoom(List<byte> packetBytes)
        {
            // Adds a joining member to the audience list. It skips this client, the owner, and
            // anyone already seated or listed, and raises the member count only when someone is
            // actually added.
            try
            {
                var pack = WupHelper.ByteToResp<CYLANIA.JoinChatRoomNotice>(packetBytes.ToArray());
                if (pack == null)
                {
                    LogUtils.Error(logModule_, "rsp == null");
                    return;
                }

                //自己不显示
                if (pack.lUid == UserService.Instance.UserId().lUid)
                {
                    return;
                }

                //房主不显示
                if (pack.lUid == RoomService.Instance.lOwnerUid)
                {
                    return;
                }

                // The duplicate checks and the count change run together on the UI thread, so
                // repeated join notices for one uid count only once.
                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        //上麦用户列表中已有
                        if (vMicUsers.Any(vm => vm.lUid == pack.lUid))
                        {
                            return;
                        }

                        //观众列表中已有
                        if (vAudienceUsers.Any(vm => vm.lUid == pack.lUid))
                        {
                            return;
                        }

                        //观众人数++
                        RoomService.Instance.iRenqi++;

                        //创建新的观众
                        var newAudience = new AudienceVM()
                        {
                            lUid = pack.lUid,
                            sNick = pack.mpData.ContainsKey("sNick") ? pack.mpData["sNick"] : ""
                            ,
                            sAvatar = pack.mpData.ContainsKey("sAvatarUrl") ? pack.mpData["sAvatarUrl"] : ""
                        };
                        // Nick and avatar come from the notice's data map; a missing key gives an
                        // empty string instead of failing.
                        vAudienceUsers.Add(newAudience);

                        LogUtils.Log(logModule_, string.Format("new audience: lUid={0} sNick={1} sAvatar={2}",
                            newAudience.lUid,
                            newAudience.sNick,
                            newAudience.sAvatar)
                            );
                    }
                    catch { }
                });
            }
            catch { }
        }

        //观众离开房间
        private void OnMemberExitRoom(List<byte> packetBytes)
        {
            // Handles a leave notice. When iType is 1 and the uid is this client, the client was
            // removed: it becomes audience, posts ExitRoom and shows the notice text. Any other
            // nonzero iType falls through to normal removal. iType 0 with a non-empty message is
            // only logged and changes nothing.
            try
            {
                var pack = WupHelper.ByteToResp<CYLANIA.LeaveChatRoomNotice>(packetBytes.ToArray());
                if (pack == null)
                {
                    LogUtils.Error(logModule_, "rsp == null");
                    return;
                }

                //被踢
                if (pack.iType != 0)
                {
                    if (pack.iType == 1)
                    {
                        if (pack.lUid == UserService.Instance.UserId().lUid)
                        {
                            //退出房间
                            UserService.Instance.myUserType = UserService.UserType.Audience;
                            // The role is lowered before ExitRoom is posted, so handlers that run
                            // meanwhile already treat this client as audience.
                            msgBusImpl_.PostMsg(new ExitRoom());

                            Helper.InvokeOnUIAsync(() =>
                            {
                                try
                                {
                                    var msgOption = new MsgBoxOption()
                                    {
                                        MsgText = pack.sMessage,
                                        CancelVisible = false
                                    };
                                    MessageBoxVM.Instance.ShowMsgBox(msgOption);
                                }
                                catch { }

                            });
                            return;
                        }
                    }
                }
                else
                {
                    //主动退出
                    if (pack.sMessage != "")
                    {
                        LogUtils.Error(logModule_, "pack.sMessage=" + pack.sMessage);
                        return;
                    }
                }


                // The count is decremented before the uid is matched, so a leave for a uid that is
                // in no list still lowers it by one.
                Helper.InvokeOnUIAsync(() =>
                {
                    //观众人数--
                    RoomService.Instance.iRenqi--;

                    //判断是麦上用户退出还是观众退出
                    //房主退出
                    if (pack.lUid == RoomService.Instance.lOwnerUid)
                    {
                        // When the owner leaves, seated members move to the audience list with
                        // their seats cleared and this client drops to Audience. With that role,
                        // the UpdateAudioStream call below asks only for the combined stream.
                        RoomService.Instance.bOwnerOnline = false;

                        //房主离开，把在麦用户放到观众中退出
                        foreach (var m in vMicUsers)
                        {
                            if (m.bEmpty)
                            {
                                continue;
                            }
                            var newAudience = new AudienceVM()
                            {
                                lUid = m.lUid,
                                sNick = m.sNick,
                                sAvatar = m.sAvatar
                            };
                            vAudienceUsers.Add(newAudience);

                            m.Reset();//仅清理麦位，麦克风状态保持，用于房主恢复进入后恢复麦位。
                        }


                        //退出房间
                        UserService.Instance.myUserType = UserService.UserType.Audience;
                        bShowMicAndSetting = false;
                        isApplyingMic = false;

                        //这里依赖上层压流，及时调用混音接口清理使用列表，不然桌面端的混音程序会延迟一段时间退出，产生音频覆盖
                        UpdateAudioStream();

                        LogUtils.Log(logModule_, string.Format("Room owner exit, roomid={0}, roomtitle={1}, ownerid={2}, ownernick={3}",
                            RoomService.Instance.sRoomId,
                            RoomService.Instance.sRoomTitle,
                            RoomService.Instance.lOwnerUid,
                            RoomService.Instance.sOwnerNick));

                        return;
                    }


                    //发出下麦申请的用户出房间，从申请列表中移除，刷新麦位
                    foreach (var applyItem in vApplyMicList)
                    {
                        // An applicant who leaves loses the application. The loop breaks right
                        // after Remove, so the enumerator never advances over the changed
                        // collection; OnApplyMic already keeps uids unique in the list.
                        if (applyItem.lUid == pack.lUid)
                        {
                            vApplyMicList.Remove(applyItem);
                            break;
                        }
                    }

                    //是麦上用户出房间，从上麦用户中移除，插入到观众列表
                    foreach (var m in vMicUsers)
                    {
                        // A leaving speaker's seat is emptied in place. Unlike a voluntary mic
                        // cancel, the user is not added to the audience list, because they left
                        // the room.
                        if (m.lUid != pack.lUid)
                        {
                            continue;
                        }

                        m.Reset();

                        LogUtils.Log(logModule_, string.Format("Micuser exit, roomid={0}, roomtitle={1}, ownerid={2}, micuserid={3}, micusernick={4}",
                                    RoomService.Instance.sRoomId,
                                    RoomService.Instance.sRoomTitle,
                                    RoomService.Instance.lOwnerUid,
                                    m.lUid,
                                    m.sNick));

                        // Only the owner recomputes the cancel-all flag and the mix. Every client
                        // refreshes the streams it plays.
                        if (UserService.Instance.myUserType == UserService.UserType.Owner)
                        {
                            bCancelMicAllEnable = false;
                            foreach (var mm in vMicUsers)
                            {
                                if (mm.bEmpty == false)
                                {
                                    bCancelMicAllEnable = true;
                                    break;
                                }
                            }

                            UpdateMixStream();
                        }
                        UpdateAudioStream();
                        return;
                    }

                    //是观众出房间，观众列表中移除
                    foreach (var a in vAudienceUsers)
                    {
                        // A uid found in no seat is looked up in the audience list. The loop
                        // breaks right after Remove for the same enumeration reason as above.
                        if (a.lUid != pack.lUid)
                        {
                            continue;
                        }

                        vAudienceUsers.Remove(a);

                        LogUtils.Log(logModule_, string.Format("Audience user exit, roomid={0}, roomtitle={1}, ownerid={2}, audienceuserid={3}, audienceusernick={4}",
                                    RoomService.Instance.sRoomId,
                                    RoomService.Instance.sRoomTitle,
                                    RoomService.Instance.lOwnerUid,
                                    a.lUid,
                                    a.sNick));

                        break;
                    }
                });

            }
            catch { }
        }

        //麦位变更
        private void OnMicUpdateNotice(MicUpdateNotice micUpdateNotice)
        {
            try
            {
                NotifySendGiftUserInfoUpdated(micUpdateNotice);
            }
            catch { }
        }

        /// <summary>
        /// Converts a seat list into the gift panel's format: the owner comes first, then one entry
        /// for each occupied seat, labelled with its 1-based seat number.
        /// </summary>
        private void NotifySendGiftUserInfoUpdated(MicUpdateNotice micUpdateNotice)
        {
            try
            {
                // The chatview alias declared at the top selects the assembly that provides these
                // gift-panel types.
                List<chatview::VelreNex.WelriVo.JiaoYouSendGiftUserInfo> userList = new List<chatview::VelreNex.WelriVo.JiaoYouSendGiftUserInfo>();
                //房主
                var user = new chatview::VelreNex.WelriVo.JiaoYouSendGiftUserInfo()
                {
                    bIsPresenter = true,
                    sNick = RoomService.Instance.sOwnerNick,
                    lUserId = RoomService.Instance.lOwnerUid,
                    sAvatar = RoomService.Instance.sOwnerAvatarUri,
                    sSeatPos = "房主"
                };
                userList.Add(user);

                //麦上座位用户，包括逻辑上空缺的空位
                for (int i = 0; i < micUpdateNotice.micUserInfo.Count; ++i)
                {
                    // Empty seats are skipped, but the label still uses the index. For example,
                    // occupants at indices 1 and 3 get seat numbers 2 and 4, not 1 and 2.
                    if (!micUpdateNotice.micUserInfo[i].bEmpty)
                    {
                        var singerInfo = new chatview::VelreNex.WelriVo.JiaoYouSendGiftUserInfo()
                        {
                            bIsPresenter = false,
                            sNick = micUpdateNotice.micUserInfo[i].sNick,
                            lUserId = micUpdateNotice.micUserInfo[i].lUid,
                            sAvatar = micUpdateNotice.micUserInfo[i].sAvatar,
                            sSeatPos = string.Format("麦位{0}", i + 1)
                        };
                        userList.Add(singerInfo);
                    }
                }

                var notify = new chatview::VelreNex.WelriVo.JiaoYouSeatListChangeNotice()
                {
                    From = 1,
                    vUserList = userList
                };
                // Posted on the bus, so receivers get a list that no longer refers to the
                // MicUserVM objects here.
                msgBusImpl_.PostMsg(notify);
            }
            catch { }
        }

        //房间信息更新
        private void OnRoomInfoUpadte(List<byte> packetBytes)
        {
            try
            {
                // Overwrites the locally adjusted member count with the size of the server's
                // member list. Title, game name and notice keep their old values when their key is
                // missing from the data map.
                var pack = WupHelper.ByteToResp<CYLANIA.ChatRoomDetailNotice>(packetBytes.ToArray());
                if (pack == null)
                {
                    LogUtils.Error(logModule_, "rsp == null");
                    return;
                }

                RoomService.Instance.iRenqi = pack.vMember.Count;
                RoomService.Instance.sRoomTitle = pack.tRoomInfo.mpRoomData.ContainsKey("sName") ? pack.tRoomInfo.mpRoomData["sName"] : RoomService.Instance.sRoomTitle;
                RoomService.Instance.sGameName = pack.tRoomInfo.mpRoomData.ContainsKey("sGameName") ? pack.tRoomInfo.mpRoomData["sGameName"] : RoomService.Instance.sGameName;
                RoomService.Instance.sNotice = pack.tRoomInfo.mpRoomData.ContainsKey("sNotice") ? pack.tRoomInfo.mpRoomData["sNotice"] : RoomService.Instance.sNotice;
            }
            catch { }

        }

        //观众列表
        private void InitAudienceList()
        {
            // Requests the member list on entry. The reply rebuilds vAudienceUsers from scratch,
            // leaving out the owner and any uid already seated at the moment the reply is handled.
            var req = new ZENTERIX.GetHYAudioChatRoomMemberListReq()
            {
                sRoomId = RoomService.Instance.sRoomId,
                tId = UserService.Instance.UserId()
            };

            TafReq tafReq = new TafReq();
            tafReq.reqPack = WupHelper.MakeupPacket(req, "maui", "getHYAudioChatRoomMemberList");
            tafReq.OnCallRsp = tafRsp =>
            {
                // A transport failure or a nonzero return code leaves the current audience list
                // and count untouched.
                if (tafRsp.iSuccess != 0)
                {
                    return;
                }
                if (tafRsp.retCode != 0)
                {
                    return;
                }

                var rsp = WupHelper.PacketToResp<ZENTERIX.GetHYAudioChatRoomMemberListRsp>(tafRsp.rspPack);

                // A new collection replaces the old one on the UI thread, so join notices handled
                // before the reply are overwritten by the server's list.
                Helper.InvokeOnUIAsync(() =>
                {
                    //观众
                    vAudienceUsers = new ObservableCollection<AudienceVM>();
                    // The count is taken from the full reply before filtering, so it includes the
                    // owner and seated members that the loop below skips.
                    RoomService.Instance.iRenqi = rsp.vInfo.Count;
                    //麦上用户
                    foreach (var r in rsp.vInfo)
                    {
                        if (RoomService.Instance.lOwnerUid == r.lUid)
                        {
                            continue;
                        }

                        if (vMicUsers.Any(vm => vm.lUid == r.lUid))
                        {
                            continue;
                        }

                        var userInfo = new AudienceVM()
                        {
                            sAvatar = r.sAvatarUrl,
                            sNick = r.sNick,
                            lUid = r.lUid
                        };
                        vAudienceUsers.Add(userInfo);
                    }

                });
            };

            NetService.Instance.Req(tafReq);
        }

        /// <summary>
        /// Builds the full seat snapshot that the owner broadcasts: owner info from RoomService,
        /// plus one MicUserInfo per seat in seat order. Empty seats carry only bEmpty, so receivers
        /// keep the index alignment that OnNotifyMicInfoUpdate relies on.
        /// </summary>
        internal static MicUserUpdateInfo GetUpdateMicInfoJce(MemberVM vm)
        {
            var micUserUpdateInfo = new MicUserUpdateInfo();
            //房主
            var ownerInfo = new MicOwnerInfo()
            {
                lUid = RoomService.Instance.lOwnerUid,
                sAvatar = RoomService.Instance.sOwnerAvatarUri,
                sNick = RoomService.Instance.sOwnerNick,
                sStreamName = RoomService.Instance.sOwnerStreamName,
                bMicOpen = RoomService.Instance.bOwnerMicOpen,
                bSpeaking = RoomService.Instance.bOwnerSpeaking
            };
            micUserUpdateInfo.tOwnerInfo = ownerInfo;

            //观众
            micUserUpdateInfo.vInfos = new List<MicUserInfo>();
            List<MicUserVM> micUsersCopy = null;
            // The seats are copied to a list through InvokeOnUI because this runs from the timer
            // thread as well. The loop below reads the copy, not the live collection.
            Helper.InvokeOnUI(() =>
            {
                micUsersCopy = vm.vMicUsers.ToList();
            }
           );
            foreach (var microUser in micUsersCopy)
            {
                var micUserInfo = new MicUserInfo();
                if (microUser.bEmpty == true)
                {
                    micUserInfo.bEmpty = true;
                }
                else
                {
                    micUserInfo.sAvatar = microUser.sAvatar;
                    micUserInfo.lUid = microUser.lUid;
                    micUserInfo.sNick = microUser.sNick;
                    micUserInfo.sStreamName = microUser.sStreamName;
                    micUserInfo.bMicOpen = microUser.bMicOpen;
                    micUserInfo.bMicBanned = microUser.bMicBanned;
                    micUserInfo.bSpeaking = microUser.bSpeaking;
                    micUserInfo.bEmpty = false;
                }

                micUserUpdateInfo.vInfos.Add(micUserInfo);
            }

            return micUserUpdateInfo;
        }
        //====================================================
        //构造混流请求
        private string GetMixStreamJson()
        {
            // Describes the mix for the owner's cloud stream. The output goes to the audience
            // stream name. The inputs are the owner's stream when the owner is online with the mic
            // open, plus each occupied seat whose mic is open and not banned, all at volume 100
            // and in seat order.
            JsonMixTask mixTask = new JsonMixTask()
            {
                uid = UserService.Instance.UserId().lUid,
                node_type = 108,//语音房
                out_stream = new Stream()
                {
                    stream_name = sAudienceStreamName_,//观众流名是自己流名little-combine
                    codec = new Codec()
                    {
                        audio = new Audio()
                    }
                },
                timeout_internal = 180//三分钟
            };

            // With no open mic anywhere, the input list is serialised as an empty list rather than
            // left out.
            mixTask.input_stream_list = new List<MixStream>();


            if (RoomService.Instance.bOwnerMicOpen && RoomService.Instance.bOwnerOnline)
            {
                var ownerMix = new MixStream()
                {
                    content = RoomService.Instance.sOwnerStreamName,
                    volume = 100,
                    mix_type = 0,
                    type = "av_stream"
                };
                mixTask.input_stream_list.Add(ownerMix);
            }

            // A closed or banned seat stays out of the mix even though its occupant keeps the
            // seat, so banning silences a speaker for the audience without removing them.
            foreach (var m in vMicUsers.ToList())
            {
                if (m.bEmpty == false && m.bMicOpen && !m.bMicBanned)
                {
                    MixStream micMix = new MixStream()
                    {
                        content = m.sStreamName,
                        mix_type = 0,
                        type = "av_stream",
                        volume = 100,
                        z_order = 0,
                        cover_mode = 0

                    };
                    mixTask.input_stream_list.Add(micMix);
                }
            }

            return JsonSerializer.Serialize(mixTask);
        }

        /// <summary>
        /// The config sent with every mix request; it always carries the same fixed business_type.
        /// </summary>
        private string _getConfigJson()
        {
            var json = new JsonConfig()
            {
                business_type = 10
            };
            return JsonSerializer.Serialize(json);
        }

        /// <summary>
        /// Sends the mix JSON under the key "mix" in a cloud task keyed by the owner's stream name,
        /// together with the fixed config. The task is passed by ref to the write pipe.
        /// </summary>
        private void ReqMixStreamTask(string mixTaskJson)
        {
            ModulePlayerInterface.CloudStreamTaskModify task = new ModulePlayerInterface.CloudStreamTaskModify();
            task.streamName = RoomService.Instance.sOwnerStreamName;
            task.controlJson = new Dictionary<string, string>();
            task.controlJson.Add("mix", mixTaskJson);
            task.confJson = _getConfigJson();

            AVManager.Instance.m_writePipe.NoticeCloudTask(ref task);
            LogUtils.Log(logModule_, "_remixAudioReq mixTaskJson=" + mixTaskJson);
        }

        /// <summary>
        /// Builds the list of streams this client should play. The owner and speakers play the
        /// owner's stream when the owner is online, plus every occupied, open and unbanned seat,
        /// with isPusher marking their own entry. Audience clients play only the combined stream,
        /// listed under the owner's identity.
        /// </summary>
        internal ModulePlayerInterface.AudioStreams GetMicStreamsInfo()
        {

            ModulePlayerInterface.AudioStreams 
                audioStreams = new ModulePlayerInterface.AudioStreams()
                {
                    iAppid = FXService.Instance.bDevEnv ? 67 : 66,
                    lPid = 0,
                    lSid = 0,
                    lTid = 0,
                };

            audioStreams.vInfos = new List<ModulePlayerInterface.AudioStreamParam>();

            //非观众播放房主和麦上用户的流
            if (UserService.Instance.myUserType != UserService.UserType.Audience)
            {
                if (RoomService.Instance.bOwnerOnline)
                {
                    var streamOwner = new ModulePlayerInterface.AudioStreamParam()
                    {
                        isPusher = UserService.Instance.myUserType == UserService.UserType.Owner,
                        lUid = RoomService.Instance.lOwnerUid,
                        sStreamName = RoomService.Instance.sOwnerStreamName,
                        sNick = RoomService.Instance.sOwnerNick
                    };

                    audioStreams.vInfos.Add(streamOwner);
                }

                // Seat reads go through InvokeOnUI, since callers such as OnNotifyMicInfoUpdate
                // invoke this from non-UI threads.
                Helper.InvokeOnUI(() =>
                {
                    foreach (var micUser in vMicUsers)
                    {
                        if (micUser.bEmpty || micUser.bMicOpen == false || micUser.bMicBanned == true)
                        {
                            continue;
                        }

                        var streamMicUser = new ModulePlayerInterface.AudioStreamParam()
                        {
                            isPusher = micUser.lUid == UserService.Instance.UserId().lUid,
                            sStreamName = micUser.sStreamName,
                            lUid = micUser.lUid,
                            sNick = micUser.sNick
                        };

                        audioStreams.vInfos.Add(streamMicUser);
                    }
                });
            }
            else
            {
                var streamMicUser = new ModulePlayerInterface.AudioStreamParam()
                {
                    isPusher = false,
                    lUid = RoomService.Instance.lOwnerUid,
                    sNick = RoomService.Instance.sOwnerNick,
                    sStreamName = sAudienceStreamName_
                };

                // The list is replaced outright, so an audience client never plays individual
                // member streams.
                audioStreams.vInfos = new List<ModulePlayerInterface.AudioStreamParam>() { streamMicUser };
            }


            return audioStreams;

        }

        //====================================================
        //定时广播麦位状态
        private void OnUpdateInfoElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer is only started on the owner path, so this runs on the owner every 3 s.
            NotifyUpdateMicInfo();
        }

        //通知全体房间成员麦位信息
        private void NotifyUpdateMicInfo()
        {
            try
            {
                BroadcastMicUpdateInfo();
            }
            catch { }
        }


        /// <summary>
        /// Errors while building or sending the snapshot are swallowed; the next timer tick or
        /// volume change sends a fresh one.
        /// </summary>
        private void BroadcastMicUpdateInfo()
        {
            try
            {
                var jce = GetUpdateMicInfoJce(this);
                // The snapshot goes out as NotifyMicInfoUpdate, which the owner's own handler
                // ignores.
                BroadcastToAll(EAudioRoomBaseProtocol.NotifyMicInfoUpdate, WupHelper.RespToBytes(jce).ToList());
            }
            catch { }
        }

        //观众端收到广播更新麦位信息
        private void OnNotifyMicInfoUpdate(List<byte> packetbytes)
        {
            // Non-owner side of the snapshot. It applies the owner's state, then reconciles each
            // seat by index against the local seats. People who left the seats entirely move to
            // the audience, newly seated people leave it, and this client's own ban state is
            // updated before the played streams are refreshed.
            MicUserUpdateInfo pack;
            try
            {
                if (UserService.Instance.myUserType == UserService.UserType.Owner)
                {
                    return;
                }

                var input = new Wup.Jce.JceInputStream(packetbytes.ToArray());
                pack = new MicUserUpdateInfo();
                pack.ReadFrom(input);
                LogUtils.Log(logModule_, string.Format("owner_uid=>{0}", pack.tOwnerInfo.lUid));

                if (pack.vInfos == null)
                {
                    return;
                }

                // A length mismatch would make seat i point at the wrong entry, so the whole
                // packet is dropped; a null list is dropped just before this.
                if (pack.vInfos.Count != MAX_MIC_NUM)
                {
                    LogUtils.Error(logModule_, string.Format("pack.vInfos.Count={0} no equal to MAX_MIC_NUM={1}",
                        pack.vInfos.Count, MAX_MIC_NUM));
                    return;
                }

                Helper.InvokeOnUI(() =>
                {
                    try
                    {
                        // Zero seats means OnEnterRoom has not built them yet or the room was
                        // reset, so the packet is ignored.
                        if (vMicUsers.Count() == 0)
                        {
                            return;
                        }

                        RoomService.Instance.bOwnerMicOpen = pack.tOwnerInfo.bMicOpen;
                        RoomService.Instance.bOwnerSpeaking = pack.tOwnerInfo.bSpeaking;

                        List<long> micUserToBeDel = null;
                        List<AudienceVM> userToBeInsert = null;
                        for (int i = 0; i < pack.vInfos.Count; ++i)
                        {
                            // A uid of 0 is treated the same as bEmpty, so such a seat is cleared
                            // locally whatever its other fields say.
                            if (pack.vInfos[i].lUid == 0 || pack.vInfos[i].bEmpty)
                            {
                                //下麦用户
                                if (!vMicUsers[i].bEmpty)
                                {
                                    // A departing occupant joins the audience only if their uid
                                    // appears nowhere in the new seat list. For example, if uid 7
                                    // leaves seat 2 but appears in seat 4, uid 7 is not added to
                                    // the audience.
                                    if (pack.vInfos.All(newMicUser => newMicUser.lUid != vMicUsers[i].lUid)) //不是下麦后转成观众的
                                    {
                                        userToBeInsert = userToBeInsert ?? new List<AudienceVM>();
                                        var audience = new AudienceVM()
                                        {
                                            lUid = vMicUsers[i].lUid,
                                            sNick = vMicUsers[i].sNick,
                                            sAvatar = vMicUsers[i].sAvatar
                                        };
                                        userToBeInsert.Add(audience);
                                    }

                                    vMicUsers[i].Reset();
                                }

                                continue;
                            }

                            //上麦用户
                            if (vMicUsers[i].bEmpty) //空麦位
                            {
                                // The newly seated uid is removed from the audience after the
                                // loop, so vAudienceUsers is not changed while seats are still
                                // being reconciled.
                                micUserToBeDel = micUserToBeDel ?? new List<long>();
                                micUserToBeDel.Add(pack.vInfos[i].lUid);
                            }
                            else
                            {
                                if (pack.vInfos[i].lUid != vMicUsers[i].lUid) //该麦位换人了
                                {
                                    if (pack.vInfos.All(newMicUser => newMicUser.lUid != vMicUsers[i].lUid)) //新上来的用户不是转成观众的
                                    {
                                        userToBeInsert = userToBeInsert ?? new List<AudienceVM>();
                                        var audience = new AudienceVM()
                                        {
                                            lUid = vMicUsers[i].lUid,
                                            sNick = vMicUsers[i].sNick,
                                            sAvatar = vMicUsers[i].sAvatar
                                        };
                                        userToBeInsert.Add(audience);
                                    }
                                }
                            }

                            //不管是不是换人了，都需要替换当前使用的内容
                            vMicUsers[i].lUid = pack.vInfos[i].lUid;
                            // These fields are overwritten even for the same occupant, which is
                            // how speaking, mic-open and ban flags reach non-owner clients with
                            // every snapshot.
                            vMicUsers[i].sStreamName = pack.vInfos[i].sStreamName;
                            vMicUsers[i].bEmpty = pack.vInfos[i].bEmpty;
                            vMicUsers[i].bMicOpen = pack.vInfos[i].bMicOpen;
                            vMicUsers[i].bMicBanned = pack.vInfos[i].bMicBanned;
                            vMicUsers[i].bSpeaking = pack.vInfos[i].bSpeaking;
                            vMicUsers[i].sAvatar = pack.vInfos[i].sAvatar;
                            vMicUsers[i].sNick = pack.vInfos[i].sNick;

                            //上麦用户
                            if (vMicUsers[i].lUid == UserService.Instance.UserId().lUid)
                            {
                                //麦克风解除禁言
                                if (userInfo.bSelfMicBanned && vMicUsers[i].bMicBanned == false)
                                {
                                    // Lifting the ban restores micVolumeOld through
                                    // ChangeMicVolume, which also updates the write pipe. A new
                                    // ban only sets micVolume to 0 and raises the flag.
                                    userInfo.bSelfMicBanned = false;
                                    ChangeMicVolume(userInfo.micVolumeOld);
                                }
                                //麦克风被禁言
                                else if (vMicUsers[i].bMicBanned)
                                {
                                    userInfo.micVolume = 0;
                                    userInfo.bSelfMicBanned = true;
                                }
                            }
                        }

                        //有麦位该上人，清除观众端的人
                        if (micUserToBeDel != null)
                        {
                            // Each inner loop breaks right after Remove, so no enumerator
                            // continues over a changed collection.
                            foreach (var uid in micUserToBeDel)
                            {
                                foreach (var a in vAudienceUsers)
                                {
                                    if (a.lUid == uid)
                                    {
                                        vAudienceUsers.Remove(a);
                                        break;
                                    }
                                }
                            }
                        }

                        //刚下麦的要清理一下，如果已经在观众列表中则不添加
                        if (userToBeInsert != null)
                        {
                            foreach (var removeItem in userToBeInsert)
                            {
                                // A returning user who is already in the audience list, for
                                // example from a join notice, is not added twice.
                                if (vAudienceUsers.All(audience => audience.lUid != removeItem.lUid))
                                {
                                    vAudienceUsers.Add(removeItem);
                                }
                            }
                        }

                        // Posts the reconciled seats on the bus for the gift panel.
                        NotifyMicUpdate();
                    }
                    catch { }

                });

                // This runs outside the UI lambda; GetMicStreamsInfo fetches the seats through
                // InvokeOnUI itself.
                UpdateAudioStream();
            }
            catch { }
        }

        //房主广播上麦申请被通过
        private void OnNotifyMicPassed(List<byte> packetBytes)
        {
            // Broadcast from the owner after seating someone. Each non-owner client puts the
            // member in its first empty seat locally. If the member is this client, it becomes
            // Speaker, shows the mic controls, clears the pending flag and sees a toast.
            MicUserInfo pack;
            try
            {
                var input = new Wup.Jce.JceInputStream(packetBytes.ToArray());
                pack = new MicUserInfo();
                pack.ReadFrom(input);

                // The owner check here uses room ownership rather than myUserType, unlike most
                // handlers in this class.
                if (RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                {
                    return;
                }

                LogUtils.Log(logModule_, string.Format("uid=>{0} streamName=>{1} nick=>{2}",
                    pack.lUid, pack.sStreamName, pack.sNick));

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        //已经在麦位上（比如房主直接将观众上麦）
                        if (vMicUsers.Any(vm => vm.lUid == pack.lUid))
                        {
                            LogUtils.Error(logModule_, string.Format("uid=>{0} nick=>{1}, already has mic", pack.lUid, pack.sNick));
                            return;
                        }

                        // The first empty seat in local list order is used, which can differ from
                        // the owner's seat. The next full snapshot from the owner overwrites every
                        // seat by index and realigns the positions.
                        bool isMicPosFull = true;
                        //将该用户放到一个空余的麦位上
                        foreach (var m in vMicUsers)
                        {
                            if (m.bEmpty)
                            {
                                m.bEmpty = false;
                                m.sNick = pack.sNick;
                                m.sStreamName = pack.sStreamName;
                                m.lUid = pack.lUid;
                                m.sAvatar = pack.sAvatar;
                                m.bMicOpen = pack.bMicOpen;
                                if (m.lUid == UserService.Instance.UserId().lUid)
                                {
                                    UserService.Instance.myUserType = UserService.UserType.Speaker;
                                    bShowMicAndSetting = true;
                                    isApplyingMic = false;

                                    var toast = new Toast();
                                    toast.SetOwner(Window.GetWindow(memberCtrl_));
                                    toast.SetContent("你已上麦");
                                    toast.Show();
                                }

                                isMicPosFull = false;
                                break;
                            }
                        }

                        //从vAudienceUser中移除该用户
                        if (!isMicPosFull)
                        {
                            // This runs only when a seat was filled; otherwise nothing changes and
                            // the member stays in the audience list.
                            foreach (var audience in vAudienceUsers)
                            {
                                if (audience.lUid == pack.lUid)
                                {
                                    vAudienceUsers.Remove(audience);
                                    break;
                                }
                            }
                            //更新音频流信息, 广播当前麦克风对应的流
                            UpdateAudioStream();
                            NotifyMicUpdate();
                        }
                    }
                    catch { }
                });
            }
            catch { }
        }

        /// <summary>
        /// Converts every seat, empty ones included, into a MicUpdateNotice on the bus, so
        /// receivers keep the seat positions.
        /// </summary>
        private void NotifyMicUpdate()
        {
            List<MicUserInfo> micUserInfo = new List<MicUserInfo>();

            foreach (MicUserVM micUser in vMicUsers)
            {
                var singerInfo = new MicUserInfo()
                {
                    bEmpty = micUser.bEmpty,
                    lUid = micUser.lUid,
                    sNick = micUser.sNick,
                    sStreamName = micUser.sStreamName,
                    sAvatar = micUser.sAvatar,
                    bMicBanned = micUser.bMicBanned,
                    bMicOpen = micUser.bMicOpen,
                    bSpeaking = micUser.bSpeaking
                };
                micUserInfo.Add(singerInfo);
            }

            var micUpdateNotice = new MicUpdateNotice()
            {
                micUserInfo = micUserInfo
            };
            msgBusImpl_.PostMsg(micUpdateNotice);
        }

        //房主收到观众的上麦申请
        private void OnApplyMic(List<byte> packetbytes)
        {
            // Owner only. It records an application from a member, at most once per uid; repeated
            // applications are logged and ignored.
            try
            {
                if (UserService.Instance.myUserType != UserService.UserType.Owner)
                {
                    LogUtils.Error(logModule_, "MyUserType != UserType.Owner");
                    return;
                }

                if (packetbytes == null)
                {
                    LogUtils.Error(logModule_, "packetbytes == null");
                    return;
                }

                Wup.Jce.JceInputStream input;
                input = new Wup.Jce.JceInputStream(packetbytes.ToArray());
                MicUserInfo pack;
                pack = new MicUserInfo();
                pack.ReadFrom(input);
                LogUtils.Log(logModule_, string.Format("uid=>{0} streamName=>{1} nick=>{2} sAvatar={3}",
                    pack.lUid, pack.sStreamName, pack.sNick, pack.sAvatar));

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        var newItem = new ApplyMicListItem()
                        {
                            lUid = pack.lUid,
                            sAvatarUri = pack.sAvatar,
                            sNick = pack.sNick,
                            sStreamName = pack.sStreamName,
                            bMicOpened = pack.bMicOpen
                        };
                        // The duplicate check runs on the UI thread together with Add, so two
                        // quick applications from one uid cannot both get in.
                        if (vApplyMicList.Any(applyItem => applyItem.lUid == pack.lUid))
                        {
                            LogUtils.Log(logModule_, string.Format("Repeat apply mic, uid={0}, nick={1}",
                                pack.lUid, pack.sNick));
                            return;
                        }

                        vApplyMicList.Add(newItem);
                    }
                    catch { }
                });

            }
            catch { }
        }

        //房主拒绝，需要主动通知到发送上麦请求的一方
        private void OnNotifyMicRejected(List<byte> packetBytes)
        {
            // Non-owner side of a refusal. Only the applicant reacts: it clears its pending flag
            // and shows a message.
            try
            {
                if (UserService.Instance.myUserType == UserService.UserType.Owner)
                {
                    return;
                }
                var input = new Wup.Jce.JceInputStream(packetBytes.ToArray());
                var pack = new MicUserInfo();
                pack.ReadFrom(input);

                //我发的申请上麦被拒绝了，提示我
                if (pack.lUid == UserService.Instance.UserId().lUid)
                {
                    isApplyingMic = false;

                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            var msgOption = new MsgBoxOption()
                            {
                                MsgText = "房主已拒绝了你的上麦申请",
                                CancelVisible = false
                            };
                            MessageBoxVM.Instance.ShowMsgBox(msgOption);
                        }
                        catch { }
                    });
                }
            }
            catch { }
        }

        //申请上麦
        public void ApplyMic()
        {
            // The flag is the only local record of the request. The owner's OnApplyMic builds its
            // list entry from the unicast below.
            try
            {
                if (UserService.Instance.myUserType == UserService.UserType.Owner)
                {
                    return;
                }
                //当麦位已满时收不到拒绝消息
                isApplyingMic = true;

                UnicastApplyMic();
            }
            catch { }
        }

        //单播
        private void UnicastApplyMic()
        {
            // Unicasts this client's identity and stream to the owner. The mic-open flag sent is
            // whether the current volume is above 0.
            try
            {
                var pack = new MicUserInfo()
                {
                    sNick = UserService.Instance.sNick,
                    lUid = UserService.Instance.UserId().lUid,
                    sAvatar = UserService.Instance.sAvatar,
                    sStreamName = UserService.Instance.sStreamName,
                    bMicOpen = UserService.Instance.micVolume > 0
                };
                UnicastToMember(RoomService.Instance.lOwnerUid,
                    EAudioRoomBaseProtocol.ApplyMic,
                    WupHelper.RespToBytes(pack).ToList());
            }
            catch { }
        }

        //取消上麦申请
        public void CancelApplyMic()
        {
            // The pending flag is cleared locally before the owner is told, so the UI reverts even
            // if the unicast fails.
            try
            {
                if (UserService.Instance.myUserType == UserService.UserType.Owner)
                {
                    return;
                }

                isApplyingMic = false;
                UnicastCancelApplyMic();
            }
            catch { }
        }

        private void UnicastCancelApplyMic()
        {
            try
            {
                var pack = new MicUserInfo()
                {
                    sNick = UserService.Instance.sNick,
                    lUid = UserService.Instance.UserId().lUid,
                    sAvatar = UserService.Instance.sAvatar,
                    sStreamName = UserService.Instance.sStreamName,
                    bMicOpen = UserService.Instance.micVolume > 0
                };
                UnicastToMember(RoomService.Instance.lOwnerUid,
                    EAudioRoomBaseProtocol.CancelApplyMic,
                    WupHelper.RespToBytes(pack).ToList());
            }
            catch { }
        }

        //关闭麦克风
        public void CloseMic()
        {
            // The owner closes its own mic directly: it sets volume 0, refreshes streams and mix,
            // then broadcasts the closed state. A speaker instead marks its seat closed, sets
            // volume 0 and sends a request to the owner, who broadcasts the result.
            try
            {
                if (UserService.Instance.myUserType != UserService.UserType.Owner && UserService.Instance.myUserType != UserService.UserType.Speaker)
                {
                    return;
                }

                if (UserService.Instance.myUserType == UserService.UserType.Owner)
                {
                    RoomService.Instance.bOwnerMicOpen = false;

                    MicUserInfo micUser = new MicUserInfo()
                    {
                        lUid = RoomService.Instance.lOwnerUid,
                        sNick = RoomService.Instance.sOwnerNick,
                        sStreamName = RoomService.Instance.sOwnerStreamName,
                        sAvatar = RoomService.Instance.sOwnerAvatarUri,
                        bMicOpen = false,
                        bMicBanned = false,
                        bSpeaking = false,
                        bEmpty = false
                    };

                    LogUtils.Log(logModule_, string.Format("owner close mic, uid={0} nick={1}",
                        RoomService.Instance.lOwnerUid, RoomService.Instance.sOwnerNick));

                    ChangeMicVolume(0);
                    UpdateAudioStream();
                    UpdateMixStream();
                    BroadcastMicClosed(micUser);
                }
                else
                {
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            // Only a client that actually holds a seat mutes and notifies the
                            // owner; a Speaker role without a matching seat does nothing.
                            bool bIsMicUser = false;
                            foreach (var m in vMicUsers)
                            {
                                if (m.lUid == UserService.Instance.UserId().lUid)
                                {
                                    m.bMicOpen = false;
                                    bIsMicUser = true;
                                    break;
                                }
                            }

                            if (bIsMicUser)
                            {
                                LogUtils.Log(logModule_, string.Format("user close mic, uid={0} nick={1}",
                                    UserService.Instance.UserId().lUid, UserService.Instance.sNick));

                                ChangeMicVolume(0);
                                UnicastCloseMic();
                            }
                        }
                        catch { }
                    });


                }
            }
            catch { }
        }


        private void UnicastCloseMic()
        {
            //通知老板，这里本来是直接修改VM，根据需要可以接收老板广播后再修改
            try
            {
                // The owner rebroadcasts this packet unchanged as NotifyMicClosed, so receivers
                // get exactly these fields.
                var pack = new MicUserInfo()
                {
                    sNick = UserService.Instance.sNick,
                    lUid = UserService.Instance.UserId().lUid,
                    sAvatar = UserService.Instance.sAvatar,
                    sStreamName = UserService.Instance.sStreamName,
                    bEmpty = false,
                    bSpeaking = false,
                    bMicOpen = false
                };

                LogUtils.Log(logModule_, string.Format("uid={0} nick={1}",
                    pack.lUid,
                    pack.sNick));

                UnicastToMember(RoomService.Instance.lOwnerUid,
                    EAudioRoomBaseProtocol.CloseMic,
                    WupHelper.RespToBytes(pack).ToList());
            }
            catch { }
        }

        //收到用户的关麦请求
        private void OnCloseMic(List<byte> packetBytes)
        {
            // Owner side of a speaker's close request. The seat is matched by uid, and only when
            // it is found are streams and mix refreshed and the request rebroadcast.
            MicUserInfo pack;
            try
            {
                //参数检测
                if (UserService.Instance.myUserType != UserService.UserType.Owner)
                {
                    LogUtils.Error(logModule_, "not owner");
                    return;
                }

                var input = new Wup.Jce.JceInputStream(packetBytes.ToArray());
                pack = new MicUserInfo();
                pack.ReadFrom(input);

                LogUtils.Log(logModule_, string.Format("uid={0} nick={1}",
                    pack.lUid,
                    pack.sNick));

                Helper.InvokeOnUIAsync(() =>
                {
                    bool bExist = false;
                    foreach (var m in vMicUsers)
                    {
                        if (m.lUid == pack.lUid)
                        {
                            m.bMicOpen = false;
                            bExist = true;
                            break;
                        }
                    }

                    if (bExist)
                    {
                        //通知已上麦的成员
                        UpdateAudioStream();
                        UpdateMixStream();
                        BroadcastMicClosed(pack);
                    }
                });
            }
            catch { }
        }

        /// <summary>
        /// Both the owner's own close and a forwarded speaker request end here.
        /// </summary>
        private void BroadcastMicClosed(MicUserInfo micUser)
        {
            LogUtils.Log(logModule_, string.Format("uid={0} nick={1}",
                micUser.lUid,
                micUser.sNick));

            BroadcastToAll(EAudioRoomBaseProtocol.NotifyMicClosed, WupHelper.RespToBytes(micUser).ToList());
        }

        /// <summary>
        /// Non-owner side of a closed mic. The owner's state lives in RoomService and a speaker's
        /// state in its seat; streams are refreshed only when a match was found.
        /// </summary>
        private void OnNotifyMicClosed(List<byte> packetBytes)
        {
            MicUserInfo pack;
            try
            {
                if (UserService.Instance.myUserType == UserService.UserType.Owner)
                {
                    return;
                }

                var input = new Wup.Jce.JceInputStream(packetBytes.ToArray());
                pack = new MicUserInfo();
                pack.ReadFrom(input);

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        bool bExist = false;
                        
                        if (pack.lUid == RoomService.Instance.lOwnerUid)
                        {
                            RoomService.Instance.bOwnerMicOpen = false;
                            bExist = true;
                        }
                        else
                        {
                            foreach (var item in vMicUsers)
                            {
                                if (item.lUid == pack.lUid)
                                {
                                    item.bMicOpen = false;
                                    bExist = true;
                                    break;
                                }
                            }
                        }

                        if (bExist)
                        {
                            UpdateAudioStream();
                        }
                    }
                    catch { }
                });
            }
            catch { }
        }

        /// <summary>
        /// The owner bans a speaker's mic: it flags the seat as banned, refreshes streams and mix,
        /// and broadcasts the ban. A uid that holds no seat does nothing.
        /// </summary>
        public void CloseAudienceMic(long uid)
        {
            try
            {
                LogUtils.Log(logModule_, string.Format("uid={0}", uid));
                //参数检测
                if (UserService.Instance.myUserType != UserService.UserType.Owner)
                {
                    LogUtils.Error(logModule_, string.Format("uid={0} isnot roomowner, ownerid={1}",
                        UserService.Instance.UserId().lUid,
                        RoomService.Instance.lOwnerUid));
                    return;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    foreach (var m in vMicUsers)
                    {
                        if (m.lUid != uid)
                        {
                            continue;
                        }
                        m.bMicBanned = true;

                        var micUser = new MicUserInfo()
                        {
                            sNick = m.sNick,
                            lUid = m.lUid,
                            sAvatar = m.sAvatar,
                            sStreamName = m.sStreamName,
                            bEmpty = false,
                            bSpeaking = false,
                            bMicOpen = true,
                            bMicBanned = true
                        };

                        // The broadcast reports the mic as open and banned, whatever the speaker's
                        // own setting was.
                        UpdateAudioStream();
                        UpdateMixStream();
                        BroadcastMicBanned(micUser);

                        break;
                    }

                });
            }
            catch { }
        }


        //广播麦位禁言
        private void BroadcastMicBanned(MicUserInfo micUser)
        {
            LogUtils.Log(logModule_, string.Format("uid={0} nick={1}",
                micUser.lUid,
                micUser.sNick));

            BroadcastToAll(EAudioRoomBaseProtocol.NotifyMicBanned, WupHelper.RespToBytes(micUser).ToList());
        }

        //观众端收到房主通知当前已被禁言
        private void OnNotifyMicBanned(List<byte> packetBytes)
        {
            // Receiver side of a ban. It flags the seat, and for this client's own seat it records
            // the ban and sets micVolume to 0, leaving micVolumeOld for the later unban.
            MicUserInfo pack;
            try
            {
                //房主不处理
                if (UserService.Instance.myUserType == UserService.UserType.Owner)
                {
                    return;
                }

                var input = new Wup.Jce.JceInputStream(packetBytes.ToArray());
                pack = new MicUserInfo();
                pack.ReadFrom(input);

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        bool bExist = false;
                        foreach (var m in vMicUsers)
                        {
                            if (m.lUid == pack.lUid)
                            {
                                m.bMicBanned = true;
                                bExist = true;

                                //自己被禁言
                                if (m.lUid == UserService.Instance.UserId().lUid)
                                {
                                    UserService.Instance.bSelfMicBanned = true;
                                    UserService.Instance.micVolume = 0;
                                }

                                break;
                            }
                        }

                        if (bExist)
                        {
                            UpdateAudioStream();
                        }
                    }
                    catch { }
                });

            }
            catch { }
        }

        /// <summary>
        /// 开启麦克风
        /// </summary>
        public void OpenMic()
        {
            // Mirror of CloseMic. The owner restores micVolumeOld and broadcasts NotifyMicOpened.
            // A speaker marks its seat open, restores the volume and sends a request to the owner.
            try
            {
                if (UserService.Instance.myUserType != UserService.UserType.Owner && UserService.Instance.myUserType != UserService.UserType.Speaker)
                {
                    return;
                }

                if (UserService.Instance.myUserType == UserService.UserType.Owner)
                {
                    RoomService.Instance.bOwnerMicOpen = true;
                    var micUser = new MicUserInfo()
                    {
                        lUid = RoomService.Instance.lOwnerUid,
                        sNick = RoomService.Instance.sOwnerNick,
                        sStreamName = RoomService.Instance.sOwnerStreamName,
                        sAvatar = RoomService.Instance.sOwnerAvatarUri,
                        bMicOpen = true,
                        bMicBanned = false,
                        bSpeaking = false,
                        bEmpty = false
                    };

                    LogUtils.Log(logModule_, string.Format("owner open mic, uid={0} nick={1}",
                        RoomService.Instance.lOwnerUid, RoomService.Instance.sOwnerNick));

                    ChangeMicVolume(UserService.Instance.micVolumeOld);
                    UpdateAudioStream();
                    UpdateMixStream();
                    BroadcastMicOpened(micUser);
                }
                else
                {
                    // Unlike CloseMic, this speaker path uses InvokeOnUI rather than
                    // InvokeOnUIAsync.
                    Helper.InvokeOnUI(() =>
                    {
                        try
                        {
                            bool bIsMicUser = false;
                            foreach (var m in vMicUsers)
                            {
                                if (m.lUid == UserService.Instance.UserId().lUid)
                                {
                                    m.bMicOpen = true;
                                    bIsMicUser = true;
                                    break;
                                }
                            }

                            if (bIsMicUser)
                            {
                                LogUtils.Log(logModule_, string.Format("user open mic, uid={0} nick={1}",
                                UserService.Instance.UserId().lUid, UserService.Instance.sNick));
                                ChangeMicVolume(UserService.Instance.micVolumeOld);
                                UnicastOpenMic();
                            }
                        }
                        catch { }
                    });
                    
                }
            }
            catch { }
        }

        private void BroadcastMicOpened(MicUserInfo micUser)
        {
            LogUtils.Log(logModule_, string.Format("uid={0} nick={1}",
                micUser.lUid,
                micUser.sNick));
            BroadcastToAll(EAudioRoomBaseProtocol.NotifyMicOpened, WupHelper.RespToBytes(micUser).ToList());
        }

        /// <summary>
        /// The owner's OnOpenMic matches the seat by this uid and rebroadcasts the packet
        /// unchanged.
        /// </summary>
        private void UnicastOpenMic()
        {
            try
            {
                var micUser = new MicUserInfo()
                {
                    sNick = UserService.Instance.sNick,
                    lUid = UserService.Instance.UserId().lUid,
                    sAvatar = UserService.Instance.sAvatar,
                    sStreamName = UserService.Instance.sStreamName,
                    bEmpty = false,
                    bSpeaking = false,
                    bMicOpen = true
                };

                LogUtils.Log(logModule_, string.Format("uid={0} nick={1}",
                    micUser.lUid,
                    micUser.sNick));

                UnicastToMember(RoomService.Instance.lOwnerUid,
                    EAudioRoomBaseProtocol.OpenMic,
                    WupHelper.RespToBytes(micUser).ToList());

            }
            catch { }
        }

        /// <summary>
        /// Owner side of a speaker's open request. The seat is only marked open and any ban stays
        /// in place; the packet is rebroadcast unchanged.
        /// </summary>
        private void OnOpenMic(List<byte> packetBytes)
        {
            MicUserInfo pack;
            try
            {
                //参数检测
                if (UserService.Instance.myUserType != UserService.UserType.Owner)
                {
                    LogUtils.Error(logModule_, "not owner");
                    return;
                }

                var input = new Wup.Jce.JceInputStream(packetBytes.ToArray());
                pack = new MicUserInfo();
                pack.ReadFrom(input);

                LogUtils.Log(logModule_, string.Format("uid={0} nick={1}",
                    pack.lUid,
                    pack.sNick));

                Helper.InvokeOnUIAsync(() =>
                {
                    bool bExist = false;
                    foreach (var m in vMicUsers)
                    {
                        if (m.lUid == pack.lUid)
                        {
                            m.bMicOpen = true;
                            bExist = true;
                            break;
                        }
                    }

                    if (bExist)
                    {
                        //通知已上麦的成员
                        UpdateAudioStream();
                        UpdateMixStream();
                        BroadcastMicOpened(pack);
                    }
                });
            }
            catch { }
        }

        /// <summary>
        /// Same structure as OnNotifyMicClosed, with the flag set to open instead of closed.
        /// </summary>
        private void OnNotifyMicOpened(List<byte> packetBytes)
        {
            MicUserInfo pack;
            try
            {
                //房主已经处理
                if (UserService.Instance.myUserType == UserService.UserType.Owner)
                {
                    return;
                }

                var input = new Wup.Jce.JceInputStream(packetBytes.ToArray());
                pack = new MicUserInfo();
                pack.ReadFrom(input);

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        bool bExist = false;
                        if (pack.lUid == RoomService.Instance.lOwnerUid)
                        {
                            RoomService.Instance.bOwnerMicOpen = true;
                            bExist = true;
                        }
                        else
                        {
                            foreach (var item in vMicUsers)
                            {
                                if (item.lUid == pack.lUid)
                                {
                                    item.bMicOpen = true;
                                    bExist = true;
                                    break;
                                }
                            }
                        }

                        if (bExist)
                        {
                            UpdateAudioStream();
                        }
                    }
                    catch { }
                });
            }
            catch { }
        }


        //房主打开观众的禁言
        public void OpenAudienceMic(long uid)
        {
            // The owner lifts a ban. A seat that is neither open nor banned belongs to a speaker
            // who closed the mic themselves, so the owner only gets a message and nothing is sent.
            try
            {
                LogUtils.Log(logModule_, string.Format("uid={0}", uid));
                //参数检测
                if (UserService.Instance.myUserType != UserService.UserType.Owner)
                {
                    LogUtils.Error(logModule_, string.Format("uid={0} isnot roomowner, ownerid={1}",
                        UserService.Instance.UserId().lUid,
                        RoomService.Instance.lOwnerUid));
                    return;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    foreach (var m in vMicUsers)
                    {
                        if (m.lUid != uid)
                        {
                            continue;
                        }

                        if (m.bMicOpen == false && m.bMicBanned == false) //没有开麦且不是禁用以批
                        {
                            var msgOption = new MsgBoxOption()
                            {
                                MsgText = "此观众已闭麦，无法开启",
                                CancelVisible = false
                            };
                            MessageBoxVM.Instance.ShowMsgBox(msgOption);
                            return;
                        }

                        // The broadcast states that the mic is open, although the seat's own
                        // bMicOpen is not changed here.
                        m.bMicBanned = false;

                        MicUserInfo pack = new MicUserInfo()
                        {
                            sNick = m.sNick,
                            lUid = m.lUid,
                            sAvatar = m.sAvatar,
                            sStreamName = m.sStreamName,
                            bEmpty = false,
                            bSpeaking = false,
                            bMicOpen = true,
                            bMicBanned = false
                        };

                        UpdateAudioStream();
                        UpdateMixStream();
                        BroadcastMicBanDismissed(pack);

                        break;
                    }
                });
            }
            catch { }
        }

        private void BroadcastMicBanDismissed(MicUserInfo micUser)
        {
            LogUtils.Log(logModule_, string.Format("uid={0} nick={1}",
                micUser.lUid,
                micUser.sNick));

            BroadcastToAll(EAudioRoomBaseProtocol.NotifyMicBanDismissed, WupHelper.RespToBytes(micUser).ToList());
        }

        /// <summary>
        /// Owner side of a cancelled application: the entry with the sender's uid is removed from
        /// the list.
        /// </summary>
        private void OnCancelApplyMic(List<byte> packetBytes)
        {
            try
            {
                //参数检测
                if (UserService.Instance.myUserType != UserService.UserType.Owner)
                {
                    LogUtils.Error(logModule_, "MyUserType != UserType.Owner");
                    return;
                }

                if (packetBytes == null)
                {
                    LogUtils.Error(logModule_, "packetbytes == null");
                    return;
                }

                Wup.Jce.JceInputStream input;
                input = new Wup.Jce.JceInputStream(packetBytes.ToArray());
                MicUserInfo pack;
                pack = new MicUserInfo();
                pack.ReadFrom(input);
                LogUtils.Log(logModule_, string.Format("uid=>{0} streamName=>{1} nick=>{2} sAvatar={3}",
                    pack.lUid, pack.sStreamName, pack.sNick, pack.sAvatar));

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        foreach (var item in vApplyMicList)
                        {
                            if (item.lUid == pack.lUid)
                            {
                                vApplyMicList.Remove(item);
                            }
                        }
                    }
                    catch { }
                });
            }
            catch { }
        }


        /// <summary>
        /// Receiver side of an unban. For this client it clears the ban flag and restores
        /// micVolumeOld through ChangeMicVolume, which also notifies the write pipe.
        /// </summary>
        private void OnNotifyMicBanDismissed(List<byte> packetBytes)
        {
            MicUserInfo pack;
            try
            {
                //房主已经处理
                if (UserService.Instance.myUserType == UserService.UserType.Owner)
                {
                    return;
                }

                var input = new Wup.Jce.JceInputStream(packetBytes.ToArray());
                pack = new MicUserInfo();
                pack.ReadFrom(input);

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        bool bExist = false;
                        foreach (var m in vMicUsers)
                        {
                            if (m.lUid == pack.lUid)
                            {
                                m.bMicBanned = false;
                                bExist = true;

                                //自己解除禁言
                                if (m.lUid == UserService.Instance.UserId().lUid)
                                {
                                    UserService.Instance.bSelfMicBanned = false;
                                    ChangeMicVolume(UserService.Instance.micVolumeOld);
                                }

                                break;
                            }
                        }

                        if (bExist)
                        {
                            UpdateAudioStream();
                        }
                    }
                    catch { }
                });
            }
            catch { }
        }

        //观众取消上麦
        public void CancelMic()
        {
            // Only a Speaker may leave a seat this way. The request is built from this client's
            // seat and sent to the owner; local state changes only when the resulting
            // NotifyMicCancelled broadcast arrives.
            try
            {
                if (UserService.Instance.myUserType != UserService.UserType.Speaker)
                {
                    LogUtils.Error(logModule_, string.Format("uid={0} isnot micuser, nick={1}",
                        UserService.Instance.UserId().lUid, UserService.Instance.sNick));
                    return;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        foreach (var m in vMicUsers)
                        {
                            if (m.lUid == UserService.Instance.UserId().lUid)
                            {
                                LogUtils.Log(logModule_, string.Format("user cancel mic, uid={0} nick={1}",
                                    m.lUid, m.sNick));

                                MicUserInfo micUser = new MicUserInfo()
                                {
                                    lUid = m.lUid,
                                    sNick = m.sNick,
                                    sStreamName = m.sStreamName,
                                    sAvatar = m.sAvatar,
                                    bMicOpen = m.bMicOpen,
                                    bMicBanned = m.bMicBanned,
                                    bSpeaking = m.bSpeaking,
                                    bEmpty = false
                                };
                                UnicastCancelMic(micUser);
                                break;
                            }
                        }
                    }
                    catch { }
                });
            }
            catch { }
        }
        //观众端取消上麦，通知房主
        private void UnicastCancelMic(MicUserInfo micUser)
        {
            // The owner's OnCancelMic matches the seat by this uid and reuses the nick and avatar
            // for the audience entry.
            try
            {
                LogUtils.Log(logModule_, string.Format("uid={0} nick={1}",
                    micUser.lUid,
                    micUser.sNick));

                UnicastToMember(RoomService.Instance.lOwnerUid,
                    EAudioRoomBaseProtocol.CancelMic,
                    WupHelper.RespToBytes(micUser).ToList());
            }
            catch { }
        }

        /// <summary>
        /// Owner side of a voluntary leave. It clears the seat, moves the member to the audience,
        /// refreshes streams and mix, and broadcasts a non-forced cancel.
        /// </summary>
        private void OnCancelMic(List<byte> packetBytes)
        {
            MicUserInfo pack;
            try
            {
                //参数检测
                if (UserService.Instance.myUserType != UserService.UserType.Owner)
                {
                    LogUtils.Error(logModule_, "not owner");
                    return;
                }

                var input = new Wup.Jce.JceInputStream(packetBytes.ToArray());
                pack = new MicUserInfo();
                pack.ReadFrom(input);

                LogUtils.Log(logModule_, string.Format("uid={0} nick={1}",
                    pack.lUid,
                    pack.sNick));

                Helper.InvokeOnUIAsync(() =>
                {
                    bool bExist = false;
                    foreach (var m in vMicUsers)
                    {
                        if (m.lUid == pack.lUid)
                        {
                            m.Reset();
                            bExist = true;
                            break;
                        }
                    }

                    if (bExist)
                    {
                        AudienceVM audienceItem = new AudienceVM()
                        {
                            lUid = pack.lUid,
                            sNick = pack.sNick,
                            sAvatar = pack.sAvatar
                        };
                        vAudienceUsers.Add(audienceItem);
                        //通知剩余上麦的成员
                        UpdateAudioStream();
                        UpdateMixStream();
                        //向passed广播
                        BroadcastMicCancelled(pack, false);

                        // Posts the updated seats for the gift panel.
                        NotifyMicUpdate();
                    }
                });
            }
            catch { }
        }


        /// <summary>
        /// Wraps the member with a forced flag. Receivers show the removal message only when forced
        /// is true and the member is themselves.
        /// </summary>
        private void BroadcastMicCancelled(MicUserInfo micUser, bool forced)
        {
            LogUtils.Log(logModule_, string.Format("uid={0} nick={1} forced={2}",
                micUser.lUid,
                micUser.sNick,
                forced));

            var data = new MicCancelledNotice()
            {
                bForced = forced,
                micUser = micUser
            };
            BroadcastToAll(EAudioRoomBaseProtocol.NotifyMicCancelled, WupHelper.RespToBytes(data).ToList());
        }

        //收到麦上用户下麦的广播
        private void OnNotifyMicCancelled(List<byte> packetBytes)
        {
            // Receiver side of a seat leave. It clears the seat and adds the member to the
            // audience. If the member is this client, it also drops to Audience and hides the mic
            // controls.
            MicCancelledNotice pack;
            try
            {
                if (UserService.Instance.myUserType == UserService.UserType.Owner)
                {
                    return;
                }

                var input = new Wup.Jce.JceInputStream(packetBytes.ToArray());
                pack = new MicCancelledNotice();
                pack.ReadFrom(input);
                if (pack.micUser == null)
                {
                    LogUtils.Error(logModule_, "pack.micUser == null");
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        bool bExist = false;
                        foreach (var m in vMicUsers)
                        {
                            if (m.lUid == pack.micUser.lUid)
                            {
                                m.Reset();
                                bExist = true;
                                break;
                            }
                        }

                        if (bExist)
                        {
                            AudienceVM audienceItem = new AudienceVM()
                            {
                                lUid = pack.micUser.lUid,
                                sNick = pack.micUser.sNick,
                                sAvatar = pack.micUser.sAvatar
                            };
                            vAudienceUsers.Add(audienceItem);

                            if (pack.micUser.lUid == UserService.Instance.UserId().lUid)
                            {
                                UserService.Instance.myUserType = UserService.UserType.Audience;
                                bShowMicAndSetting = false;
                                isApplyingMic = false;

                                if (pack.bForced)
                                {
                                    var msgOption = new MsgBoxOption()
                                    {
                                        MsgText = "你已被房主下麦",
                                        CancelVisible = false
                                    };
                                    MessageBoxVM.Instance.ShowMsgBox(msgOption);
                                }
                            }
                            UpdateAudioStream();
                        }
                    }
                    catch { }
                });
            }
            catch { }
        }


        //房主将观众下麦
        public void CancelAudienceMic(long uid)
        {
            // The owner removes one speaker. The seat's data is copied before Reset clears it, the
            // member moves to the audience, streams and mix are refreshed, and a forced cancel is
            // broadcast.
            try
            {
                //参数检测
                if (UserService.Instance.myUserType != UserService.UserType.Owner)
                {
                    LogUtils.Error(logModule_, string.Format("uid={0} isnot roomowner, ownerid={1}",
                        UserService.Instance.UserId().lUid,
                        RoomService.Instance.lOwnerUid));
                    return;
                }

                LogUtils.Log(logModule_, string.Format("cancel uid={0} mic", uid));

                Helper.InvokeOnUIAsync(() =>
                {
                    foreach (var m in vMicUsers)
                    {
                        if (m.lUid != uid)
                        {
                            continue;
                        }

                        MicUserInfo micUser = new MicUserInfo()
                        {
                            sNick = m.sNick,
                            lUid = m.lUid,
                            sAvatar = m.sAvatar,
                            sStreamName = m.sStreamName,
                            bSpeaking = m.bSpeaking,
                            bMicOpen = m.bMicOpen,
                            bMicBanned = m.bMicBanned,
                            bEmpty = false
                        };

                        AudienceVM newAudience = new AudienceVM()
                        {
                            lUid = m.lUid,
                            sNick = m.sNick,
                            sAvatar = m.sAvatar
                        };
                        vAudienceUsers.Add(newAudience);

                        // Reset comes after both copies above are built, because it clears the
                        // fields they read.
                        m.Reset();

                        UpdateAudioStream();
                        UpdateMixStream();
                        BroadcastMicCancelled(micUser, true);
                        break;
                    }
                });
            }
            catch { }
        }

        /// <summary>
        /// The owner clears every seat. The all-cancelled broadcast is sent even when no seat was
        /// occupied, while streams and mix are refreshed only if something changed.
        /// </summary>
        public void CancelAllAudienceMic()
        {
            try
            {
                //参数检测
                if (UserService.Instance.myUserType != UserService.UserType.Owner)
                {
                    LogUtils.Error(logModule_, string.Format("uid={0} isnot roomowner, ownerid={1}",
                        UserService.Instance.UserId().lUid,
                        RoomService.Instance.lOwnerUid));
                    return;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    bool bHasMicUser = false;
                    foreach (var micUser in vMicUsers)
                    {
                        if (micUser.bEmpty)
                        {
                            continue;
                        }

                        AudienceVM newAudience = new AudienceVM()
                        {
                            lUid = micUser.lUid,
                            sNick = micUser.sNick,
                            sAvatar = micUser.sAvatar
                        };
                        vAudienceUsers.Add(newAudience);

                        micUser.Reset();

                        bHasMicUser = true;
                    }

                    if (bHasMicUser)
                    {
                        UpdateAudioStream();
                        UpdateMixStream();
                    }

                    BroadcastAllMicCancelled();
                });
            }
            catch { }
        }

        private void BroadcastAllMicCancelled()
        {
            LogUtils.Log(logModule_, "notify cancel all mic user");

            // No payload is sent; receivers clear all their seats based on the message type alone.
            BroadcastToAll(EAudioRoomBaseProtocol.NotifyAllMicCancelled, null);
        }

        //房主将全部麦上用户下麦
        private void OnNotifyAllMicCancelled(List<byte> packetBytes)
        {
            // Receiver side of clear-all, mirroring the owner's loop. A seated speaker always gets
            // the removal message, because this path has no non-forced variant.
            try
            {
                if (UserService.Instance.myUserType == UserService.UserType.Owner)
                {
                    return;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        bool bHasMicUser = false;
                        foreach (var micUser in vMicUsers)
                        {
                            if (micUser.bEmpty)
                            {
                                continue;
                            }

                            AudienceVM newAudience = new AudienceVM()
                            {
                                lUid = micUser.lUid,
                                sNick = micUser.sNick,
                                sAvatar = micUser.sAvatar
                            };

                            vAudienceUsers.Add(newAudience);

                            micUser.Reset();

                            bHasMicUser = true;
                        }

                        if (bHasMicUser)
                        {
                            if (UserService.Instance.myUserType == UserService.UserType.Speaker)
                            {
                                UserService.Instance.myUserType = UserService.UserType.Audience;
                                bShowMicAndSetting = false;
                                isApplyingMic = false;

                                var msgOption = new MsgBoxOption()
                                {
                                    MsgText = "你已被房主下麦",
                                    CancelVisible = false
                                };
                                MessageBoxVM.Instance.ShowMsgBox(msgOption);
                            }

                            UpdateAudioStream();
                        }
                    }
                    catch { }
                });
            }
            catch { }
        }

        //房主将成员踢出房间
        public async void KickoutMember(long uid)
        {
            // Owner-only kick through ReqApis. Being async void, it has no caller that could
            // observe an exception, so the surrounding try catches failures after the await as
            // well.
            try
            {
                if (uid == 0)
                {
                    LogUtils.Error(logModule_, "uid == 0");
                    return;
                }

                LogUtils.Log(logModule_, string.Format("uid={0}", uid));

                //参数检测
                if (UserService.Instance.myUserType != UserService.UserType.Owner)
                {
                    LogUtils.Error(logModule_, string.Format("uid={0} isnot roomowner, ownerid={1}",
                        UserService.Instance.UserId().lUid,
                        RoomService.Instance.lOwnerUid));
                    return;
                }

                var req = new CYLANIA.KickRoomMemberReq()
                {
                    sAppId = AppService.Instance.sAppId,
                    sRoomId = RoomService.Instance.sRoomId,
                    lUid = uid,
                    sLeaveNoticeMes = "你已被房主踢出房间"
                };

                var rsp = await ReqApis.KickOutRoomMember(req);
                // An empty sMessage is the only success signal checked; a null reply counts as
                // failure.
                if (rsp == null || rsp.sMessage != "")
                {
                    var sMes = rsp != null ? rsp.sMessage : "";
                    LogUtils.Error(logModule_, "ReqKickOutRoomMember failed, sMessage=" + sMes);
                    return;
                }
            }
            catch { }
        }

        //修改当前的麦克风音量值
        public void ChangeMicVolume(int volume)
        {
            // Stores the volume and forwards it to the write pipe even when it is unchanged, so
            // the audio engine is resynced on every call. Callers pass 0 to mute and micVolumeOld
            // to restore.
            try
            {
                if (UserService.Instance.micVolume != volume)
                {
                    UserService.Instance.micVolume = volume;
                }

                AVManager.Instance.m_writePipe.NoticeMicVolume(volume);

                LogUtils.Log(logModule_, string.Format("uid={0} volume={1}",
                    UserService.Instance.UserId().lUid, volume));
            }
            catch { }
        }

        //修改当前的音效音量值
        public void ChangeAudioVolume(int volume)
        {
            // Same pattern as ChangeMicVolume, for the effects volume.
            try
            {
                if (UserService.Instance.audioVolume != volume)
                {
                    UserService.Instance.audioVolume = volume;
                }

                AVManager.Instance.m_writePipe.NoticeAudioVolume(volume);

                LogUtils.Log(logModule_, string.Format("uid={0} volume={1}",
                    UserService.Instance.UserId().lUid, volume));
            }
            catch { }
        }


        //广播流
        //有三种情况需要更新剩余用户的音频流：1.房主关闭、退出 2.发言用户关闭、退出 3.观众上麦
        private void UpdateAudioStream()
        {
            // Recomputes the whole play list for the current role and seats and passes it by ref
            // to the write pipe. Callers invoke it after every change to role, seats, mic or ban
            // state.
            ModulePlayerInterface.AudioStreams musicStreams = GetMicStreamsInfo();
            AVManager.Instance.m_writePipe.NoticeStreams(ref musicStreams);
        }

        private void UpdateMixStream()
        {
            // Only the owner drives the cloud mix task; calls from other roles return at once.
            if (UserService.Instance.myUserType != UserService.UserType.Owner)
            {
                return;
            }

            //json方式
            var mixStreamJson = GetMixStreamJson();
            ReqMixStreamTask(mixStreamJson);
        }



        //房间广播
        private static void BroadcastToAll(EAudioRoomBaseProtocol type, List<byte> data)
        {
            // Wraps the payload three deep. AudioRoomBaseNotice carries the protocol value and
            // bytes; it is serialised into ObroNiaClientCommNotice.vData, which is serialised into
            // the room broadcast request. The protocol value is the key that Init registered the
            // matching handler under.
            try
            {
                CYLANIA.BrocastToChatRoomReq req = new CYLANIA.BrocastToChatRoomReq();
                req.iUri = 1020;
                req.sAppId = AppService.Instance.sAppId;
                req.tId = UserService.Instance.BizUserId();
                ZENTERIX.ObroNiaClientCommNotice notice = new ZENTERIX.ObroNiaClientCommNotice();
                notice.iType = 0;
                AudioRoomBaseNotice baseNotice = new AudioRoomBaseNotice();
                baseNotice.iUri = (int)type;
                baseNotice.vData = data;
                notice.vData = WupHelper.RespToBytes(baseNotice).ToList();
                req.vData = WupHelper.RespToBytes(notice).ToList();
                req.sRoomId = RoomService.Instance.sRoomId;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", "brocastToChatRoom");
                // The reply is only logged; nothing is retried and callers get no result.
                tafReq.OnCallRsp = tafRsp =>
                {
                    if (tafRsp.iSuccess != 0)
                    {
                        return;
                    }

                    var rsp = WupHelper.PacketToResp<CYLANIA.BrocastToChatRoomRsp>(tafRsp.rspPack);

                    LogUtils.Log(logModule_, string.Format("Broadcast retCode=>{0}; roomid=>{1}; uid=>{2}; message=>{3}",
                            tafRsp.retCode, req.sRoomId, req.tId.lUid, rsp?.sMessage));
                };

                NetService.Instance.Req(tafReq);
            }
            catch { }

        }


        //单播
        private static void UnicastToMember(long uid, EAudioRoomBaseProtocol type, List<byte> data)
        {
            // Same wrapping as BroadcastToAll, but addressed to one uid. Every caller here targets
            // either the owner or an applicant.
            try
            {
                CYLANIA.UnicastToChatRoomMemberReq req = new CYLANIA.UnicastToChatRoomMemberReq();
                req.iUri = 1020;
                req.sAppId = AppService.Instance.sAppId;
                req.tId = UserService.Instance.BizUserId();
                ZENTERIX.ObroNiaClientCommNotice notice = new ZENTERIX.ObroNiaClientCommNotice();
                notice.iType = 0;
                AudioRoomBaseNotice baseNotice = new AudioRoomBaseNotice();
                baseNotice.iUri = (int)type;
                baseNotice.vData = data;
                notice.vData = WupHelper.RespToBytes(baseNotice).ToList();
                req.vData = WupHelper.RespToBytes(notice).ToList();
                req.lUid = uid;
                req.sRoomId = RoomService.Instance.sRoomId;

                TafReq tafReq = new TafReq();
                tafReq.reqPack = WupHelper.MakeupPacket(req, "wupui", "unicastToChatRoomMember");
                tafReq.OnCallRsp = tafRsp =>
                {
                    if (tafRsp.iSuccess != 0)
                    {
                        return;
                    }

                    var rsp = WupHelper.PacketToResp<CYLANIA.UnicastToChatRoomMemberRsp>(tafRsp.rspPack);

                    LogUtils.Log(logModule_, string.Format("Unicast retCode=>{0}; roomid=>{1}; uid=>{2}; message=>{3}",
                        tafRsp.retCode,
                        req.sRoomId,
                        req.tId.lUid,
                        rsp?.sMessage));
                };

                NetService.Instance.Req(tafReq);
            }
            catch { }
        }

        //==============================Control Handler区====================================
        public DelegateCommand EnabledDeNoiseCmd
        {
            get
            {
                return _enabledDeNoiseCmd ??
                    (_enabledDeNoiseCmd = new DelegateCommand(obj =>
                    {
                        try
                        {
                            // The command parameter must be a bool; anything else throws in the
                            // cast, and the exception is swallowed.
                            AVManager.Instance.m_writePipe.NoticeAudioDenoise((bool)obj);

                        }
                        catch { }
                    })
                    );
            }
        }

        public DelegateCommand EnabledAutoGainCmd
        {
            get
            {
                return _enabledAutoGainCmd ??
                    (_enabledAutoGainCmd = new DelegateCommand(obj =>
                    {
                        try
                        {
                            // The same bool parameter rule applies; the value is passed to
                            // NoticeAudioAECE.
                            AVManager.Instance.m_writePipe.NoticeAudioAECE((bool)obj);

                        }
                        catch { }
                    })
                    );
            }
        }

        public DelegateCommand EnabledEchoCancellationCmd
        {
            get
            {
                return _enabledEchoCancellationCmd ??
                    (_enabledEchoCancellationCmd = new DelegateCommand(obj =>
                    {
                        return;
                    })
                    );
            }
        }

        public DelegateCommand AgreeApplyMicCmd
        {
            get
            {
                return _agreeApplyMicCmd ??
                    (_agreeApplyMicCmd = new DelegateCommand(obj =>
                    {
                        try
                        {
                            // The parameter is the ApplyMicListItem of the row being approved.
                            // Seating, list cleanup and broadcasting are all done by
                            // MakeNewMicAudience.
                            var audienceItem = obj as ApplyMicListItem;
                            if (audienceItem == null)
                            {
                                LogUtils.Error(logModule_, "audienceItem == null");
                                return;
                            }

                            bool bRet = MakeNewMicAudience(audienceItem);
                            if (!bRet)
                            {
                                LogUtils.Error(logModule_, "mic failed");
                            }
                        }
                        catch { }
                    })
                    );
            }

        }


        /// <summary>
        /// 验证用户是否上麦
        /// reutrn true 用户已上麦
        /// false 用户没有上麦或不是房主
        /// </summary>
        /// <param name="uid"></param>
        /// <returns></returns>
        public bool IsUserOnMicPos(long uid)
        {
            // Returns true only on the owner and only when the uid holds a seat; any other role
            // gets false without the seats being checked.
            try
            {
                if (UserService.Instance.myUserType != UserService.UserType.Owner)
                {
                    return false;
                }
                
                if (vMicUsers.Any(vm => vm.lUid == uid))
                {
                    return true;
                }
            }
            catch { }


            return false;
        }


        /// <summary>
        /// 将一个观众认命为麦上用户
        /// </summary>
        /// <param name="newMicAudience">观众对象</param>
        /// <returns>true表示成功，false失败</returns>
        public bool MakeNewMicAudience(ApplyMicListItem newMicAudience)
        {
            // The owner seats a member. On the UI thread it checks that the member is not seated
            // and is in the audience list, then fills the first empty seat and removes the member
            // from applications and audience. It then broadcasts NotifyMicPassed and refreshes
            // streams and mix. Any failed check returns false; the UI-side checks also show a
            // message box.
            bool ret = false;

            try
            {
                //参数检测
                if (UserService.Instance.myUserType != UserService.UserType.Owner)
                {
                    LogUtils.Error(logModule_, "MyUserType != UserType.Owner");
                    return ret;
                }

                Helper.InvokeOnUI(() =>
                {
                    try
                    {
                        bCancelMicAllEnable = true;

                        //判断已经是麦上用户
                        if (vMicUsers.Any(vm => vm.lUid == newMicAudience.lUid))
                        {
                            LogUtils.Error(logModule_, string.Format("user={0} has mic already", newMicAudience.lUid));
                            var msgOption = new MsgBoxOption()
                            {
                                MsgText = "用户已在麦位上",
                                CancelVisible = false
                            };
                            MessageBoxVM.Instance.ShowMsgBox(msgOption);
                            return;
                        }

                        //检测当前用户是否一个观众用户
                        if (vAudienceUsers.All(vm => vm.lUid != newMicAudience.lUid))
                        {
                            var msgOption = new MsgBoxOption()
                            {
                                MsgText = "用户不在房间",
                                CancelVisible = false
                            };
                            MessageBoxVM.Instance.ShowMsgBox(msgOption);
                            return;
                        }

                        //将该用户放到一个空余的麦位上
                        bool bFindSpacePos = false;
                        foreach (var m in vMicUsers)
                        {
                            if (m.bEmpty)
                            {
                                m.bEmpty = false;
                                m.sNick = newMicAudience.sNick;
                                m.sStreamName = newMicAudience.sStreamName;
                                m.lUid = newMicAudience.lUid;
                                m.sAvatar = newMicAudience.sAvatarUri;
                                m.bMicOpen = newMicAudience.bMicOpened;

                                bFindSpacePos = true;

                                break;
                            }
                        }

                        //找到空麦位
                        if (!bFindSpacePos)
                        {
                            var msgOption = new MsgBoxOption()
                            {
                                MsgText = "麦位已满，无法再上麦新观众",
                                CancelVisible = false
                            };
                            MessageBoxVM.Instance.ShowMsgBox(msgOption);
                            return;
                        }

                        //取消上麦申请
                        //从vAudienceUser中移除该用户
                        foreach (var audience in vApplyMicList)
                        {
                            if (audience.lUid == newMicAudience.lUid)
                            {
                                vApplyMicList.Remove(audience);
                                break;
                            }
                        }
                        foreach (var audience in vAudienceUsers)
                        {
                            if (audience.lUid == newMicAudience.lUid)
                            {
                                vAudienceUsers.Remove(audience);
                                break;
                            }
                        }

                        ret = true;
                    }
                    catch { }
                });

                // ret is read after InvokeOnUI returns, so the broadcast happens only when the
                // lambda has run and seated the member.
                if (ret)
                {
                    //广播新上麦用户
                    var pack = new MicUserInfo()
                    {
                        lUid = newMicAudience.lUid,
                        sAvatar = newMicAudience.sAvatarUri,
                        sNick = newMicAudience.sNick,
                        sStreamName = newMicAudience.sStreamName,
                        bMicOpen = newMicAudience.bMicOpened
                    };
                    // Non-owner clients seat the member from this broadcast in OnNotifyMicPassed;
                    // the owner ignores it there.
                    BroadcastToAll(EAudioRoomBaseProtocol.NotifyMicPassed, WupHelper.RespToBytes(pack).ToList());

                    //更新音频流信息, 广播当前麦克风对应的流
                    UpdateAudioStream();
                    UpdateMixStream();

                }
            }
            catch { }

            return ret;
        }

        public DelegateCommand RefuseApplyMicCmd
        {
            get
            {
                // The owner refuses one application: it removes the entry and unicasts
                // NotifyMicRejected to the applicant, whose handler clears its pending flag.
                return _refuseApplyMicCmd ??
                    (_refuseApplyMicCmd = new DelegateCommand(obj =>
                    {
                        try
                        {
                            //参数检测
                            if (UserService.Instance.myUserType != UserService.UserType.Owner)
                            {
                                LogUtils.Error(logModule_, "MyUserType != UserType.Owner");
                                return;
                            }

                            ApplyMicListItem audienceItem = obj as ApplyMicListItem;
                            if (audienceItem == null)
                            {
                                LogUtils.Error(logModule_, "audienceItem == null");
                                return;
                            }

                            Helper.InvokeOnUIAsync(() =>
                            {
                                foreach (var audience in vApplyMicList)
                                {
                                    if (audience.lUid == audienceItem.lUid)
                                    {
                                        vApplyMicList.Remove(audience);

                                        var newMicUser = new MicUserInfo()
                                        {
                                            lUid = audience.lUid,
                                            sAvatar = audience.sAvatarUri,
                                            sNick = audience.sNick,
                                            sStreamName = audience.sStreamName
                                        };

                                        //发送一条拒绝消息，对方需要主动处理
                                        UnicastRejectMicToMember(audience.lUid, newMicUser);
                                        break;
                                    }
                                }
                            });
                        }
                        catch { }
                    })
                    );
            }
        }

        /// <summary>
        /// Sends a refusal to every applicant, then clears the list after the loop, so the list is
        /// not modified while it is enumerated.
        /// </summary>
        public void RefuseApplyMicAll()
        {
            try
            {
                //参数检测
                if (UserService.Instance.myUserType != UserService.UserType.Owner)
                {
                    LogUtils.Error(logModule_, "MyUserType != UserType.Owner");
                    return;
                }

                Helper.InvokeOnUIAsync(() =>
                {
                    foreach (var audience in vApplyMicList)
                    {
                        var newMicUser = new MicUserInfo()
                        {
                            lUid = audience.lUid,
                            sAvatar = audience.sAvatarUri,
                            sNick = audience.sNick,
                            sStreamName = audience.sStreamName
                        };

                        //发送一条拒绝消息，对方需要主动处理
                        UnicastRejectMicToMember(audience.lUid, newMicUser);
                    }

                    vApplyMicList.Clear();
                });
            }
            catch { }
        }

        private void UnicastRejectMicToMember(long uid, MicUserInfo micUserInfo)
        {
            try
            {
                UnicastToMember(uid, EAudioRoomBaseProtocol.NotifyMicRejected, WupHelper.RespToBytes(micUserInfo).ToList());
            }
            catch { }
        }

        /// <summary>
        /// Owner-side volume callback. A volume above 5 counts as speaking, so 6 is speaking and 5
        /// is not. A snapshot is broadcast at once only when some flag changed, so steady talking
        /// adds nothing beyond the 3 s timer.
        /// </summary>
        private void OnUsersVolume(ModulePlayerInterface.UsersVolume param)
        {
            try
            {
                bool needNotify = false;
                foreach (var item in param.vVolumes)
                {
                    if (item.lUid == RoomService.Instance.lOwnerUid)
                    {
                        var isSpeaking = item.iVolume > 5;
                        needNotify = RoomService.Instance.bOwnerSpeaking == isSpeaking ? needNotify : true;
                        RoomService.Instance.bOwnerSpeaking = isSpeaking;
                        continue;
                    }

                    // Uids that are neither the owner nor seated are ignored.
                    foreach (var iter in vMicUsers)
                    {
                        if (item.lUid == iter.lUid)
                        {
                            var isSpeaking = item.iVolume > 5;
                            needNotify = iter.bSpeaking == isSpeaking ? needNotify : true;
                            iter.bSpeaking = isSpeaking;
                            break;
                        }
                    }
                }

                if (needNotify)
                {
                    BroadcastMicUpdateInfo();
                }
            }
            catch { }

        }


        /// <summary>
        /// Only posts ExitRoom; the member state here is cleared by OnExitRoom when an
        /// ExitRoomNotice is received.
        /// </summary>
        public void ExitRoom()
        {
            try
            {
                LogUtils.Log(logModule_, string.Format("Goback exit room, uid={0} roomid={1}",
                    UserService.Instance.UserId().lUid, RoomService.Instance.sRoomId));
                msgBusImpl_.PostMsg(new ExitRoom());
            }
            catch { }
        }
    }
}
