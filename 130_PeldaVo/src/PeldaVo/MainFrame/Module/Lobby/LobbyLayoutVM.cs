/*
 * Runs the lobby screen: it fetches room lists from the server, fills the observable collections
 * the lobby views bind to, swaps which sub-view sits in the layout's LobbyView panel, and handles
 * joining a room. A message-bus subscription to RefreshLobby re-requests whichever list matches
 * viewType_, which ShowLobbyViewCmd sets when a tab is picked. Joining runs EnterRoomCmd, then
 * ExitRoom if another room is active, then DoEnterRoom, ReqEnterRoom and NotityEnterRoom, which
 * copies the room into RoomService and posts EnterRoomNotice. Collection changes are pushed onto
 * the UI thread through InvokeOnUIAsync, and each method body catches and discards exceptions, so
 * failures show only as log lines or absent data.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using BelvaTra.Log;
using PeldaVo.MainFrame.Module.DataInfo;
using PeldaVo.MainFrame.Module.Lobby.Models;
using PeldaVo.MainFrame.Module.Lobby.Views;
using BelvaTra.UI;
using PeldaVo.Base.User;
using PeldaVo.Base;
using Wup.Jce;

namespace PeldaVo.MainFrame.Module.Lobby
{
    partial class LobbyLayoutVM : ViewModelBase
    {
        /// <summary>
        /// Created eagerly and put into the panel by the constructor; the other lobby views start
        /// null and are created on first tab selection, then reused so their page value survives
        /// tab switches.
        /// </summary>
        AllLobbyView allLobbyView_ = new AllLobbyView();
        LobbyLayout lobbyLayout_ = null;

        /// <summary>
        /// Numbering differs from RoomType (KaiHeiView is 2 but KAIHEI_ROOM is 1, CloudGameView is
        /// 3 but CLOUD_GAME_RROM is 2), so the two enums must not be cast into each other.
        /// </summary>
        public enum RoomViewType
        {
            AllView = 1,
            KaiHeiView = 2,
            CloudGameView = 3,
            WatchWithChattingView = 4,
            TeamPlayView = 5,
            AnchorRoomView = 6,
        }

        /// <summary>
        /// Written only by ShowLobbyViewCmd and read by OnBuscRecvMsg to decide which list a
        /// refresh re-requests.
        /// </summary>
        RoomViewType viewType_ = RoomViewType.AllView;

        AnchorRoomLobbyView anchorRoomLobbyView_ = null;
        TeamPlayLobbyView teamPlayLobbyView_ = null;
        /// <summary>
        /// Stays null until its tab is first shown; OnBuscRecvMsg reads its page only when
        /// viewType_ names this view, and viewType_ is set to that value only after the view
        /// exists.
        /// </summary>
        CloudGameLobbyView cloudGameLobbyView_ = null;
        KaiHeiLobbyView kaiHeiLobbyView_ = null;
        WatchWithChatingLobbyView watchWithChatingLobbyView_ = null;

        /// <summary>
        /// Each holds the server's iMaxPage plus one, for example iMaxPage 2 gives 3, and 1 when
        /// the request failed and returned 0.
        /// </summary>
        int _cloudGameMaxPage = 0;
        int _kaiheiMaxPage = 0;
        int _watchWithChattingMaxPage = 0;

        /// <summary>
        /// Preview list for the all-rooms view, cleared and refilled in place by
        /// ReqGetLobbyRoomList; the matching *All collection is instead replaced as a whole by
        /// ReqGetTypeRoomList for the per-type page.
        /// </summary>
        ObservableCollection<RoomEntryItem> _CloudGameRoomEntryList = new ObservableCollection<RoomEntryItem>();
        public ObservableCollection<RoomEntryItem> CloudGameRoomEntryList {
            get { return _CloudGameRoomEntryList; }
            // Set raises a change notification, so replacing the whole collection makes bound
            // views pick up the new instance.
            set { Set<ObservableCollection<RoomEntryItem>>("CloudGameRoomEntryList", ref _CloudGameRoomEntryList, value); }
        }

        ObservableCollection<RoomEntryItem> _CloudGameRoomEntryListAll = new ObservableCollection<RoomEntryItem>();
        public ObservableCollection<RoomEntryItem> CloudGameRoomEntryListAll
        {
            get { return _CloudGameRoomEntryListAll; }
            set { Set<ObservableCollection<RoomEntryItem>>("CloudGameRoomEntryListAll", ref _CloudGameRoomEntryListAll, value); }
        }


        ObservableCollection<RoomEntryItem> _KaiHeiRoomEntryList = new ObservableCollection<RoomEntryItem>();
        public ObservableCollection<RoomEntryItem> KaiHeiRoomEntryList
        {
            get { return _KaiHeiRoomEntryList; }
            set { Set<ObservableCollection<RoomEntryItem>>("KaiHeiRoomEntryList", ref _KaiHeiRoomEntryList, value); }
        }

        ObservableCollection<RoomEntryItem> _KaiHeiRoomEntryListAll = new ObservableCollection<RoomEntryItem>();
        public ObservableCollection<RoomEntryItem> KaiHeiRoomEntryListAll
        {
            get { return _KaiHeiRoomEntryListAll; }
            set { Set<ObservableCollection<RoomEntryItem>>("KaiHeiRoomEntryListAll", ref _KaiHeiRoomEntryListAll, value); }
        }

        ObservableCollection<RoomEntryItem> _WatchWithChattingEntryList = new ObservableCollection<RoomEntryItem>();
        public ObservableCollection<RoomEntryItem> WatchWithChattingEntryList
        {
            get { return _WatchWithChattingEntryList; }
            set { Set<ObservableCollection<RoomEntryItem>>("WatchWithChattingEntryList", ref _WatchWithChattingEntryList, value); }
        }

        ObservableCollection<RoomEntryItem> _WatchWithChattingEntryListAll = new ObservableCollection<RoomEntryItem>();
        public ObservableCollection<RoomEntryItem> WatchWithChattingEntryListAll
        {
            get { return _WatchWithChattingEntryListAll; }
            set { Set<ObservableCollection<RoomEntryItem>>("WatchWithChattingEntryListAll", ref _WatchWithChattingEntryListAll, value); }
        }
        public int cloudGameMaxPage { get { return _cloudGameMaxPage; } set { Set<int>("cloudGameMaxPage", ref _cloudGameMaxPage, value); } }

        public int kaiheiMaxPage { get { return _kaiheiMaxPage; } set { Set<int>("kaiheiMaxPage", ref _kaiheiMaxPage, value); } }

        public int watchWithChattingMaxPage { get { return _watchWithChattingMaxPage; } set { Set<int>("watchWithChattingMaxPage", ref _watchWithChattingMaxPage, value); } }

        /// <summary>
        /// Used both to receive RefreshLobby and to post SwitchMainLayout and EnterRoomNotice.
        /// </summary>
        MsgBusImpl msgBusImpl_ = new MsgBusImpl();

        /// <summary>
        /// The subscription is registered before the first fetch so a refresh message arriving
        /// during start-up is not missed.
        /// </summary>
        internal LobbyLayoutVM(LobbyLayout lobbyLayout)
        {
            try
            {
                // Registration is by the type's string name, and OnBuscRecvMsg filters with the
                // same ToString comparison, so the two must stay in step.
                List<string> vRegisters = new List<string>();
                vRegisters.Add(typeof(Base.Protocal.Business.RefreshLobby).ToString());
                msgBusImpl_.vRegisters = vRegisters;
                msgBusImpl_.InvokeBusRecv = OnBuscRecvMsg;
                msgBusImpl_.RegiserMsg();
                // Started without awaiting, so the constructor returns before the list arrives;
                // the method never touches lobbyLayout_, so running it before that field is set is
                // harmless.
                ReqGetLobbyRoomList();

                lobbyLayout_ = lobbyLayout;
                // Adding a child to the panel must happen on the UI thread, hence the dispatch.
                BelvaTra.UI.Helper.InvokeOnUIAsync(new Action(() =>
                {
                    try
                    {
                        lobbyLayout_.LobbyView.Children.Add(allLobbyView_);
                    }
                    catch (Exception) { }
                }));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// An async void handler: typed tabs re-request the page their view currently shows and
        /// store iMaxPage + 1, the all-rooms tab re-fetches the preview lists, and view types with
        /// no case here (team play, anchor) ignore the refresh.
        /// </summary>
        async void OnBuscRecvMsg(JceStruct jce, BelvaTra.MsgBus.IMsgBus bus)
        {
            try
            {
                // Other message types reaching this handler fall through untouched.
                if (jce.GetType().ToString() == typeof(Base.Protocal.Business.RefreshLobby).ToString())
                {
                    switch (viewType_)
                    {
                        case RoomViewType.AllView:
                            ReqGetLobbyRoomList();
                            break;
                        case RoomViewType.CloudGameView:
                            {
                                int maxPage = await ReqGetTypeRoomList(RoomType.CLOUD_GAME_RROM, cloudGameLobbyView_.page);
                                // Without the + 1 the bound page count would be one short; a
                                // failed request yields 0 and so a count of 1.
                                cloudGameMaxPage = maxPage + 1;
                                break;
                            }
                        case RoomViewType.KaiHeiView:
                            {
                                int maxPage = await ReqGetTypeRoomList(RoomType.KAIHEI_ROOM, kaiHeiLobbyView_.page);
                                kaiheiMaxPage = maxPage + 1;
                                break;
                            }
                        case RoomViewType.WatchWithChattingView:
                            {
                                int maxPage = await ReqGetTypeRoomList(RoomType.WATCH_WITH_CHATTING_ROOM, watchWithChatingLobbyView_.page);
                                watchWithChattingMaxPage = maxPage + 1;
                                break;
                            }
                    }
                }
            }
            catch (Exception) { }
        }

        DelegateCommand? _enterRoomCmd;
        /// <summary>
        /// The command is built on first access and then cached in _enterRoomCmd.
        /// </summary>
        public DelegateCommand EnterRoomCmd => _enterRoomCmd ?? (_enterRoomCmd = new DelegateCommand(async obj =>
        {
            try
            {
                // Kept in a field rather than a local because the ExitRoom callback runs later and
                // ReqEnterRoom writes sStreamName back into this same object.
                currRoomEntryItem = obj as RoomEntryItem;
                // A non-empty room id in RoomService is treated as the user already being in a
                // room.
                if (Base.Room.RoomService.Instance.sRoomId != "")
                {
                    // Clicking the room already joined does not rejoin; it only posts a layout
                    // switch with iLayoutType 1.
                    if(Base.Room.RoomService.Instance.sRoomId == currRoomEntryItem.sRoomId)
                    {
                        Base.Protocal.Business.SwitchMainLayout switchScreen = new Base.Protocal.Business.SwitchMainLayout()
                        {
                            iLayoutType = 1
                        };
                        msgBusImpl_.PostMsg(switchScreen);
                    }
                    else
                    {
                        // Leaving the current room comes first; DoEnterRoom runs only when the
                        // call reports SUCCESS and its result parses as true, and any other
                        // outcome ends the attempt silently.
                        Base.Communicate.InterfaceService.Instance.InvokeInterface("Room", "ExitRoom", null,
                         (Base.Communicate.EInterfaceErrorCode errorCode, Object result) =>
                         {
                             bool bRes = false;
                             if ((errorCode == Base.Communicate.EInterfaceErrorCode.SUCCESS) && bool.TryParse(result.ToString(), out bRes))
                             {
                                 if (bRes)
                                 {
                                     DoEnterRoom(currRoomEntryItem);
                                 }
                             }
                         });
                    }
                    
                }
                else
                {
                    DoEnterRoom(currRoomEntryItem);
                }
            }
            catch (Exception) { }
        }));

        /// <summary>
        /// Secret rooms (iSecretType 1) prompt for a password; only an explicit false from the
        /// dialog cancels, so a null result still proceeds with the dialog's password value.
        /// </summary>
        async void DoEnterRoom(RoomEntryItem currRoomEntryItem)
        {
            try
            {
                string password = "";
                if (currRoomEntryItem.iSecretType == 1)
                {
                    var passwordDlg = new PasswordInputWnd();
                    bool? bRes = passwordDlg.ShowWnd();
                    if (bRes == false)
                        return;
                    password = passwordDlg.password;
                }
                // ReqEnterRoom returns the heartbeat interval on success and -1 on any failure, so
                // a positive value is the success test.
                int tmpfreq = await ReqEnterRoom(currRoomEntryItem.sRoomId, password);
                if (tmpfreq > 0)
                {
                    NotityEnterRoom(currRoomEntryItem);
                }
                else
                {
                    LogUtils.Error("MainFrame", "LobbyLayoutVM: EnterRoomCmd failed, freq <= 0");
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns -1 on every early exit; an exception returns -1 unless the conversion at the end
        /// has already assigned freq.
        /// </summary>
        async Task<int> ReqEnterRoom(string roomId, string password = "")
        {
            int freq = -1;
            try
            {
                CYLANIA.JoinChatRoomReq req = new CYLANIA.JoinChatRoomReq();
                // This request identifies the user by BizUserId, whereas the room-list requests
                // use UserId.
                req.tId = Base.User.UserService.Instance.BizUserId();
                req.sAppId = AppService.Instance.sAppId;
                req.sRoomId = roomId;
                // The password goes into mpData under "sPassword" only when non-empty, so open
                // rooms send no mpData.
                if (password.Length > 0)
                {
                    Dictionary<string, string> mpData = new Dictionary<string, string>();
                    mpData.Add("sPassword", password);
                    req.mpData = mpData;
                }
                var rsp = await DataInfo.ReqApis.EnterRoom(req);
                // A non-null response carrying a non-empty sMessage still counts as a failure; the
                // message is shown in an OK-only message box on the UI thread.
                if (rsp == null || rsp.sMessage != "")
                {
                    string tips = rsp != null ? rsp.sMessage : "";
                    if (tips != "")
                    {
                        BelvaTra.UI.Helper.InvokeOnUIAsync(new Action(() =>
                        {
                            try
                            {
                                PeldaVo.Base.Utility.MsgBoxOption option = new PeldaVo.Base.Utility.MsgBoxOption();
                                option.MsgText = tips;
                                option.CancelVisible = false;
                                PeldaVo.Base.Utility.MessageBoxVM.Instance.ShowMsgBox(option);
                            }
                            catch (Exception) { }
                        }));
                    }
                    LogUtils.Error("MainFrame", "LobbyLayoutVM: ReqEnterRoom failed, sMessage=" + tips);
                    return freq;
                }
                // The heartbeat frequency and stream name both come from mpData, so an empty map
                // cannot succeed.
                if (rsp.mpData == null || rsp.mpData.Count == 0)
                {
                    LogUtils.Error("MainFrame", "LobbyLayoutVM: ReqEnterRoom failed, rsp == null");
                    return freq;
                }

                var iHeartFreq = rsp.mpData["iHeartbeatFreq"];
                if (iHeartFreq == null)
                {
                    LogUtils.Error("MainFrame", "LobbyLayoutVM: ReqEnterRoom failed, iHeartbeatFreq == null");
                    return freq;
                }

                var streamName = rsp.mpData["sStreamName"];
                if (streamName == null)
                {
                    LogUtils.Error("MainFrame", "CreateRoomVM: ReqEnterRoom failed, streamName == null");
                    return freq;
                }
                // Writes to the field, not a parameter; this reaches NotityEnterRoom's item
                // because DoEnterRoom is called with the same object stored at the command's
                // start.
                currRoomEntryItem.sStreamName = streamName;

                // For example a value of "15" yields 15, which becomes both the return value and
                // RoomService's heartbeat interval.
                freq = Convert.ToInt32(iHeartFreq);
                Base.Room.RoomService.Instance.iHeartBeatInterval = freq;
            }
            catch (Exception) { }
            return freq;
        }

        /// <summary>
        /// All room details are copied into the RoomService and UserService singletons before
        /// EnterRoomNotice is posted, so receivers of the notice can read them at once.
        /// </summary>
        void NotityEnterRoom(RoomEntryItem item)
        {
            try
            {
                Base.Room.RoomService.Instance.sRoomId = item.sRoomId;
                Base.Room.RoomService.Instance.lOwnerUid = item.lOwnerUid;
                Base.Room.RoomService.Instance.sOwnerNick = item.sOwnerNick;
                Base.Room.RoomService.Instance.sOwnerAvatarUri = item.sOwnerAvatarUri;
                Base.Room.RoomService.Instance.sRoomTitle = item.sRoomTitle;
                Base.Room.RoomService.Instance.iRoomType = item.iRoomType;
                Base.Room.RoomService.Instance.sGameName = item.sGameName;
                Base.Room.RoomService.Instance.iSecretType = item.iSecretType;
                Base.Room.RoomService.Instance.iMaxMember = item.iMaxMember;
                Base.Room.RoomService.Instance.iRenqi = item.iRenqi;

                Base.User.UserService.Instance.sStreamName = item.sStreamName;
                LogUtils.Error("MainFrame", "sStreamName=" + item.sStreamName);
                //通知进入房间
                Base.Protocal.Business.EnterRoomNotice enterRoom = new Base.Protocal.Business.EnterRoomNotice()
                {
                    sRoomId = item.sRoomId
                };
                msgBusImpl_.PostMsg(enterRoom);
            }
            catch (Exception) { }
        }

        DelegateCommand? _showLobbyViewCmd;
        /// <summary>
        /// The command parameter is a string key; an unknown key leaves subView null, so nothing is
        /// attached and viewType_ keeps its old value.
        /// </summary>
        public DelegateCommand ShowLobbyViewCmd => _showLobbyViewCmd ?? (_showLobbyViewCmd = new DelegateCommand(async obj =>
        {
            try
            {
                UserControl? subView = null;
                var curClick = obj.ToString();
                if(curClick == "AllLobby")
                {
                    subView = allLobbyView_;
                    // Setting viewType_ here makes later RefreshLobby messages re-fetch the
                    // preview lists.
                    viewType_ = RoomViewType.AllView;

                    ReqGetLobbyRoomList();
                }
                else if (curClick == "CloudGame")
                {
                    // Reuses the existing view so its current page is what gets requested.
                    cloudGameLobbyView_ = (cloudGameLobbyView_ == null) ? new CloudGameLobbyView() : cloudGameLobbyView_;
                    subView = cloudGameLobbyView_;
                    viewType_ = RoomViewType.CloudGameView;
                    // Keeps the tab toggle checked to match the view being shown.
                    lobbyLayout_.tabCloudGame.IsChecked = true;

                    // Awaited, so the view is attached only after this request finishes; the same
                    // holds for the other typed tabs.
                    int maxPage = await ReqGetTypeRoomList(RoomType.CLOUD_GAME_RROM, cloudGameLobbyView_.page);
                    cloudGameMaxPage = maxPage + 1;
                }
                else if (curClick == "KaiHei")
                {
                    kaiHeiLobbyView_ = (kaiHeiLobbyView_ == null) ? new KaiHeiLobbyView() : kaiHeiLobbyView_;
                    subView = kaiHeiLobbyView_;
                    viewType_ = RoomViewType.KaiHeiView;
                    lobbyLayout_.tabKaiHei.IsChecked = true;

                    int maxPage = await ReqGetTypeRoomList(RoomType.KAIHEI_ROOM, kaiHeiLobbyView_.page);
                    kaiheiMaxPage = maxPage + 1;
                }
                else if(curClick == "WatchWithChatting")
                {
                    watchWithChatingLobbyView_ = (watchWithChatingLobbyView_ == null) ? new WatchWithChatingLobbyView() : watchWithChatingLobbyView_;
                    subView = watchWithChatingLobbyView_;
                    viewType_ = RoomViewType.WatchWithChattingView;
                    lobbyLayout_.tabWatchWithChatting.IsChecked = true;

                    int maxPage = await ReqGetTypeRoomList(RoomType.WATCH_WITH_CHATTING_ROOM, watchWithChatingLobbyView_.page);
                    watchWithChattingMaxPage = maxPage + 1;
                }
                if(subView != null)
                {
                    AttachLobbyView(subView);
                }
            }
            catch (Exception) { }
        }));

        /// <summary>
        /// Clears the panel before adding, so exactly one sub-view is shown at a time.
        /// </summary>
        void AttachLobbyView(UserControl subView)
        {
            try
            {
                if (lobbyLayout_.LobbyView.Children.Count > 0)
                {
                    lobbyLayout_.LobbyView.Children.Clear();
                }
                lobbyLayout_.LobbyView.Children.Add(subView);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The response groups rooms by iRoomType; all three preview lists are cleared and rebuilt
        /// on the UI thread, so an empty vTypeList leaves them empty while a null response leaves
        /// them as they were.
        /// </summary>
        async Task ReqGetLobbyRoomList()
        {
            try
            {
                var req = new ZENTERIX.GetHYAudioHallInfoReq()
                {
                    tId = Base.User.UserService.Instance.UserId()
                };
                var rsp = await DataInfo.ReqApis.GetLobbyRoomList(req);
                if (rsp == null || rsp.vTypeList == null)
                {
                    LogUtils.Error("MainFrame", "LobbyLayoutVM: ReqGetLobbyRoomList failed, rsp == null");
                    return;
                }
                LogUtils.Log("MainFrame", string.Format("ReqGetLobbyRoomList rsp.vTypeList.count = {0}", rsp.vTypeList.Count));
                BelvaTra.UI.Helper.InvokeOnUIAsync(new Action(() =>
                {
                    try
                    {
                        KaiHeiRoomEntryList.Clear();
                        CloudGameRoomEntryList.Clear();
                        WatchWithChattingEntryList.Clear();

                        foreach (ZENTERIX.HYAudioChatRoomTypeListInfo typeInfo in rsp.vTypeList)
                        {
                            int type = typeInfo.iRoomType;
                            // Entries with room type 0 are skipped entirely.
                            if (type == 0)
                                continue;

                            LogUtils.Log("MainFrame", string.Format("ReqGetLobbyRoomList roomType = {0}, count={1}", type, typeInfo.vRoomList.Count));
                            foreach (ZENTERIX.HYAudioChatRoomListInfo roomListInfo in typeInfo.vRoomList)
                            {
                                RoomEntryItem tmpRoom = new RoomEntryItem()
                                {
                                    sRoomId = roomListInfo.sRoomId,
                                    lOwnerUid = roomListInfo.tOwnerInfo.lUid,
                                    iRoomType = type,
                                    sGameName = (roomListInfo.sGameName == "") ? "其它游戏" : roomListInfo.sGameName,
                                    iSecretType = roomListInfo.iSecretType,
                                    iMaxMember = roomListInfo.iMaxMember,
                                    sRoomTitle = roomListInfo.sName,
                                    sOwnerAvatarUri = roomListInfo.tOwnerInfo.sAvatar,
                                    sOwnerNick = roomListInfo.tOwnerInfo.sNick,
                                    iRenqi = roomListInfo.iMemberCount
                                };
                                // Types map as in RoomType: 1 to KaiHei, 2 to CloudGame, 5 to
                                // WatchWithChatting; items of types 3 and 4 are built but not
                                // stored.
                                if (type == 1)
                                {
                                    KaiHeiRoomEntryList.Add(tmpRoom);
                                }
                                else if (type == 2)
                                {
                                    CloudGameRoomEntryList.Add(tmpRoom);
                                }
                                else if (type == 5)
                                {
                                    WatchWithChattingEntryList.Add(tmpRoom);
                                }
                            }
                        }
                    }
                    catch (Exception) { }
                }));
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns the server's iMaxPage, or 0 on failure; the new list is built off the UI thread
        /// and then assigned to the matching *All property on the UI thread.
        /// </summary>
        public async Task<int> ReqGetTypeRoomList(RoomType roomType, int page)
        {
            int maxPage = 0;
            try{
                var req = new ZENTERIX.GetHYAudioChatRoomListReq()
                {
                    tId = Base.User.UserService.Instance.UserId(),
                    iPage = page,
                    iRoomType = (int)roomType,
                };
                var rsp = await DataInfo.ReqApis.GetTypeRoomList(req);
                if (rsp == null || rsp.vRoomList == null)
                {
                    LogUtils.Error("MainFrame", "ReqGetTypeRoomList failed, rsp == null");
                    return maxPage;
                }
                LogUtils.Log("MainFrame", string.Format("ReqGetTypeRoomList rsp.vTypeList.count = {0},iMaxPage={1}", rsp.vRoomList.Count, rsp.iMaxPage));
                maxPage = rsp.iMaxPage;

                // An empty page leaves the previous collection in place rather than clearing it,
                // though maxPage is still returned.
                if(rsp.vRoomList.Count > 0)
                {
                    ObservableCollection<RoomEntryItem> tempList = new ObservableCollection<RoomEntryItem>();
                    foreach (ZENTERIX.HYAudioChatRoomListInfo roomListInfo in rsp.vRoomList)
                    {
                        RoomEntryItem tmpRoom = new RoomEntryItem()
                        {
                            sRoomId = roomListInfo.sRoomId,
                            lOwnerUid = roomListInfo.tOwnerInfo.lUid,
                            iRoomType = (int)roomType,
                            sGameName = (roomListInfo.sGameName == "") ? "其它游戏" : roomListInfo.sGameName,
                            iSecretType = roomListInfo.iSecretType,
                            iMaxMember = roomListInfo.iMaxMember,
                            sRoomTitle = roomListInfo.sName,
                            sOwnerAvatarUri = roomListInfo.tOwnerInfo.sAvatar,
                            sOwnerNick = roomListInfo.tOwnerInfo.sNick,
                            iRenqi = roomListInfo.iMemberCount
                        };
                        tempList.Add(tmpRoom);
                    }

                    BelvaTra.UI.Helper.InvokeOnUIAsync(new Action(() =>
                    {
                        try
                        {
                            switch (roomType)
                            {
                                case RoomType.CLOUD_GAME_RROM:
                                {
                                    CloudGameRoomEntryListAll = tempList;
                                    break;
                                }
                                case RoomType.KAIHEI_ROOM:
                                {
                                    KaiHeiRoomEntryListAll = tempList;
                                    break;
                                }
                            case RoomType.WATCH_WITH_CHATTING_ROOM:
                                {
                                    WatchWithChattingEntryListAll = tempList;
                                    break;
                                }
                            // Anchor and team-play pages are dropped here, yet their maxPage is
                            // still returned to the caller.
                            default:
                                    break;
                            }
                        }
                        catch (Exception) { }
                    }));
                }
            }
            catch (Exception) { }
            return maxPage;
        }

        /// <summary>
        /// These numeric values are sent as iRoomType and match the type numbers
        /// ReqGetLobbyRoomList sorts on.
        /// </summary>
        public enum RoomType
        {
            KAIHEI_ROOM = 1,          //开黑房
            CLOUD_GAME_RROM = 2,      //云游戏专区
            ANCHOR_ROOM = 3,          //主播房
            TEAM_PLAY_ROOM = 4,       //组团语音房
            WATCH_WITH_CHATTING_ROOM = 5,       //陪看房间
        }

        /// <summary>
        /// Set by EnterRoomCmd and updated by ReqEnterRoom; it holds the room of the most recent
        /// enter attempt.
        /// </summary>
        RoomEntryItem? currRoomEntryItem;
    }
}
