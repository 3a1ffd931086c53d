/*
 * A WPF view model that gathers the settings for a new chat room, asks the server to create it,
 * joins it, and then publishes the new room to the rest of the client. Construction fetches the
 * game list for the default cloud-game type, and switching types fetches the kaihei or cloud-game
 * list the first time it is needed. CreateRoomCmd first validates the title and member limit. It
 * then runs ReqCreateRoom, ReqEnterRoom and NotityEnterRoom in that order, passing data between
 * them through createNewRoomEntry_. Almost every step swallows exceptions, so failures show up
 * only as log lines, message boxes or a false result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using BelvaTra.Update;
using ZENTERIX;
using PeldaVo.Base;
using PeldaVo.Base.Protocal.Business;
using PeldaVo.Base.Room;
using PeldaVo.Base.User;
using PeldaVo.Base.Utility;
using PeldaVo.MainFrame.Module.DataInfo;
using PeldaVo.MainFrame.Module.Lobby.Models;
using PeldaVo.MainFrame.Module.TitleBar.Controls;
using BelvaTra.Log;
using BelvaTra.Report;
using BelvaTra.UI;
using Wup.Jce;
using CYLANIA;

namespace PeldaVo.MainFrame.Module.TitleBar
{
    class CreateRoomVM : ViewModelBase
    {
        /// <summary>
        /// The window is kept so CreateRoomCmd can close it after a create attempt. Any exception
        /// from the initial fetch is discarded, so the window still opens without a game list.
        /// </summary>
        internal CreateRoomVM(Views.CreateRoomWnd wnd)
        {
            try {
                createRoomWnd_ = wnd;
                Init();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The numbers are sent to the server as the room's iRoomType, so values run from 1
        /// (KAIHEI_ROOM) to 5 (WATCH_WITH_CHATTING_ROOM). The member names also double as the
        /// string command parameters that SwitchCreateRoomType matches.
        /// </summary>
        public enum CreateRoomType : int
        {
            KAIHEI_ROOM = 1,
            CLOUD_GAME_RROM,
            ANCHOR_ROOM,
            TEAM_PLAY_ROOM,
            WATCH_WITH_CHATTING_ROOM,
        }
        /// <summary>
        /// Each room type keeps its own title, and CreateRoomCmd and ReqCreateRoom read only the
        /// one that matches createRoomType.
        /// </summary>
        public string cloudGameRoomTitle 
        {   get { return _cloudGameRoomTitle; } 
            set { Set(() => cloudGameRoomTitle, ref _cloudGameRoomTitle, value); } }
        public string kaiheiRoomTitle { 
            get { return _kaiheiRoomTitle; }
            set { Set(() => kaiheiRoomTitle, ref _kaiheiRoomTitle, value); } 
        }
        public string watchWithChattingRoomTitle { 
            get { return _watchWithChattingRoomTitle; } 
            set { Set(() => watchWithChattingRoomTitle, ref _watchWithChattingRoomTitle, value); }  }
        /// <summary>
        /// The member limit is kept as the raw text the user typed and is sent unparsed as
        /// iMaxMember. Only the exact empty string is rejected before sending.
        /// </summary>
        public string audienceNum { 
            get { return _audienceNum; }
            set { Set(() => audienceNum, ref _audienceNum, value); } }
        /// <summary>
        /// A password is sent with the create request only when this flag is set and password is
        /// non-empty. ReqEnterRoom, however, sends any non-empty password.
        /// </summary>
        public bool isEncrypted { 
            get { return _isEncrypted; } 
            set { Set(() => isEncrypted, ref _isEncrypted, value); }
        }
        public string password { 
            get { return _password; }
            set { Set(() => password, ref _password, value); } }
        /// <summary>
        /// The list is filled by ReqGetCreateKaiheiRoomService, and the selected name is sent as
        /// sGameName for kaihei rooms.
        /// </summary>
        public List<string> keiheiRoomGameList
        {
            get { return _keiheiRoomGameList; }
            set { Set(() => keiheiRoomGameList, ref _keiheiRoomGameList, value); }
        }
        public string keiheiRoomGameListGameSelected 
        {
            get { return _keiheiRoomGameListGameSelected; }
            set { Set(() => keiheiRoomGameListGameSelected, ref _keiheiRoomGameListGameSelected, value); }
        }
        public List<string> cloudGameRoomGameList 
        {
            get { return _cloudGameRoomGameList; }
            set { Set(() => cloudGameRoomGameList, ref _cloudGameRoomGameList, value); }
        }
        public string cloudGameRoomGameListGameSelected
        {
            get { return _cloudGameRoomGameListGameSelected; }
            set { Set(() => cloudGameRoomGameListGameSelected, ref _cloudGameRoomGameListGameSelected, value); }
        }
        public CreateRoomType createRoomType 
        { 
            get { return createRoomType_; } 
            set { Set(() => createRoomType, ref createRoomType_, value); }
        }
        /// <summary>
        /// This setter raises the change notification on every assignment, not only when the value
        /// differs.
        /// </summary>
        public string roomTypeDesc 
        {
            get { return roomTypeDesc_; }
            set { roomTypeDesc_ = value; RaisePropertyChanged(nameof(roomTypeDesc)); }
        }

        #region Internal Methods
        private void Init()
        {
            // createRoomType is still its field default here, CLOUD_GAME_RROM, so construction
            // loads the cloud-game list.
            ReqRoomService(createRoomType);
        }
        /// <summary>
        /// Only the kaihei and cloud-game types have a game list to load, so every other type does
        /// nothing. The fetch tasks are not awaited: this returns as soon as the request starts,
        /// and each fetch handles its own exceptions.
        /// </summary>
        private void ReqRoomService(CreateRoomType roomType)
        {
            try { 
                switch(roomType) {
                    case CreateRoomType.KAIHEI_ROOM:
                        ReqGetCreateKaiheiRoomService();
                        break;
                    case CreateRoomType.CLOUD_GAME_RROM:
                        ReqGetCreateCloudGameRoomService();
                        break;
                    default: 
                        break;
                }
            }
            catch (Exception) { }        
        }
        #endregion
        #region Services Methods
        /// <summary>
        /// Requests the game names for room type 1 and appends them to keiheiRoomGameList.
        /// </summary>
        private async Task ReqGetCreateKaiheiRoomService()
        {
            try {
                GetCreateHYAudioChatRoomInfoRsp rsp = await ReqApis.GetKaiHeiRoomGameList(new GetCreateHYAudioChatRoomInfoReq { iRoomType = 1 });
                // A null response or list is only logged, and execution continues. The foreach
                // then throws, and the catch ends the method with the list unchanged.
                if (rsp == null || rsp.vGameList == null) {
                    LogUtils.Error("MainFrame", "CreateRoomVM: ReqGetCreateRoomService failed, rsp == null");
                }
                foreach (var game in rsp.vGameList) {
                    keiheiRoomGameList.Add(game.sName);
                }
                // Adding to the existing List raises no notification. Assigning a fresh copy
                // through the setter hands Set a different instance, so the new contents are
                // reported.
                keiheiRoomGameList = new List<string>(keiheiRoomGameList);
                // This preselects the first game, so a response of ["A","B"] selects "A". An empty
                // response leaves the previous selection in place.
                if (keiheiRoomGameList.Count > 0) {
                    keiheiRoomGameListGameSelected = keiheiRoomGameList[0];
                }
            }
            catch (Exception) { }
        }

        private async Task ReqGetCreateCloudGameRoomService() 
        {
            try {
 
                // This is the same service as the kaihei fetch with iRoomType 2, so the server
                // returns the cloud-game titles. The result is handled the same way.
                GetCreateHYAudioChatRoomInfoRsp rsp =
                    await ReqApis.GetKaiHeiRoomGameList(new GetCreateHYAudioChatRoomInfoReq {
                        iRoomType = 2
                    });
                if (rsp == null || rsp.vGameList == null) {
                    LogUtils.Error("MainFrame","ReqGetCreateRoomService failed, rsp == null");
                }
                foreach (var game in rsp.vGameList) {
                    cloudGameRoomGameList.Add(game.sName);
                }
                cloudGameRoomGameList = new List<string>(cloudGameRoomGameList);
                if (cloudGameRoomGameList.Count > 0) {
                    cloudGameRoomGameListGameSelected = cloudGameRoomGameList[0];
                }
                
            } catch (Exception){}
        }
        #endregion
        #region Command
        /// <summary>
        /// These are the description texts that SwitchCreateRoomType shows for each type. The
        /// team-play type has none.
        /// </summary>
        static string anchorRoomDesc = "主播房是让主播和粉丝亲密交流的私人空间";
        static string cloudGameRoomDesc = "无需下载即可玩游戏，支持接力玩等多种玩法";
        static string kaiheiRoomDesc = "在开黑房中你可以跟其他人语音开黑玩游戏";
        static string watchWithChatingDesc = "在边看边聊房中你可以跟其他人一起看影片，一起嗨聊";
        public DelegateCommand SwitchCreateRoomType 
        {
            // The command is created on first access and cached, so every binding shares one
            // instance.
            get { return _switchCreateRoomType ?? (_switchCreateRoomType = new DelegateCommand(obj => {
                    try {
                        // A null parameter throws here and is swallowed. An unknown string falls
                        // to the default case and changes nothing.
                        string strType = obj.ToString();
                        switch(strType) {
                            case "ANCHOR_ROOM":
                                createRoomType = CreateRoomType.ANCHOR_ROOM;
                                roomTypeDesc = anchorRoomDesc;
                                break;
                            case "CLOUD_GAME_RROM":
                                createRoomType = CreateRoomType.CLOUD_GAME_RROM;
                                roomTypeDesc = cloudGameRoomDesc;
                                // The list is fetched only while it is empty, so switching back
                                // and forth loads it once. A failed fetch leaves it empty, so the
                                // next switch retries.
                                if (cloudGameRoomGameList.Count == 0) {
                                    ReqRoomService(CreateRoomType.CLOUD_GAME_RROM);
                                }
                                break;
                            case "KAIHEI_ROOM":
                                createRoomType = CreateRoomType.KAIHEI_ROOM;
                                roomTypeDesc = kaiheiRoomDesc;
                                if (keiheiRoomGameList.Count == 0) {
                                    ReqRoomService(CreateRoomType.KAIHEI_ROOM);
                                }
                                break;
                            case "WATCH_WITH_CHATTING_ROOM":
                                createRoomType = CreateRoomType.WATCH_WITH_CHATTING_ROOM;
                                roomTypeDesc = watchWithChatingDesc;
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception) {}
                })); 
            }
        }
        public DelegateCommand CreateRoomCmd 
        { 
            get {
                // Invalid input shows a message box and returns without closing the window, so the
                // user can correct it. Once validation passes, the window closes whatever the
                // server outcome.
                return _createRoomCmd ?? (_createRoomCmd = new DelegateCommand(async obj => {
                    try {
                        var empty = false;
                        // Only the three types with a title field are checked. For ANCHOR_ROOM and
                        // TEAM_PLAY_ROOM, empty stays false.
                        switch (createRoomType) {
                            case CreateRoomType.CLOUD_GAME_RROM: 
                            empty = cloudGameRoomTitle == "";
                            break;
                            case CreateRoomType.KAIHEI_ROOM:
                            empty = kaiheiRoomTitle == "";
                            break;
                            case CreateRoomType.WATCH_WITH_CHATTING_ROOM:
                            empty = watchWithChattingRoomTitle == "";
                            break;
                        }
                        if (empty) {
                            Helper.InvokeOnUIAsync(() => {
                                MsgBoxOption opt = new MsgBoxOption();
                                try 
                                { 
                                    opt.MsgText = "房间标题不能为空"; 
                                    opt.CancelVisible = false; 
                                    MessageBoxVM.Instance.ShowMsgBox(opt); }
                                catch (Exception) {}
                            });
                            return;
                        }

                        if (audienceNum == "") {
                            Helper.InvokeOnUIAsync(() => {
                                MsgBoxOption opt = new MsgBoxOption(); 
                                try 
                                { 
                                    opt.MsgText = "请输入限制房间人数"; 
                                    opt.CancelVisible = false;
                                    MessageBoxVM.Instance.ShowMsgBox(opt); }
                                catch (Exception) {}
                            });
                            return;
                        }

                        // Entering is attempted only after a successful create, and notifying only
                        // after both succeed. The room id travels between them in
                        // createNewRoomEntry_.
                        if (false == await ReqCreateRoom()) {
                            LogUtils.Error("MainFrame","CreateRoomVM: ReqCreateRoom failed");
                        }
                        else if (false == await ReqEnterRoom()) {
                            LogUtils.Error("MainFrame", "CreateRoomVM: ReqEnterRoom failed");
                        }
                        else {
                            NotityEnterRoom();
                            // The click is reported only on full success.
                            WelriTo.ReportEvent("usr/click/created-gameroom/people", "");
                        }
                        createRoomWnd_.Close();
                    }
                    catch (Exception) {}
                }));
            } 
        }

        /// <summary>
        /// Builds the room's settings as a string map, requests creation, and on success records
        /// the returned room in createNewRoomEntry_. Returns true only when the server reports no
        /// message and returns a non-empty room map.
        /// </summary>
        async Task<bool> ReqCreateRoom() {
            bool ret = false;
            try {
                Dictionary<string, string> mpRoomData = new Dictionary<string, string>();
                mpRoomData.Add("sNotice", "公告");
                // iSecretType is "1" with a password and "0" otherwise. An unchecked box or an
                // empty password creates an open room.
                if (isEncrypted && password.Length > 0) {
                    mpRoomData.Add("iSecretType", "1");
                    mpRoomData.Add("sPassword", password);
                }
                else {
                    mpRoomData.Add("iSecretType", "0");
                }
                mpRoomData.Add("iMaxMember", audienceNum);
                // The enum's numeric value is sent as text, so KAIHEI_ROOM sends "1" and
                // WATCH_WITH_CHATTING_ROOM sends "5".
                mpRoomData.Add("iRoomType", ((int)createRoomType).ToString());
                // ANCHOR_ROOM and TEAM_PLAY_ROOM match no case and send no sName.
                switch (createRoomType)
                {
                    case CreateRoomType.CLOUD_GAME_RROM:
                    mpRoomData.Add("sName", cloudGameRoomTitle); break;
                    case CreateRoomType.KAIHEI_ROOM:
                    mpRoomData.Add("sName", kaiheiRoomTitle); break;
                    case CreateRoomType.WATCH_WITH_CHATTING_ROOM:
                    mpRoomData.Add("sName", watchWithChattingRoomTitle); break;
                }

                if (createRoomType == CreateRoomType.KAIHEI_ROOM) {
                    mpRoomData.Add("sGameName", keiheiRoomGameListGameSelected);
                }
                if (createRoomType == CreateRoomType.CLOUD_GAME_RROM) {
                    mpRoomData.Add("sGameName", cloudGameRoomGameListGameSelected);
                }
                CreateChatRoomReq req = new CreateChatRoomReq
                {
                    tId = UserService.Instance.BizUserId(),
                    sAppId = AppService.Instance.sAppId,
                    mpRoomData = mpRoomData
                };
                CreateChatRoomRsp rsp = await ReqApis.CreateRoom(req);
                // A non-empty sMessage is treated as a server error and shown to the user. A null
                // response is only logged.
                if (rsp == null || rsp.sMessage != "") {
                    string msg = rsp != null ? rsp.sMessage : "";
                    if (msg != "") {
                        Helper.InvokeOnUIAsync(() => {
                            MsgBoxOption opt = new MsgBoxOption();
                            try 
                            { opt.MsgText = msg; opt.CancelVisible = false; MessageBoxVM.Instance.ShowMsgBox(opt); }
                            catch (Exception) {}
                        });
                    }
                    LogUtils.Error("MainFrame", $"CreateRoomVM: ReqCreateRoom failed, sMessage=" + msg);    
                }
                else if (rsp.mpRoomData == null || rsp.mpRoomData.Count == 0) {
                    LogUtils.Error("MainFrame","CreateRoomVM: ReqCreateRoom failed, rsp == null");
                }
                else {
                    // The entry object is created once and overwritten on each successful create.
                    if (null == createNewRoomEntry_) {
                        createNewRoomEntry_ = new RoomEntryItem();
                    }
                    createNewRoomEntry_.sRoomId = rsp.sRoomId;
                    createNewRoomEntry_.lOwnerUid = UserService.Instance.UserId().lUid;
                    createNewRoomEntry_.sOwnerAvatarUri = UserService.Instance.sAvatar;
                    createNewRoomEntry_.sOwnerNick = UserService.Instance.sNick;
                    // Every field is read back from the server's map rather than from local input.
                    // A missing key or a non-numeric value throws, the catch absorbs it, and the
                    // method returns false.
                    createNewRoomEntry_.iRoomType = Convert.ToInt32(rsp.mpRoomData["iRoomType"]);
                    createNewRoomEntry_.sGameName = rsp.mpRoomData["sGameName"];
                    createNewRoomEntry_.iSecretType = Convert.ToInt32(rsp.mpRoomData["iSecretType"]);
                    createNewRoomEntry_.sPassword = rsp.mpRoomData["sPassword"];
                    createNewRoomEntry_.iMaxMember = Convert.ToInt32(rsp.mpRoomData["iMaxMember"]);
                    createNewRoomEntry_.sRoomTitle = rsp.mpRoomData["sName"];
                    createNewRoomEntry_.sNotice = rsp.mpRoomData["sNotice"];

                    
                    ret = true;
                }
            }
            catch (Exception) { }
            return ret;
        }
        /// <summary>
        /// Joins the room whose id ReqCreateRoom stored, so it must run only after a successful
        /// create. On success it records the stream name and sets the heartbeat interval.
        /// </summary>
        async Task<bool> ReqEnterRoom() {
            bool ret = false;
            try {
                JoinChatRoomReq req = new JoinChatRoomReq
                {
                    tId = UserService.Instance.BizUserId(),
                    sAppId = AppService.Instance.sAppId,
                    sRoomId = createNewRoomEntry_.sRoomId,
                };
                // The password is attached whenever one was typed, whether or not isEncrypted is
                // set.
                if (password.Length > 0) {
                    Dictionary<string, string> mpData = new Dictionary<string, string>();
                    mpData.Add("sPassword", password);
                    req.mpData = mpData;
                }
                JoinChatRoomRsp rsp = await ReqApis.EnterRoom(req);
                if (rsp == null || rsp.sMessage != "") {
                    string msg = rsp != null ? rsp.sMessage : "";
                    if (msg != "") {
                        Helper.InvokeOnUIAsync(() => {
                            MsgBoxOption opt = new MsgBoxOption();
                            try 
                            { opt.MsgText = msg; opt.CancelVisible = false; MessageBoxVM.Instance.ShowMsgBox(opt); }
                            catch (Exception) {}
                        });
                    }
                    LogUtils.Error("MainFrame", $"CreateRoomVM: ReqEnterRoom failed, sMessage=" + msg);
                }
                else if (rsp.mpData == null || rsp.mpData.Count == 0) {
                    LogUtils.Error("MainFrame","CreateRoomVM: ReqEnterRoom failed, rsp == null");
                }
                else {
                    // Both iHeartbeatFreq and sStreamName must be present in the reply for the
                    // join to count as successful.
                    var iHeartbeatFreq = rsp.mpData["iHeartbeatFreq"];
                    if (iHeartbeatFreq == null) {
                        LogUtils.Error("MainFrame","CreateRoomVM: ReqEnterRoom failed, iHeartbeatFreq == null");
                    }
                    else {
                        var streamName = rsp.mpData["sStreamName"];
                        if (streamName == null) {
                            LogUtils.Error("MainFrame","CreateRoomVM: ReqEnterRoom failed, streamName == null");
                        }
                        else {
                            createNewRoomEntry_.sStreamName = streamName;
                            // The heartbeat interval is written to RoomService here, before
                            // NotityEnterRoom copies the rest of the room.
                            RoomService.Instance.iHeartBeatInterval = Convert.ToInt32(iHeartbeatFreq);
                            LogUtils.Error("MainFrame", $"sStreamName=" + streamName);
                            ret = true;
                        }
                    }
                }
            }
            catch (Exception) { }
            return ret;
        }
        /// <summary>
        /// Copies the created room into the shared RoomService and UserService state, then posts an
        /// EnterRoomNotice carrying the room id. The state is written before the notice is posted,
        /// so it is already in place when the notice is sent.
        /// </summary>
        void NotityEnterRoom() {
            try {
                RoomService roomSevice = RoomService.Instance;
                roomSevice.sRoomId = createNewRoomEntry_.sRoomId;
                roomSevice.lOwnerUid = createNewRoomEntry_.lOwnerUid;
                roomSevice.sOwnerNick = createNewRoomEntry_.sOwnerNick;
                roomSevice.sOwnerAvatarUri = createNewRoomEntry_.sOwnerAvatarUri;
                roomSevice.sRoomTitle = createNewRoomEntry_.sRoomTitle;
                roomSevice.iRoomType = createNewRoomEntry_.iRoomType;
                roomSevice.sGameName = createNewRoomEntry_.sGameName;
                roomSevice.iSecretType = createNewRoomEntry_.iSecretType;
                roomSevice.sPassword = createNewRoomEntry_.sPassword;
                roomSevice.iMaxMember = createNewRoomEntry_.iMaxMember;
                // iRenqi is never assigned in this class, so it carries whatever value the entry
                // already holds.
                roomSevice.iRenqi = createNewRoomEntry_.iRenqi;
                roomSevice.sNotice = createNewRoomEntry_.sNotice;
                UserService.Instance.sStreamName = createNewRoomEntry_.sStreamName;

                EnterRoomNotice notice = new EnterRoomNotice();
                notice.sRoomId = roomSevice.sRoomId;
                msgBusImpl_.PostMsg(notice);

            }
            catch (Exception) { }
        }
        #endregion
        #region member
        private bool _isEncrypted = false;
        /// <summary>
        /// The titles start with default text, so the empty-title check only fires after the user
        /// clears a title.
        /// </summary>
        private string _cloudGameRoomTitle = "快来玩云游戏，渣配置也能飞！";
        private string _kaiheiRoomTitle = "一起来玩游戏吧！冲冲冲！";
        private string _watchWithChattingRoomTitle = "哎呦不错哦！好电影一起看哦";
        /// <summary>
        /// The default member limit is "99".
        /// </summary>
        private string _audienceNum = "99";
        private string _password = "";
        private List<string> _keiheiRoomGameList = new List<string>();
        private string _keiheiRoomGameListGameSelected = "";
        private List<string> _cloudGameRoomGameList = new List<string>();
        private string _cloudGameRoomGameListGameSelected = "";
        /// <summary>
        /// The default type and description must agree, because construction loads the list for
        /// this type without running SwitchCreateRoomType.
        /// </summary>
        CreateRoomType createRoomType_ = CreateRoomType.CLOUD_GAME_RROM;
        string roomTypeDesc_ = cloudGameRoomDesc;
        /// <summary>
        /// This is a bus instance owned by this view model, used only to post the enter-room
        /// notice.
        /// </summary>
        private MsgBusImpl msgBusImpl_ = new MsgBusImpl();
        /// <summary>
        /// Set by ReqCreateRoom and read by ReqEnterRoom and NotityEnterRoom. It stays null until
        /// the first successful create.
        /// </summary>
        private RoomEntryItem createNewRoomEntry_ = null;
        private Views.CreateRoomWnd createRoomWnd_ = null;
        private DelegateCommand _switchCreateRoomType = null;
        private DelegateCommand _createRoomCmd = null;
        #endregion
    }
}
