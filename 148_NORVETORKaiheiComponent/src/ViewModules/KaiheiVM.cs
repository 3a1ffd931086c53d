/*
 * View model for the room panel. It keeps its bound title, notice, game list and owner flag in
 * step with the shared RoomService.Instance state. A message bus subscription drives it: a
 * room-content-loaded notice for the current room fetches room info, fills the bound fields and,
 * for owners, loads the list of selectable games. An exit notice resets them. The three Modify
 * methods let the owner change one field at a time: each sends an edit request that resends every
 * room field, then either commits the new value into RoomService or restores the bound property
 * from it.
 */
using NORVETOR.KaiheiComponent.Chat;
using NORVETOR.KaiheiComponent.ViewModules;
using PeldaVo.Base;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using BelvaTra.UI;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls;
using Wup;
using Wup.Jce;

namespace NORVETOR.KaiheiComponent.ViewModules
{
    /// <summary>
    /// 开黑区组件
    /// </summary>
    public class KaiheiVM : ViewModelBase
    {
        public string roomTitle 
        { get => _roomTitle; set => Set(nameof(roomTitle), ref _roomTitle, value);
        }
        public string roomNotice
        {
            get => _roomNotice; set => Set(nameof(roomNotice), ref _roomNotice, value);
        }
        public bool isRoomOwner
        {
            get => _isRoomOwner; set => Set(nameof(isRoomOwner), ref _isRoomOwner, value);
        }
        public List<string> gameList
        {
            get => _gameList; set => Set(nameof(gameList), ref _gameList, value);
        }
        public string gameListGameSelected
        {
            get => _gameListGameSelected; set => Set(nameof(gameListGameSelected), ref _gameListGameSelected, value);
        }
        public bool isEdittingTitle
        {
            get => _isEdittingTitle; set => Set(nameof(isEdittingTitle), ref _isEdittingTitle, value);
        }
        public bool isEdittingNotice
        {
            get => _isEdittingNotice; set => Set(nameof(isEdittingNotice), ref _isEdittingNotice, value);
        }
        /// <summary>
        /// Exposes the RoomService singleton for binding. It holds the server-side room fields that
        /// the Modify methods compare against and commit to.
        /// </summary>
        public RoomService roomInfo { get; set; } = RoomService.Instance;

        private bool _isRoomOwner = false;
        private string _roomTitle = "";
        /// <summary>
        /// The same placeholder text is used again in DoEnterRoom and ModifyNotice whenever the
        /// room's notice is empty.
        /// </summary>
        private string _roomNotice = "公告";
        private List<string> _gameList = new List<string>();
        /// <summary>
        /// The initial game selection before ReqGetRoomInfo replaces it with the room's game name.
        /// </summary>
        private string _gameListGameSelected = "其他";
        private bool _isEdittingTitle = false;
        private bool _isEdittingNotice = false;
        private KaiheiLayout kaiheiLayout_;

        /// <summary>
        /// The bus subscription lives as long as this view model. Only the two message types
        /// registered in InitEvent are delivered to OnMsgRecv.
        /// </summary>
        MsgBusImpl msgBusImpl_ = new MsgBusImpl();
        internal KaiheiVM(KaiheiLayout kaiheiLayout)
        {
            try
            {
                // Registration happens before the layout is stored. Any exception is swallowed, so
                // construction never fails.
                InitEvent();
                kaiheiLayout_ = kaiheiLayout;
            }
            catch
            {
            }
        }
        private void InitEvent()
        {
            // Subscriptions are keyed by full type name. OnMsgRecv matches incoming messages by
            // comparing against these same strings.
            msgBusImpl_.vRegisters = new List<string>()
            {
                typeof(LoadTypeRoomContent).ToString(),
                typeof(ExitRoomNotice).ToString(),
            };
            msgBusImpl_.InvokeBusRecv = OnMsgRecv;
            msgBusImpl_.RegiserMsg();
        }
        private void OnMsgRecv(JceStruct jce, IMsgBus msgBus)
        {
            try
            {
                if (jce.GetType().ToString() == typeof(LoadTypeRoomContent).ToString())
                {
                    LoadTypeRoomContent rsp = WupHelper.JceToResp<LoadTypeRoomContent>(jce);
                    // Content-loaded notices for other rooms are ignored, so only the room in
                    // RoomService triggers a refresh.
                    if (rsp.sRoomId != RoomService.Instance.sRoomId)
                    {
                        return;
                    }
                    // DoEnterRoom is started without being awaited, so this handler returns while
                    // its requests are still running.
                    DoEnterRoom();
                }
                else if(jce.GetType().ToString() == typeof(ExitRoomNotice).ToString())
                {
                    DoExitRoom();
                }
            }
            catch
            {

            }
        }
        private async Task DoEnterRoom()
        {
            try
            {
                // The room info request finishes, whether it succeeds or fails, before the
                // properties are copied from RoomService, since ReqGetRoomInfo catches its own
                // errors.
                await ReqGetRoomInfo();
                isRoomOwner = RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid);
                roomTitle = RoomService.Instance.sRoomTitle;
                // An empty notice from the room is shown as the placeholder instead of a blank.
                roomNotice = RoomService.Instance.sNotice != "" ? RoomService.Instance.sNotice : "公告";
                if (RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                {
                    // Only the owner gets the game list, since only the owner can call
                    // ModifyGameName successfully.
                    ReqGetCreateRoomInfo();
                }
            }
            catch
            {
            }
        }
        private void DoExitRoom()
        {
            try
            {
                // Only the owner flag, the title and the game list are reset. The notice and the
                // selected game keep their last values until the next room loads.
                isRoomOwner = false;
                roomTitle = "";
                // The list is cleared in place, so the same instance is reused when
                // ReqGetCreateRoomInfo appends to it later.
                gameList.Clear();


            }
            catch
            {
            }
        }
        /// <summary>
        /// Commits the bound title. Non-owners and unchanged titles return without a request, and
        /// an empty title is rejected with a message box shown on the UI thread.
        /// </summary>
        public async void ModifyTitle()
        {
            try
            {
                if (!RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid)) 
                {
                    LogUtils.Error("KaiheiCom", $"not room owner, uid={UserService.Instance.UserId().lUid} ownerUid={RoomService.Instance.lOwnerUid}");
                    return; 
                }
                if (roomTitle == RoomService.Instance.sRoomTitle)
                {
                    return;
                }
                if(roomTitle == "")
                {
                    Helper.InvokeOnUIAsync(() => 
                    {
                        try
                        {
                            var option = new MsgBoxOption
                            {
                                MsgText = "房间标题不能为空",
                                CancelVisible = false
                            };
                            MessageBoxVM.Instance.ShowMsgBox(option);
                        }
                        catch
                        {
                        }
                    });
                    return;
                }
                LogUtils.Log("KaiheiCom", "newTitle=" + roomTitle);
                // Every other field is resent from RoomService, so the edit changes only the
                // title.
                bool ret = await ReqEditRoomInfo(roomTitle,RoomService.Instance.sGameName, RoomService.Instance.sPassword, RoomService.Instance.sNotice, RoomService.Instance.iSecretType, RoomService.Instance.iMaxMember);
                if (ret)
                {
                    RoomService.Instance.sRoomTitle = roomTitle;
                }
                else
                {
                    // On failure the bound title goes back to the stored value, so the view shows
                    // what the room really has.
                    roomTitle = RoomService.Instance.sRoomTitle;
                }
                LogUtils.Log("KaiheiCom", $"ret={ret}");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same flow as ModifyTitle, but with no empty check, so an empty notice is sent to the
        /// server.
        /// </summary>
        public async void ModifyNotice()
        {
            try
            {
                if (!RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                {
                    LogUtils.Error("KaiheiCom", $"not room owner, uid={UserService.Instance.UserId().lUid} ownerUid={RoomService.Instance.lOwnerUid}");
                    return;
                }
                if (roomNotice == RoomService.Instance.sNotice)
                {
                    return;
                }
                LogUtils.Log("KaiheiCom", "newNotice=" + roomNotice);
                bool ret = await ReqEditRoomInfo(RoomService.Instance.sRoomTitle, RoomService.Instance.sGameName, RoomService.Instance.sPassword, roomNotice, RoomService.Instance.iSecretType, RoomService.Instance.iMaxMember);
                if (ret)
                {
                    RoomService.Instance.sNotice = roomNotice;
                }
                else
                {
                    // On failure, an empty stored notice comes back as the placeholder. For
                    // example, if sNotice is "" and the edit fails, roomNotice is set to the
                    // placeholder, not "".
                    roomNotice = RoomService.Instance.sNotice != "" ? RoomService.Instance.sNotice : "公告";
                }
                LogUtils.Log("KaiheiCom", $"ret={ret}");
            }
            catch
            {
            }
        }

        public async void ModifyGameName()
        {
            try
            {
                if (!RoomService.Instance.IsRoomOwner(UserService.Instance.UserId().lUid))
                {
                    LogUtils.Error("KaiheiCom", $"not room owner, uid={UserService.Instance.UserId().lUid} ownerUid={RoomService.Instance.lOwnerUid}");
                    return;
                }
                if (gameListGameSelected == RoomService.Instance.sGameName)
                {
                    return;
                }
                LogUtils.Log("KaiheiCom", "newGame=" + gameListGameSelected);
                bool ret = await ReqEditRoomInfo(RoomService.Instance.sRoomTitle, gameListGameSelected, RoomService.Instance.sPassword, RoomService.Instance.sNotice, RoomService.Instance.iSecretType, RoomService.Instance.iMaxMember);
                if (ret)
                {
                    RoomService.Instance.sGameName = gameListGameSelected;
                }
                else
                {
                    // A failed change puts the selection back to the room's current game and tells
                    // the user with a message box.
                    gameListGameSelected = RoomService.Instance.sGameName;
                    Helper.InvokeOnUIAsync(() =>
                    {
                        try
                        {
                            var option = new MsgBoxOption
                            {
                                MsgText = "修改游戏失败",
                                CancelVisible = false
                            };
                            MessageBoxVM.Instance.ShowMsgBox(option);
                        }
                        catch
                        {
                        }
                    });
                }
                // This event is reported after both success and failure, once the request has
                // returned.
                BelvaTra.Report.WelriTo.ReportEvent("usr/click/switch-game/people", "");
                LogUtils.Log("KaiheiCom", $"ret={ret}");
            }
            catch
            {
            }
        }
        private DelegateCommand _setRoomInfoCmd;
        public DelegateCommand SetRoomInfoCmd => _setRoomInfoCmd ??
            (_setRoomInfoCmd = new DelegateCommand(
            obj =>
            {

            }));
        private async Task ReqGetCreateRoomInfo()
        {
            try
            {
                ZENTERIX.GetCreateHYAudioChatRoomInfoReq req = new ZENTERIX.GetCreateHYAudioChatRoomInfoReq
                {
                    iRoomType = 1,
                };
                // The request has only iRoomType set. A null response or game list leaves gameList
                // unchanged.
                var rsp = await ReqApis.GetKaiHeiRoomGameList(req);
                if (rsp == null || rsp.vGameList == null)
                {
                    LogUtils.Error("KaiheiCom", "ReqGetCreateRoomInfo failed, rsp == null");
                    return;
                }
                foreach (ZENTERIX.HYAudioChatRoomGameList g in rsp.vGameList)
                {
                    // Names are appended to the existing list. Entries are removed only by
                    // DoExitRoom, so each successful call adds the full set again.
                    gameList.Add(g.sName);
                }
            }
            catch
            {
            }
        }
        async Task<bool> ReqEditRoomInfo(string roomTitle, string gameName, string password, string notice, int secretType, int maxMember)
        {
            bool ret = false;
            try
            {
                // All six editable fields are always sent together. Numbers are sent as their
                // decimal strings, so callers must pass the current values for the fields they are
                // not changing.
                Dictionary<string, string> mpEditRoomData = new Dictionary<string, string>();
                mpEditRoomData.Add("sName", roomTitle);
                mpEditRoomData.Add("sGameName", gameName);
                mpEditRoomData.Add("sPassword", password);
                mpEditRoomData.Add("sNotice", notice);
                mpEditRoomData.Add("iSecretType", secretType.ToString());
                mpEditRoomData.Add("iMaxMember", maxMember.ToString());
                CYLANIA.EditChatRoomReq req = new CYLANIA.EditChatRoomReq
                {
                    tId = UserService.Instance.BizUserId(),
                    sAppId = AppService.Instance.sAppId,
                    sRoomId = RoomService.Instance.sRoomId,
                    mpEditRoomData = mpEditRoomData,
                };
                CYLANIA.EditChatRoomRsp rsp = await ReqApis.EditRoom(req);
                // Success means a non-null response with an empty sMessage. Any other message
                // counts as failure.
                if (rsp == null || rsp.sMessage != "")
                {
                    string msg = rsp != null ? rsp.sMessage : "";
                    Helper.InvokeOnUIAsync(() => 
                    {
                        try
                        {
                            // The toast adds the server's message when there is one. It is
                            // parented to the window that contains the layout.
                            string content = msg != "" ? "修改房间信息失败，" + msg : "修改房间信息失败";
                            Toast toast = new Toast();
                            toast.SetOwner(System.Windows.Window.GetWindow(kaiheiLayout_));
                            toast.SetContent(content);
                            toast.Show();
                        }
                        catch
                        {
                        }
                    });
                    LogUtils.Error("KaiheiCom", "ReqEditRoomInfo failed, sMessage=" + msg);
                    return ret;
                }
                ret = true;
            }
            catch
            {
            }
            // ret stays false if the request throws, so callers treat exceptions the same as a
            // rejected edit.
            return ret;
        }
        private async Task ReqGetRoomInfo()
        {
            try
            {
                ZENTERIX.GetHYAudioChatRoomInfoReq req = new ZENTERIX.GetHYAudioChatRoomInfoReq
                {
                    tId = UserService.Instance.UserId(),
                    sRoomId = RoomService.Instance.sRoomId,
                };

                ZENTERIX.GetHYAudioChatRoomInfoRsp rsp = await ReqApis.GetRoomInfo(req);
                // A null response or null room info returns without changing anything.
                if (rsp == null)
                {
                    LogUtils.Error("KaiheiCom", "LobbyLayoutVM: ReqGetLobbyRoomList failed, rsp == null");
                    return;
                }
                ZENTERIX.HYAudioChatRoomInfo hYAudioChatRoomInfo = rsp.tRoomInfo;
                if (hYAudioChatRoomInfo == null)
                {
                    LogUtils.Error("KaiheiCom", "LobbyLayoutVM: ReqGetLobbyRoomList failed, rsp.tRoomInfo == null");
                    return;
                }
                // The selected game is set before the stream list is checked, so it updates even
                // when the room has no streams.
                gameListGameSelected = hYAudioChatRoomInfo.sGameName;
                List<ZENTERIX.HYAudioChatRoomUserStreamInfo> vUserStreamInfo = rsp.tRoomInfo.vUserStreamInfo;
                if (vUserStreamInfo == null || vUserStreamInfo.Count == 0)
                {
                    LogUtils.Error("KaiheiCom", "LobbyLayoutVM: ReqGetLobbyRoomList failed, rsp.tRoomInfo.vUserStreamInfo == null");
                    return;
                }
                foreach (ZENTERIX.HYAudioChatRoomUserStreamInfo userStreamInfo in vUserStreamInfo)
                {
                    // The owner's stream name comes from the entry whose user type is owner. If
                    // several entries match, the last one wins.
                    if (userStreamInfo.iUserType == (int)EUserType.kUserType_Owner)
                    {
                        RoomService.Instance.sOwnerStreamName = userStreamInfo.sStreamName;
                    }
                }
                LogUtils.Log("KaiheiCom", "CurrentRoomInfo.sOwnerStreamName=" + RoomService.Instance.sOwnerStreamName);
            }
            catch
            {

            }
        }
    }
}
