/*
 * Keeps one process-wide view model that the hover control, popup and page all bind to. Login and
 * subscription-change events from CenterInfo, and page-refresh bus messages, all lead to
 * UpdateSubscribe2. That method sends a network request for the signed-in user's subscription
 * list, or clears the lists when no user is signed in. OnReqSubscribe turns the reply into a full
 * list and a list of up to ten live anchors, then swaps them in on the UI thread, where
 * ChangeSelectedTag derives vSubscribe for the selected game type. Commands open the subscription
 * page, switch to an anchor's room, or remove a subscription and reload the list on success.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using GalaSoft.MvvmLight.Command;
using Zenterix.Utility.DebugInfo;
using Zenterix.Subscribe.Layout;
using Zenterix.Subscribe.Ui;
using MsgBus;
using Wup;
using ZENTERIX;
 
namespace Zenterix.Subscribe.ViewModel
{
    /// <summary>
    /// Bindable state for the subscription views; every public setter goes through Set, which
    /// raises the change notifications that WPF bindings need.
    /// </summary>
    public class SubscribeViewModel : ViewModelBase
    {
        internal static SubscribeViewModel _instance = null;
        static private readonly object LockInstance = new object();
        /// <summary>
        /// Double-checked locking creates the instance on the first call only, so the event
        /// subscriptions made in the constructor are registered once.
        /// </summary>
        internal static SubscribeViewModel Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new SubscribeViewModel();
                    }
                }
            }
            return _instance;
        }
        /// <summary>
        /// Assigned from outside; when present, it shows a completion text after a
        /// refresh-triggered load.
        /// </summary>
        public UpdateTipsCtrl updateTipsCtrl;
        /// <summary>
        /// Redrawn through UpdataRow after each list change and null-checked at every use.
        /// </summary>
        public SubScribeOwnDraw _subScribeOwnDraw;
        private bool _bHasSubscribe = false;
        public bool bHasSubscribe
        {
            get { return _bHasSubscribe; }
            set { Set("bHasSubscribe", ref _bHasSubscribe, value); }
        }

        private string _sLivingTip = "我订阅的有0个主播正在直播";
        public string sLivingTip
        {
            get { return _sLivingTip; }
            set { Set("sLivingTip", ref _sLivingTip, value); }
        }

        private bool _bLogin = false;
        public bool bLogin
        {
            get { return _bLogin; }
            set { Set("bLogin", ref _bLogin, value); }
        }

        private ObservableCollection<SubscribeItem> _vSubscribe = new ObservableCollection<SubscribeItem>();
        /// <summary>
        /// The unfiltered list, replaced whole by each reply instead of being edited;
        /// ChangeSelectedTag reads it to build vSubscribe.
        /// </summary>
        private ObservableCollection<SubscribeItem> _vAllSubscribe = new ObservableCollection<SubscribeItem>();
        private ObservableCollection<SubscribeItem> _vLiveSubscribe = new ObservableCollection<SubscribeItem>();
        private ObservableCollection<GameTypeItem> _vGameTypeTag = new ObservableCollection<GameTypeItem>();

        public bool IsLoaded
        {
            get; set;
        }
        internal SubscribeViewModel()
        {
            try
            {
                // A failure in either step is only written to the debug output, so the singleton
                // still exists with whatever part succeeded.
                _initAction();

                _initTagDict();
            }
            catch (Exception e)
            {
                DebugView.WriteLine(e.Message);
            }
        }

        private void _initAction()
        {
            try
            {
                CenterInfo.Instance().ActLoginState += OnLogined;
                CenterInfo.Instance().ActUpdateSubscribe += OnUpdated;
                // A page refresh reloads only while the page is loaded, and passes true so the
                // completion text is shown.
                global::Zenterix.MessageBus.CommImpl.Impl.Register(
                    typeof(global::Zenterix.MessageBus.CmdPage.Refresh),
                    obj =>
                    {
                        try
                        {
                            // 订阅页 刷新
                            if (IsLoaded)
                            {
                                UpdateSubscribe2(true);
                            }
                        }
                        catch (Exception) { }
                    }
                );
            }
            catch (Exception) { }
        }

        private void _initTagDict()
        {
            // Tag 0 is treated by ChangeSelectedTag as the unfiltered list; the other numbers are
            // compared with each item's iGameType.
            vGameTypeTag = new ObservableCollection<GameTypeItem>() { new GameTypeItem()
                {iGameType = 0, sGameTypeName = "全部"}, new GameTypeItem() {
                    iGameType = 1, sGameTypeName = "网游竞技"}, new GameTypeItem() {
                    iGameType = 2, sGameTypeName = "单机热游"}, new GameTypeItem() {
                    iGameType = 3, sGameTypeName = "手游休闲"}, new GameTypeItem() {
                    iGameType = 8, sGameTypeName = "娱乐天地"} };
        }

        private void OnUpdated(bool obj)
        {
            try
            {
                UpdateSubscribe2();
            }
            catch
            {

            }
        }

        /// <summary>
        /// On logout the flags reset at once, while the bound collections are cleared through
        /// CheckBeginInvokeOnUI so they change only on the UI thread, whichever thread raises the
        /// event.
        /// </summary>
        private void OnLogined(long uid, bool login)
        {
            try
            {
                bLogin = login;
                if (login)
                {
                    UpdateSubscribe2();
                }
                else
                {
                    bHasSubscribe = false;
                    sLivingTip = "我订阅的有0个主播正在直播";
                    
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            vSubscribe.Clear();
                            vLiveSubscribe.Clear();
                            _subScribeOwnDraw?.UpdataRow();

                        }
                        catch (Exception) { }
                    });
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// bRefresh travels as the request's TempObj and returns as the callback's param, so only
        /// refresh-triggered loads show the completion text.
        /// </summary>
        public void UpdateSubscribe2(bool bRefresh = false)
        {
            try
            {
                if (CenterInfo.Instance().bLogined)
                {
                    var req = new SubscribeToListReq();
                    req.tId = CenterInfo.Instance().UserId(true);
                    req.tFrom = new Subscriber() { iType = 1, sKey = CenterInfo.Instance().UserId(false).lUid.ToString() };
                    var pk = new global::Zenterix.MessageBus.CmdNet.TafReq();
                    pk.Pack = WupHelper.MakeupPacket<SubscribeToListReq>(req, "huyauserui", "getSubscribeToUserList");
                    pk.TempObj = bRefresh;
                    pk.act2 = OnReqSubscribe;
                    global::Zenterix.MessageBus.NetImpl.Impl.NetRequest(pk);

                    var oLog = new global::Zenterix.MessageBus.CmdLog.TafLog($"login={true}, uid={CenterInfo.Instance().UserId(false).lUid}", false);
                    global::Zenterix.MessageBus.CommImpl.Impl.PostMessage(oLog);

                }
                else
                {
                    // The signed-out branch resets the same state as a logout in OnLogined.
                    bHasSubscribe = false;
                    sLivingTip = "我订阅的有0个主播正在直播";
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            vSubscribe.Clear();
                            vLiveSubscribe.Clear();
                            _subScribeOwnDraw?.UpdataRow();
                        }
                        catch (Exception) { }
                    });

                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Handles the reply to getSubscribeToUserList; it returns without changes if the packet
        /// cannot be parsed or no param comes back.
        /// </summary>
        private void OnReqSubscribe(UniPacket pk, object param)
        {
            try
            {
                var rsp = WupHelper.PacketToResp<SubscribeToUserListRsp>(pk);
                if (rsp == null || param == null)
                {
                    return;
                }

                bool bRefresh = System.Convert.ToBoolean(param);
                int iCount = 0;
                // The full list is built into a fresh collection that is swapped in on the UI
                // thread. When tag 0 is selected, vSubscribe is that same collection.
                var vAllTemp = new ObservableCollection<SubscribeItem>();
                var vLiveTemp = new ObservableCollection<SubscribeItem>();
                // Live entries take their fields from tLive and offline entries from the user
                // profile; lTid, lSid and iGameType come from tLive in both cases.
                foreach (var itSubscribe in rsp.vSubscribers)
                {
                    var item = new SubscribeItem();
                    item.lTid = itSubscribe.tLive.lChannelId;
                    item.lSid = itSubscribe.tLive.lSubchannel;
                    item.iGameType = itSubscribe.tLive.iGameType;
                    if (itSubscribe.bLiving)
                    {
                        item.iGameId = itSubscribe.tLive.iGameId;
                        item.lPid = itSubscribe.tLive.lUid;
                        item.sCount = itSubscribe.tLive.iAttendeeCount.ToString();
                        item.sNick = itSubscribe.tLive.sNick;
                        item.sLiveDesc = itSubscribe.tLive.sLiveDesc;
                        item.sGameName = itSubscribe.tLive.sGameName;
                        item.sIconUri = itSubscribe.tLive.sAvatarUrl;
                        item.bLive = itSubscribe.bLiving;
                        // iCount counts every live anchor, but vLiveTemp keeps only the first 10
                        // in reply order; for example, 14 live anchors give a tip count of 14 but
                        // a list of 10.
                        iCount++;
                        if (vLiveTemp.Count < 10)
                        {
                            vLiveTemp.Add(item);
                        }
                    }
                    else
                    {
                        item.lPid = itSubscribe.tUserProfile.tUserBase.lUid;
                        item.sNick = itSubscribe.tUserProfile.tPresenterBase.sPresenterName;
                        item.sLiveDesc = itSubscribe.tUserProfile.tUserBase.sSign;
                        item.sIconUri = itSubscribe.tUserProfile.tUserBase.sAvatarUrl;
                    }

                    // Every entry, live or not, goes into the full list.
                    vAllTemp.Add(item);
                }

                // These two properties are set right away, before the collections are swapped on
                // the UI thread below.
                bHasSubscribe = vAllTemp.Count > 0 ? true : false;
                sLivingTip = string.Format($"我订阅的有{iCount}个主播正在直播");

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // Assigning the private field raises no notification; ChangeSelectedTag
                        // with refreshAnyway set then republishes vSubscribe from the new list
                        // under the current tag.
                        _vAllSubscribe = vAllTemp;
                        ChangeSelectedTag(iSelectedGameTypeTag, true);
                        // The live list is replaced by a new collection rather than edited in
                        // place.
                        vLiveSubscribe = vLiveTemp;
                        _subScribeOwnDraw?.UpdataRow();
                        if (updateTipsCtrl != null && bRefresh)
                        {
                            updateTipsCtrl.ShowHavestText($"刷新完成");
                        }
                    }
                    catch (Exception) { }
                });

                var oLog = new global::Zenterix.MessageBus.CmdLog.TafLog($"living={iCount}, itemcount={vAllTemp.Count}", false);
                global::Zenterix.MessageBus.CommImpl.Impl.PostMessage(oLog);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing when no user is signed in; otherwise it sends a delSubscribe request for
        /// lPid and handles the reply in the act3 callback.
        /// </summary>
        public void DelSubscribe(long lPid)
        {
            try
            {
                if (!CenterInfo.Instance().bLogined)
                {
                    return;
                }

                var req = new ModRelationReq();
                req.tId = CenterInfo.Instance().UserId(true);
                req.lUid = lPid;
                req.iOp = 2;
                var pk = new global::Zenterix.MessageBus.CmdNet.TafReq();
                pk.Pack = WupHelper.MakeupPacket<ModRelationReq>(req, "huyauserui", "delSubscribe");
                pk.act3 = (obj, objCall, iCode) =>
                {
                    try
                    {
                        // With code 929, the callback posts LCD_LOGIN with no data and returns
                        // without parsing the reply.
                        if (iCode == 929)
                        {
                            LocalCommImpl.Instance().PostMessage(LocalCommDefine.LCD_LOGIN, null);
                            return;
                        }

                        var rsp = WupHelper.PacketToResp<ModRelationRsp>(obj);
                        if (rsp == null)
                            return;

                        // Success needs both a zero code and an empty message; for example, code 0
                        // with a non-empty message shows the message box but does not reload the
                        // list.
                        int iRet = iCode == 0 && rsp.sMessage.Length == 0 ? 0 : 1;

                        // Any non-empty server message is shown in a message box without a cancel
                        // button, whether the removal succeeded or not.
                        if (rsp.sMessage.Length != 0)
                        {
                            var winMessageBox = new global::Zenterix.MessageBus.CmdWin.MessageBoxReq();
                            winMessageBox.MsgText = rsp.sMessage;
                            winMessageBox.CancelVisible = false;
                            global::Zenterix.MessageBus.CommImpl.Impl.PostMessage(winMessageBox);
                        }

                        if (iRet == 0)
                        {
                            UpdateSubscribe2();
                        }
                    }
                    catch (Exception exc)
                    {
                        DebugView.WriteLine(exc.Message);
                    }

                };

                global::Zenterix.MessageBus.NetImpl.Impl.NetRequest(pk);
            }
            catch (Exception exc)
            {
                DebugView.WriteLine(exc.Message);
            }
        }

        public ObservableCollection<SubscribeItem> vSubscribe
        {
            get { return _vSubscribe; }
            set { Set("vSubscribe", ref _vSubscribe, value); }
        }

        public ObservableCollection<SubscribeItem> vLiveSubscribe
        {
            get { return _vLiveSubscribe; }
            set { Set("vLiveSubscribe", ref _vLiveSubscribe, value); }
        }

        private int _iSelectedGameTypeTag = 0;
        public int iSelectedGameTypeTag
        {
            get { return _iSelectedGameTypeTag; }
            set { Set("iSelectedGameTypeTag", ref _iSelectedGameTypeTag, value); }
        }
        public ObservableCollection<GameTypeItem> vGameTypeTag
        {
            get { return _vGameTypeTag; }
            set { Set("vGameTypeTag", ref _vGameTypeTag, value); }
        }

        /// <summary>
        /// Returns early when the tag is unchanged, unless refreshAnyway is set; the reply handler
        /// sets it so a new list is applied even under the same tag.
        /// </summary>
        public void ChangeSelectedTag(int gameType, bool refreshAnyway = false)
        {
            try
            {
                if (iSelectedGameTypeTag == gameType && !refreshAnyway)
                {
                    return;
                }

                // Under a non-zero tag, vSubscribe is a filtered copy made here, so it is emptied
                // and dropped. Under tag 0 it is _vAllSubscribe itself, and it is left alone
                // because clearing it would empty the full list.
                if (iSelectedGameTypeTag != 0)
                {
                    vSubscribe?.Clear();
                    vSubscribe = null;
                }

                iSelectedGameTypeTag = gameType;
                if (gameType == 0) //全部
                {
                    vSubscribe = _vAllSubscribe;
                }
                else
                {
                    // Example: items with iGameType 1, 8 and 1 and gameType 1 give a new
                    // collection holding the two type-1 items; the item objects themselves are
                    // shared with the full list.
                    vSubscribe = new ObservableCollection<SubscribeItem>(
                        from SubscribeItem subscribe
                        in _vAllSubscribe
                        where subscribe.iGameType == gameType
                        select subscribe);
                }

            }
            catch
            {
            }

            // Runs after any tag switch or forced refresh, even one that threw; the early return
            // above skips it.
            _subScribeOwnDraw?.UpdataRow();
        }

        /// <summary>
        /// Each command is created on first access and cached in its field.
        /// </summary>
        private RelayCommand _goPageCmd;
        public RelayCommand GoPageCmd
        {
            get
            {
                return _goPageCmd
                    ?? (_goPageCmd = new RelayCommand(
                        () =>
                        {
                            try
                            {
                                // Posts LCD_ACTIVITY with CAT_SUBSCRIBE; the hover control's click
                                // and PopupMoreCmd both go through this path.
                                var data = new global::MsgBus.LocalComm.CommActivity();
                                data.iActivityType = global::MsgBus.LocalComm.CommActivity.ActivityType.CAT_SUBSCRIBE;
                                LocalCommImpl.Instance().PostMessage(LocalCommDefine.LCD_ACTIVITY, data);
                            }
                            catch (Exception)
                            { }
                        }));
            }
        }

        private RelayCommand _popupMoreCmd;
        public RelayCommand PopupMoreCmd
        {
            get
            {
                return _popupMoreCmd
                    ?? (_popupMoreCmd = new RelayCommand(
                        () =>
                        {
                            try
                            {
                                // The popup commands reuse GoPageCmd and VideoPlayCmd and then
                                // post their own report, so an anchor click from the popup posts
                                // both the page's report and the popup's report.
                                GoPageCmd.Execute(null);

                                global::Zenterix.MessageBus.CommImpl.Impl.PostMessage(new global::Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/TopColumn/Subscribe/More" });
                            }
                            catch (Exception) { }
                        }));
            }
        }

        private RelayCommand<object> _popupItemCmd;
        public RelayCommand<object> PopupItemCmd
        {
            get
            {
                return _popupItemCmd
                    ?? (_popupItemCmd = new RelayCommand<object>(
                        (obj) =>
                        {
                            try
                            {
                                VideoPlayCmd.Execute(obj);

                                global::Zenterix.MessageBus.CommImpl.Impl.PostMessage(new global::Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/TopColumn/Subscribe/Anchor" });
                            }
                            catch (Exception) { }
                        }));
            }
        }

        private RelayCommand<object> _videoPlayCmd;
        public RelayCommand<object> VideoPlayCmd
        {
            get
            {
                return _videoPlayCmd
                    ?? (_videoPlayCmd = new RelayCommand<object>(
                        (obj) =>
                        {
                            try
                            {
                                var subscribe = obj as SubscribeItem;
                                if (subscribe == null)
                                    return;

                                global::Zenterix.MessageBus.CommImpl.Impl.PostMessage(
                                    new global::Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/SubscribePage/Anchor" });

                
                                // Arguments that are not a SubscribeItem are ignored; otherwise
                                // the room switch uses the item's lPid, lTid and lSid.
                                CenterInfo.Instance().SwitchRoom(subscribe.lPid, subscribe.lTid, subscribe.lSid, "");
                                
                            }
                            catch(Exception)
                            {

                            }
                        }));
            }
        }

        private RelayCommand<object> _deleteItemCmd;
        public RelayCommand<object> deleteItemCmd
        {
            get
            {
                return _deleteItemCmd
                    ?? (_deleteItemCmd = new RelayCommand<object>(
                        (obj) =>
                        {
                            try
                            {
                                var subscribe = obj as SubscribeItem;
                                if (subscribe == null)
                                    return;

                                global::Zenterix.MessageBus.CommImpl.Impl.PostMessage(
                                    new global::Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/TopColumn/Subscribe/List/Cancel" });

                                // The list reload happens in DelSubscribe's reply callback, and
                                // only on success.
                                DelSubscribe(subscribe.lPid);
                            }
                            catch(Exception)
                            {

                            }
                        }));
            }
        }
    }
}
