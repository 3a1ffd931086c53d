/*
 * Runs the title area of a cloud-game room. The room owner edits the title, notice and game, and
 * other members apply for play control or cancel it. ModifyTitle, ModifyNotice and ModifyGameName
 * all call ReqEditRoomInfo, which resends every room field with only the changed one replaced; the
 * RoomService copy is updated only when the request succeeds. Room entry and exit arrive through a
 * nested message bus. ServerPush and BusinessPush route byte payloads by numeric code to handlers,
 * and most of those handlers run on the UI thread. The handlers and the two commands share the
 * apply, control and gaming flags, which drive the bound view and decide whether an apply request
 * may be sent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Zenterix.CloudGame.ViewModel.Model;
using PeldaVo.Base;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Scheduler;
using BelvaTra.UI;
using CYLANIA;
using ZENTERIX;
using Zenterix.CloudGame.Interface;
using Wup;
using Zenterix.CloudGame.Utility;
using Zenterix.CloudGame.CustomTaf;

namespace Zenterix.CloudGame.ViewModel
{
    /// <summary>
    /// View model for the title view. As an IComponent it answers lookups by its own type name and
    /// returns the element it was created with.
    /// </summary>
    public class TitleViewModel : ViewModelBase, IComponent
    {
        private bool _bIsEdittingTitle;
        /// <summary>
        /// Refreshed from RoomService on each room entry. Several handlers return early when it is
        /// true, which keeps the owner path and the member path apart.
        /// </summary>
        private bool _bIsRoomOwner;
        
        public RoomService      room { get; set; }              = RoomService.Instance;
        public UserService      user { get; set; }              = UserService.Instance;
        /// <summary>
        /// Private bus subscription that lists only the enter-room and exit-room notices. Its
        /// handler is attached in the constructor.
        /// </summary>
        private MsgBusImpl musBusImpl_ { get; set; }            = new MsgBusImpl();
        private List<string>    _gameList                       = new List<string>();
        /// <summary>
        /// Selection shown until an owner entering a room gets the room's current game name.
        /// </summary>
        private string          _gameListGameSelected           = "其他";
        private bool            _bHasApply                      = false;
        private bool            _bHasControl                    = false;
        /// <summary>
        /// Set when a room-info update arrives and cleared on stop-game or room exit. The apply
        /// command refuses to send while it is false. It has no property, so changing it raises no
        /// change notice.
        /// </summary>
        private bool            _bIsRoomGaming                  = false;
        /// <summary>
        /// Bound caption of the play button. _onRoomInfoUpdate switches it between the
        /// single-player label and the multiplayer label.
        /// </summary>
        private string          _btnContent                     = "我要玩";

        /// <summary>
        /// View this model serves. It is used as the owner window for toasts and is returned by
        /// GetHostView.
        /// </summary>
        private readonly FrameworkElement _owner;


        public TitleViewModel(FrameworkElement control)
        {
            _owner = control;
            // The handler is attached before registering, so it is already in place when the bus
            // delivers the types listed by MsgBusImpl.
            musBusImpl_.InvokeBusRecv += _onBuscRecvMsg;
            musBusImpl_.RegiserMsg();
        }
        
        #region IComponent 接口
        /// <summary>
        /// Returns itself only when asked for its full type name,
        /// "Zenterix.CloudGame.ViewModel.TitleViewModel". Any other name, including the short class
        /// name, gives null.
        /// </summary>
        public IComponent QueryInterface(string name)
        {
            if (name != typeof(TitleViewModel).ToString())
                return null;
            return this;
        }
        
        public FrameworkElement GetHostView(object param)
        {
            return _owner;
        }
        #endregion

        
        

        public bool bIsEdittingTitle
        {
            get { return _bIsEdittingTitle; }
            set { Set(ref _bIsEdittingTitle, value); }
        }

        public bool bIsRoomOwner
        {
            get { return _bIsRoomOwner; }
            set { Set(ref _bIsRoomOwner, value); }
        }
        

        public List<string> gameList
        {
            get { return _gameList; }
            set { Set(ref _gameList, value); }
        }

        public string gameListGameSelected
        {
            get { return _gameListGameSelected; }
            set { Set(ref _gameListGameSelected, value); }
        }

        public bool bHasApply
        {
            get { return _bHasApply; }
            set { Set(ref _bHasApply, value); }
        }

        public bool bHasControl
        {
            get { return _bHasControl; }
            set { Set(ref _bHasControl, value); }
        }

        public string BtnContent
        {
            get { return _btnContent; }
            set { Set(ref _btnContent, value); }
        }
        
        #region job of title

        /// <summary>
        /// Only the owner may rename the room. An unchanged title sends nothing, and an empty title
        /// shows a message box instead of a request. The request runs on TaskService.Current and
        /// waits on .Result, so room.sRoomTitle changes only after the server accepts the edit.
        /// </summary>
        public void ModifyTitle(string title)
        {
            // Non-owners are logged with both uids and stopped before any request or UI change.
            if (!room.IsRoomOwner(UserService.Instance.UserId().lUid))
            {
                LogHelper.LogError($"not room owner, uid={UserService.Instance.UserId().lUid} ownerUid={RoomService.Instance.lOwnerUid}");
                return;
            }

            if (title == room.sRoomTitle)
                return;

            // Only the exact empty string is rejected. A title made only of spaces is still sent
            // to the server.
            if (title == "")
            {
                Helper.InvokeOnUIAsync(()=>
                {
                    try
                    {
                        var option = new MsgBoxOption()
                        {
                            MsgText = "房间标题不能为空",
                            CancelVisible = false
                        };
                        MessageBoxVM.Instance.ShowMsgBox(option);
                    }
                    catch
                    {
                        // ignored
                    }
                });
                return;
            }

            LogHelper.LogInfo("newTitle=" + title);
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Every other field is taken from room, so only the title changes. For
                    // example, a rename keeps the current game, password, notice, secret type and
                    // member limit.
                    var ret = ReqEditRoomInfo(title,
                        room.sGameName,
                        room.sPassword,
                        room.sNotice,
                        room.iSecretType,
                        (int) room.iMaxMember);
                    // ReqEditRoomInfo turns its own errors into false, so a failed edit leaves the
                    // local title as it was.
                    if (ret.Result)
                    {
                        room.sRoomTitle = title;
                    }

                    LogUtils.Log("MainFrame", $"ret={ret.Result}");
                }
                catch
                {
                    // ignored
                }
            }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
        }

        /// <summary>
        /// Same flow as ModifyTitle but for the notice. There is no empty check, so clearing the
        /// notice is sent as an empty string.
        /// </summary>
        public void ModifyNotice(string notice)
        {
            if (!room.IsRoomOwner(UserService.Instance.UserId().lUid))
            {
                LogHelper.LogError($"not room owner, uid={UserService.Instance.UserId().lUid} ownerUid={RoomService.Instance.lOwnerUid}");
                return;
            }

            if (notice == room.sNotice)
                return;

            LogHelper.LogInfo("newNotice=" + notice);
            Task.Factory.StartNew(() => 
            {
                try
                {
                    // Title, game and the other fields are resent unchanged, and only the notice
                    // takes the new value.
                    var task = ReqEditRoomInfo(room.sRoomTitle,
                        room.sGameName,
                        room.sPassword,
                        notice,
                        room.iSecretType,
                        (int) room.iMaxMember);

                    // room.sNotice is assigned only on success, so a later call with the same text
                    // is still sent if the previous attempt failed.
                    if (task.Result)
                    {
                        room.sNotice = notice;
                    }

                    LogHelper.LogInfo($"ret={task.Result}");
                }
                catch
                {
                    // ignored
                }
            }, CancellationToken.None, TaskCreationOptions.None, TaskService.Current);
        }

        /// <summary>
        /// Sends the game chosen in the bound selection, gameListGameSelected, as the room's new
        /// game. If the edit fails, the selection is rolled back to room.sGameName and a message
        /// box appears. Once the owner check and the same-game check pass, the switch-game report
        /// is sent whether the edit succeeded or not. Being async void, it lets no exception escape
        /// to the caller.
        /// </summary>
        public async void ModifyGameName()
        {
            try
            {
                if (!room.IsRoomOwner(UserService.Instance.UserId().lUid))
                {
                    LogHelper.LogError($"not room owner, uid={UserService.Instance.UserId().lUid} ownerUid={room.lOwnerUid}");
                    return;
                }

                // Choosing the game the room already has sends nothing and reports nothing.
                if (gameListGameSelected == room.sGameName)
                    return;
                
                LogHelper.LogInfo("newGame=" + gameListGameSelected);
                var task = await ReqEditRoomInfo(room.sRoomTitle,
                    gameListGameSelected,
                    room.sPassword,
                    room.sNotice,
                    room.iSecretType,
                    room.iMaxMember);

                if (task)
                {
                    room.sGameName = gameListGameSelected;
                }
                else
                {
                    // Restores the bound selection so the view shows the game the server still
                    // holds.
                    gameListGameSelected = room.sGameName;
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            var option = new MsgBoxOption()
                            {
                                MsgText = "修改游戏失败",
                                CancelVisible = false
                            };
                            MessageBoxVM.Instance.ShowMsgBox(option);
                        }
                        catch
                        {
                            // ignored
                        }
                    });
                }
                //修改03切换游戏品类人数
                var modifyGameReport = new AudioRoomCloudRC()
                {
                    uid = $"{user.UserId().lUid}",
                    game_id = "",
                    game_platform = "PC"
                };
                // Report for switching game category. It carries the user's uid and an empty game
                // id, and is sent after success and failure alike.
                WelritoReport.SendWithParams("usr/click/switch-game/people", modifyGameReport, "切换游戏品类人数");

                LogHelper.LogInfo($"ret={task}");
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Builds an editChatRoom request whose map carries all six room fields as strings; for
        /// example, secretType 1 becomes "1". Success needs a decoded response with an empty
        /// sMessage. A null response or a non-empty message shows a toast and returns false. An
        /// exception anywhere also returns false, but without a toast.
        /// </summary>
        private async Task<bool> ReqEditRoomInfo(string roomTitle, string gameName, string password, string notice, int secretType, int maxMember)
        {
            // Stays false if anything throws, so callers treat an exception like a rejected edit.
            bool ret = false;
            string errorMsg;

            try
            {
                // Every key is sent on each call. Callers must pass the current values of the
                // fields they are not changing, or those fields would be overwritten.
                var dict = new Dictionary<string, string>()
                {
                    {"sName",           roomTitle},
                    {"sGameName",       gameName},
                    {"sPassword",       password},
                    {"sNotice",         notice},
                    {"iSecretType",     secretType.ToString()},
                    {"iMaxMember",      maxMember.ToString()}
                };

                var req = new EditChatRoomReq()
                {
                    tId                 = UserService.Instance.BizUserId(),
                    sAppId              = AppService.Instance.sAppId,
                    sRoomId             = RoomService.Instance.sRoomId,
                    mpEditRoomData      = dict
                };

                // Wraps the request as the "editChatRoom" call of "wupui" before it is sent.
                var packet = Wup.WupHelper.MakeupPacket(req, "wupui", "editChatRoom");
                var rsp = await NetHelper.ReqAsync(packet);

                var bSuccess = true;
                errorMsg = "";
                // A null response means nothing came back, and this is treated as a failure with
                // no server message.
                if (rsp != null)
                {
                    var editRsp = WupHelper.PacketToResp<EditChatRoomRsp>(rsp.rspPack);
                    // The server reports errors only through sMessage. An empty string counts as
                    // success, and that text becomes part of the toast.
                    if (editRsp.sMessage != "")
                    {
                        bSuccess = false;
                        errorMsg = editRsp.sMessage;
                        LogHelper.LogError("ReqEditRoomInfo failed, sMessage=" + editRsp.sMessage);
                    }
                }
                else
                {
                    bSuccess = false;
                    LogUtils.Error("MainFrame", "ReqEditRoomInfo failed, no rsp!");
                }

                if (!bSuccess)
                {
                    // The toast is posted to the UI thread because this code may resume off it
                    // after the await.
                    Helper.InvokeOnUIAsync(() => 
                    {
                        try
                        {
                            var toast = new Toast();
                            toast.SetOwner(Window.GetWindow(_owner));
                            // Appends the server message after the base failure text when one was
                            // given; otherwise only the base text is shown.
                            toast.SetContent(errorMsg != "" ? $"修改房间信息失败，{errorMsg}" : "修改房间信息失败");
                            toast.Show();
                        }
                        catch
                        {
                            // ignored
                        }
                    });
                }

                ret = bSuccess;
            }
            catch
            {
                // ignored
            }

            return ret;
        }

        /// <summary>
        /// Replaces the list with a new one built from the response and raises a change notice,
        /// so bindings see the new names and each call on entering a room leaves no repeats.
        /// </summary>
        private async void RequestGameList()
        {
            try
            {
                var req = new GetCreateHYAudioChatRoomInfoReq
                {
                    iRoomType = 2
                };
                var tafReq = new TafReq
                {
                    reqPack = Wup.WupHelper.MakeupPacket<GetCreateHYAudioChatRoomInfoReq>(req, "maui", "getCreateHYAudioChatRoomInfo")
                };

                // A null response leaves the earlier list untouched and only logs.
                var rsp = await NetService.Instance.ReqAsync(tafReq);
                if (rsp == null)
                {
                    LogHelper.LogError($"ReqGetCreateRoomInfo failed, rsp == null");
                    return;
                }

                GetCreateHYAudioChatRoomInfoRsp getRsp = Wup.WupHelper.PacketToResp<GetCreateHYAudioChatRoomInfoRsp>(rsp.rspPack);
                var names = new List<string>();
                // Names keep the order of vGameList, and one entry is added for each game in the
                // response.
                foreach (HYAudioChatRoomGameList game in getRsp.vGameList)
                {
                    names.Add(game.sName);
                }
                gameList = names;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }
        #endregion
        #region call back
       
        /// <summary>
        /// Matches notices by full type name. An enter notice runs the owner setup. An exit notice
        /// clears the apply, control and gaming flags and clears the bus cache, so the next room
        /// starts with no leftover state. Only these two types are registered in MsgBusImpl.
        /// </summary>
        private void _onBuscRecvMsg(Wup.Jce.JceStruct jce, IMsgBus bus)
        {
            try
            {
                if (jce.GetType().ToString() == typeof(EnterRoomNotice).ToString())
                {
                    _onEnterRoom();
                }
                else if (jce.GetType().ToString() == typeof(ExitRoomNotice).ToString())
                {
                    // The flags are reset through their properties so the view updates.
                    // _bIsRoomGaming has no property and is set directly.
                    bHasApply = false;
                    bHasControl = false;
                    _bIsRoomGaming = false;
                    musBusImpl_.ClearCache();
                    LogHelper.LogInfo($"on exit room.");
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Rechecks ownership on every entry. Only an owner fetches the game list and selects the
        /// room's current game. RequestGameList is async void, so the selection is set before the
        /// list has arrived.
        /// </summary>
        private void _onEnterRoom()
        {
            try
            {
                bIsRoomOwner = room.IsRoomOwner(UserService.Instance.UserId().lUid);
                if (bIsRoomOwner)
                {
                    RequestGameList();
                    gameListGameSelected = room.sGameName;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Decodes the base notice envelope and routes its vData by iUri to the handler for that
        /// code. The member-stop and cancel-apply codes are accepted but do nothing here. A payload
        /// that decodes to null is dropped.
        /// </summary>
        private void _onRecvCloudMsg(List<byte> bytes)
        {
            var notice = Wup.WupHelper.ByteToResp<AudioRoomBaseNotice>(bytes.ToArray());
            if (notice == null)
                return;

            switch ((ECloudGameBaseProtocol)notice.iUri)
            {
                case ECloudGameBaseProtocol.ECLOUDGAME_UpdateRoomInfoEx:                _onRoomInfoUpdate(notice.vData);            break;
                case ECloudGameBaseProtocol.ECLOUDGAME_StopGameNotice:                  _onRoomStopGame(notice.vData);              break;
                case ECloudGameBaseProtocol.ECLOUDGAME_GameApplyResponse:               _onGameApplyRespon(notice.vData);           break;
                case ECloudGameBaseProtocol.ECLOUDGAME_RefuseGameApplyNotice:           _onRefuseGameApplyNotice(notice.vData);     break;
                case ECloudGameBaseProtocol.ECLOUDGAME_RecycleControl:                  _onRecycleControl(notice.vData);            break;
                case ECloudGameBaseProtocol.ECLOUDGAME_MemberStopGameNotice:                     break;
                case ECloudGameBaseProtocol.ECLOUDGAME_GameCancelApplyRequest:                   break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Uses the same envelope as _onRecvCloudMsg but handles only URI 1008, which goes to the
        /// mic-cancelled handler; every other URI is ignored.
        /// </summary>
        private void _onRecvBaseMsg(List<byte> bytes)
        {
            var notice = Wup.WupHelper.ByteToResp<AudioRoomBaseNotice>(bytes.ToArray());
            if (notice == null)
            {
                return;
            }

            if (notice.iUri == 1008)
            {
                _onNotifyMicCancelled(notice.vData);
            }
        }

        #endregion
        #region for XAML
        private DelegateCommand _applyPlayCmd;
        /// <summary>
        /// Created on first read and then reused. While no game is running it only shows a toast.
        /// Otherwise it shows a toast, unicasts a GameApplyRequest to the room owner, sets
        /// bHasApply, and sends two reports when the game-play view model can be found.
        /// </summary>
        public DelegateCommand ApplyPlayCmd
        {
            get
            {
                if (null == _applyPlayCmd)
                {
                    _applyPlayCmd = new DelegateCommand((obj) =>
                    {
                        try
                        {
                            // _bIsRoomGaming is set only by a room-info update. Until the first
                            // update after entering a room, every apply is refused with the "game
                            // not started" toast.
                            if (!_bIsRoomGaming)
                            {
                                var toast = new Toast();
                                toast.SetOwner(Window.GetWindow(_owner));
                                toast.SetContent("游戏还未开始, 请等候房主开始游戏后再申请.");
                                toast.Show();

                                return;
                            }

                            {
                                var toast = new Toast();
                                toast.SetOwner(Window.GetWindow(_owner));
                                toast.SetContent("已申请控制权限, 请等待房主处理");
                                toast.Show();
                                // The request carries the user's uid, avatar, nickname and audio
                                // stream name so the owner can identify the applicant.
                                var req = new GameApplyReq()
                                {
                                    lUid = user.UserId().lUid,
                                    sAvatar = user.sAvatar,
                                    sNick = user.sNick,
                                    sAudioStreamName = this.user.sStreamName
                                };
                                // Sent only to the owner's uid. The owner's answer comes back as
                                // GameApplyResponse or RefuseGameApplyNotice through
                                // _onRecvCloudMsg.
                                CloudGameCommonHelper.Unicast(room.lOwnerUid, ECloudGameBaseProtocol.ECLOUDGAME_GameApplyRequest, Wup.WupHelper.RespToBytes(req).ToList());
                                // Set right after sending, without waiting for the owner. It is
                                // cleared again by refusal, cancel, stop, exit, leave, recycle or
                                // mic cancel.
                                bHasApply = true;
                                LogHelper.LogInfo(
                                    $"send game apply to room owner owner:{room.lOwnerUid},uid:{user.UserId().lUid},roomid:{room.sRoomId},stream:{room.sOwnerStreamName}");

                                // 游戏申请人数上报
                                var gamePlayInstance = CGModelInstance.Instance.QueryInterface(typeof(GamePlayViewModel).ToString()) as GamePlayViewModel;
                                // Reports are skipped when the component lookup yields no
                                // GamePlayViewModel. The game id falls back to "" when there is no
                                // show info.
                                if (gamePlayInstance != null)
                                {
                                    //07.1 发起游戏申请次数（点击发起游戏申请次数）
                                    //游戏申请人数上报
                                    var applyGameReport = new AudioRoomCloudRC()
                                    {
                                        uid = $"{user.UserId().lUid}",
                                        game_id = gamePlayInstance.GetGameShowInfo()?.sGameId ?? "",
                                        game_platform = "PC"
                                    };
                                    // 发起游戏申请人数上报
                                    WelritoReport.SendWithParams("usr/click/apply-game/people", applyGameReport, "发起游戏申请人数");
                                    // The same payload goes out twice, once under a people counter
                                    // and once under a frequency counter.
                                    WelritoReport.SendWithParams("usr/click/apply-game/frequency",
                                        applyGameReport,
                                        "发起游戏申请次数");
                                }
                            }
                        }
                        catch
                        {
                            // ignored
                        }
                    });
                }
                return _applyPlayCmd;
            }
        }

        private DelegateCommand _cancelApplyPlayCmd;
        /// <summary>
        /// Created once and reused. Unlike the apply command it does not check _bIsRoomGaming, so a
        /// cancel is sent to the owner even when no game is running, and bHasApply is cleared at
        /// once.
        /// </summary>
        public DelegateCommand CancelApplyPlayCmd
        {
            get
            {
                if (null == _cancelApplyPlayCmd)
                {
                    _cancelApplyPlayCmd = new DelegateCommand((obj) =>
                    {
                        try
                        {
	                        // The toast is posted to the UI thread, while the unicast and the flag
	                        // change below run on the command's own thread.
	                        Helper.InvokeOnUIAsync((() =>
                           {
                               string msg = "您已经取消控制权申请.";
                               var toast = new Toast();
                               toast.SetOwner(Window.GetWindow(_owner));
                               toast.SetContent(msg);
                               toast.Show();
                           }));

                            var req = new GameCancelApplyReq() {lUid = user.UserId().lUid};
                            CloudGameCommonHelper.Unicast(room.lOwnerUid, ECloudGameBaseProtocol.ECLOUDGAME_GameCancelApplyRequest, Wup.WupHelper.RespToBytes(req).ToList());
                            bHasApply = false;
                            LogHelper.LogInfo($"send cancel game apply to room owner. owner:{room.lOwnerUid},uid:{user.UserId().lUid},roomid:{room.sRoomId}");
                            
                            
                            // 游戏取消申请次数上报
                            var gamePlayInstance = CGModelInstance.Instance.QueryInterface(typeof(GamePlayViewModel).ToString()) as GamePlayViewModel;
                            // Only one report is sent here, under the frequency counter. It uses
                            // the same fallback to an empty game id.
                            if (gamePlayInstance != null)
                            {
                                //08.1 取消游戏申请次数（点击取消游戏申请次数）
                                var applyGameReport = new AudioRoomCloudRC()
                                {
                                    uid = $"{user.UserId().lUid}",
                                    game_id = gamePlayInstance.GetGameShowInfo()?.sGameId ?? "",
                                    game_platform = "PC"
                                };
                                // 取消游戏申请人数上报
                                WelritoReport.SendWithParams("usr/click/apply-cancel/frequency",
                                    applyGameReport,
                                    "取消游戏申请人数");
                            }
                        }
                        catch
                        {
                            // ignored
                        }
                    }
                    );
                }
                return _cancelApplyPlayCmd;
            }
        }
        #endregion



        #region rsp
        /// <summary>
        /// Members only. Clears control and apply when the cancelled mic user is the current user
        /// and that user holds control. An owner, a null decode, a null micUser, another user's
        /// uid, or having no control all leave the flags unchanged. Unlike its neighbours, it runs
        /// on the calling thread.
        /// </summary>
        private void _onNotifyMicCancelled(List<byte> bytes)
        {
            try
            {
                if (_bIsRoomOwner)
                {
                    return;
                }

                var notice = Wup.WupHelper.ByteToResp<MicCancelledNotice>(bytes.ToArray());
                if (notice == null)
                {
                    LogHelper.LogError($"notice is null.");
                    return;
                }

                if (notice.micUser == null)
                {
                    LogHelper.LogError($"notice.micUser == null.");
                    return;
                }
                LogHelper.LogInfo($"notice uid:{notice.micUser.lUid},center uid:{user.UserId().lUid}");

                if (notice.micUser.lUid != user.UserId().lUid)
                {
                    return;
                }

                if (!this.bHasControl)
                {
                    return;
                }
                this.bHasControl = false;
                this.bHasApply = false;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reached from ServerPush code 2. Decoding runs inside the UI callback, and only the apply
        /// flag is cleared, and only when the user leaving is the current user. Control is left as
        /// it is.
        /// </summary>
        private void _onLeaveChatRoomNotice(List<byte> bytes)
        {
            Helper.InvokeOnUIAsync((() =>
            {
                var leaveNotice = Wup.WupHelper.ByteToResp<LeaveChatRoomNotice>(bytes.ToArray());
                if (leaveNotice == null)
                {
                    LogHelper.LogError($"pack is null.");
                    return;
                }

                

                LogHelper.LogInfo($"on member leave room.pack uid:{leaveNotice.lUid}, uid:{user.UserId().lUid}.");

                if (leaveNotice.lUid == user.UserId().lUid)
                {
                    bHasApply = false;
                }
            }));
        }
        /// <summary>
        /// Members only. When the owner takes back control and the notice's uid matches the current
        /// user, both the control flag and the apply flag are cleared. Notices for other members
        /// are logged and ignored.
        /// </summary>
        private void _onRecycleControl(List<byte> bytes)
        {
             Helper.InvokeOnUIAsync((() =>
            {
                if (_bIsRoomOwner)
                {
                    return;
                }
                var obj = Wup.WupHelper.ByteToResp<RecycleControl>(bytes.ToArray());
                if (obj == null)
                {
                    LogHelper.LogError($"rsp is null.");
                    return;
                }

                

                LogHelper.LogInfo($"on apply recycle control uid:{obj.lUid},uid:{user.UserId().lUid}");

                if (obj.lUid == user.UserId().lUid)
                {
                    bHasControl = false;
                    bHasApply = false;
                }
            }));
        }

        /// <summary>
        /// Picks the caption from tGameShowInfo.iMultiplayerNum. For example, 4 gives the
        /// multiplayer caption, 1 gives the single-player caption, and 0 or a negative value keeps
        /// the current caption. Any decodable update also marks the room as gaming, which lets
        /// applies through.
        /// </summary>
        private void _onRoomInfoUpdate(List<byte> bytes)
        {
            Helper.InvokeOnUIAsync((() =>
            {
                var gameShowInfo = Wup.WupHelper.ByteToResp<UpdateRoomInfo>(bytes.ToArray());
                if (gameShowInfo == null)
                {
                    LogHelper.LogError($"info is null.");
                    return;
                }

                if (gameShowInfo.tGameShowInfo.iMultiplayerNum > 1)
                {
                    // The ordinal compare avoids setting the same caption again and raising a
                    // change notice for nothing.
                    if (string.Compare(BtnContent, "一起玩", StringComparison.Ordinal) != 0)
                    {
                        BtnContent = "一起玩";
                    }
                }
                else if (gameShowInfo.tGameShowInfo.iMultiplayerNum == 1)
                {
                    if (string.Compare(BtnContent, "我要玩", StringComparison.Ordinal) != 0)

                    {
                        BtnContent = "我要玩";
                    }
                }

                _bIsRoomGaming = true;
            }));
        }

        /// <summary>
        /// Members only. Any GameApplyRsp that decodes grants control; its fields are not checked
        /// here. bHasApply is left as it was.
        /// </summary>
        private void _onGameApplyRespon(List<byte> bytes)
        {
            Helper.InvokeOnUIAsync((() =>
            {
                if (_bIsRoomOwner)
                {
                    return;
                }

                var rsp = Wup.WupHelper.ByteToResp<GameApplyRsp>(bytes.ToArray());
                if (rsp == null)
                {
                    LogHelper.LogError($"rsp is null on game apply response.");
                    return;
                }

                bHasControl = true;
            }));
        }

        /// <summary>
        /// Shows the refusal toast and clears the apply flag. There is no owner check and the
        /// payload is not decoded.
        /// </summary>
        private void _onRefuseGameApplyNotice(List<byte> bytes)
        {
            Helper.InvokeOnUIAsync((() =>
            {
                var toast = new Toast();
                toast.SetOwner(Window.GetWindow(_owner));
                toast.SetContent("房主已经拒绝的你游戏控制权申请.");
                toast.Show();
                bHasApply = false;
            }));
        }

        /// <summary>
        /// A stop-game notice clears all three flags. The next apply is then refused until another
        /// room-info update arrives.
        /// </summary>
        private void _onRoomStopGame(List<byte> bytes)
        {
            Helper.InvokeOnUIAsync((() =>
            {
                bHasApply = false;
                bHasControl = false;
                _bIsRoomGaming = false;
            }));
        }
        #endregion
        #region 消息管理
        /// <summary>
        /// Subscribes to exactly the two notice types that _onBuscRecvMsg branches on. Any type
        /// added here also needs a branch there.
        /// </summary>
        class MsgBusImpl : BaseMsgBus
        {
            public override List<string> AllRegisters()
            {
                var result = new List<string>()
                {
                    typeof(EnterRoomNotice).ToString(),
                    typeof(ExitRoomNotice).ToString(),
                };

                return result;
            }
        }
        #endregion

        /// <summary>
        /// Only code 2, a member leaving the chat room, is handled. Every other code is dropped.
        /// </summary>
        public void ServerPush(CommChatRoomNotice notice)
        {
            switch (notice.iUri)
            {
                case 2:   _onLeaveChatRoomNotice(notice.vData);      break;
                default: break;
            }
            
        }

        /// <summary>
        /// Routes by iType: 0 to base messages and 2 to cloud-game messages. Any other type falls
        /// through the switch and is dropped.
        /// </summary>
        public void BusinessPush(ObroNiaClientCommNotice notice)
        {
            switch (notice.iType)
            {
                case 0:          _onRecvBaseMsg(notice.vData);        break;
                case 2:          _onRecvCloudMsg(notice.vData);       break;
            }
        }

        /// <summary>
        /// Clears both flags directly from other code, without a server notice. The owner check
        /// used by _onRecycleControl is not applied here.
        /// </summary>
        internal void RecycleControl()
        {
            bHasApply = false;
            bHasControl = false;
        }
    }

    /// <summary>
    /// Plain data holder for one player. Nickname and avatar default to the empty string, and it
    /// also carries the player type and a flag for showing a button.
    /// </summary>
    public class CurPlayerInfo
    {
        public long lUid { get; set; }
        public string sNick { get; set; } = "";

        public string sAvatar { get; set; } = "";
        public PlayerType ePlayerType { get; set; }

        public bool bShowBtn { get; set; }
    }
}
