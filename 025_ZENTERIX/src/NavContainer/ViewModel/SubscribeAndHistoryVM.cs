/*
 * Drives a navigation panel section that lists followed anchors who are live now, together with a
 * login prompt and an entry for the full followed list. Login notices, list-update events, refresh
 * messages and item clicks lead to DoFetchSubcribeList, whose response is used only while
 * bSubscribeExpend is true. The response handler builds a fresh list of up to five live anchors
 * plus a view-all entry, carries over the previous selection and swaps the list in on the UI
 * thread. A timer cycles a seven-frame live icon while the list has entries, and room-change
 * messages keep each entry's checked state in step with the current room.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.Login;
using System;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;
using Zenterix.MessageBus.CmdPage;
using System.Windows;
using Zenterix.MessageBus.CmdReport;
using System.Timers;

namespace Zenterix.NavContainer.ViewModel
{
    public class SubscribeAndHistoryVM: ViewModelBase
    {
        /// <summary>
        /// Shorthand for the shared message bus and network singletons. Each access reads the
        /// current Impl rather than caching it.
        /// </summary>
        static Zenterix.MessageBus.CommImpl Impl => Zenterix.MessageBus.CommImpl.Impl;
        static Zenterix.MessageBus.NetImpl NetImpl => Zenterix.MessageBus.NetImpl.Impl;
        /// <summary>
        /// Expanded state of the followed section. Event-driven fetches check it, and responses
        /// that arrive while it is false are dropped without retry.
        /// </summary>
        private bool _bSubscribeExpend = false;
        public bool bSubscribeExpend
        {
            get { return _bSubscribeExpend; }
            set { Set<bool>(ref _bSubscribeExpend, value); }
        }

        private bool _bHistoryExpend = false;
        public bool bHistoryExpend
        {
            get { return _bHistoryExpend; }
            set { Set<bool>(ref _bHistoryExpend, value); }
        }

        /// <summary>
        /// Set to true only by a successful fetch response, and back to false on logout or when a
        /// fetch finds no login.
        /// </summary>
        private bool _bIsLogined = false;
        public bool bIsLogined
        {
            get { return _bIsLogined; }
            set { Set<bool>(ref _bIsLogined, value); }
        }

        /// <summary>
        /// True when the response lists any followed anchor, live or not, so the view can tell
        /// following nobody apart from nobody being live.
        /// </summary>
        private bool _bHasSubcribePresenter = false;
        public bool bHasSubcribePresenter
        {
            get { return _bHasSubcribePresenter; }
            set { Set<bool>(ref _bHasSubcribePresenter, value); }
        }


        /// <summary>
        /// Starts true and becomes false only when a response contains at least one live anchor.
        /// </summary>
        private bool _bMySubcribeListEmpty = true;
        public bool bMySubcribeListEmpty
        {
            get { return _bMySubcribeListEmpty; }
            set { Set<bool>(ref _bMySubcribeListEmpty, value); }
        }


        /// <summary>
        /// Replaced as a whole on each successful fetch rather than edited in place, so bindings
        /// see one PropertyChanged for the new collection instead of per-item changes.
        /// </summary>
        private ObservableCollection<SubcribeInfoItem> _vSubcribeItemList = new ObservableCollection<SubcribeInfoItem>();
        public ObservableCollection<SubcribeInfoItem> vSubcribeItemList
        {
            get { return _vSubcribeItemList; }
            set { Set<ObservableCollection<SubcribeInfoItem>>(ref _vSubcribeItemList, value); }
        }

        /// <summary>
        /// Captured once when the instance is created. If the network singleton's proxy is replaced
        /// later, this field keeps the old one.
        /// </summary>
        public LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;

        /// <summary>
        /// Caps retries within a run of failures. With 3, a null response retries while the running
        /// count is below 3, which gives the first failure plus two retries. After that, failures
        /// do not retry until a success resets the count.
        /// </summary>
        private int kMaxTryCount = 3;

        /// <summary>
        /// Lets the first CheckRefreshSubcribeList call fetch, even though dtLastFetchSubcribeList
        /// starts at construction time and ten seconds have not yet passed.
        /// </summary>
        private bool _bFirstFetchSubscribe = true;

        //直播动画
        private int kLivingAnimFrameCount = 7;
        /// <summary>
        /// This is a System.Timers.Timer, so Elapsed runs on a thread-pool thread, not on the UI
        /// thread.
        /// </summary>
        public Timer livingAminTimer;
        private int iLivingIconIndex = 0;
        private string _sLivingIcon = @"pack://application:,,,/Zenterix.ViewFrame.NavView;Component/Resources/SubscribeAndHistory/anim_living/0.png";
        public string sLivingIcon
        {
            get { return _sLivingIcon; }
            set { Set<string>(ref _sLivingIcon, value); }
        }

        #region 构造
        public SubscribeAndHistoryVM() 
        {
            // Any exception in the setup below is swallowed, and every step after the one that
            // threw is skipped.
            try
            {
                InitAction();
                InitializeLoginProxy();


                //事件
                global::MsgBus.CenterInfo.Instance().ActUpateLiveGameId += ActUpateLiveGameId;



                //直播动画
                livingAminTimer = new Timer();
                // 70 ms per frame over 7 frames gives one animation cycle about every 490 ms.
                livingAminTimer.Interval = 70;
                livingAminTimer.Elapsed += LivingAminTimer_Elapsed;
                //关注列表更新事件
                global::MsgBus.CenterInfo.Instance().ActUpdateSubscribe += delegate(bool b)
                    {
                        // The bool argument is ignored. A list-update event refetches only while
                        // the section is expanded.
                        try
                        {
                            if (bSubscribeExpend)
                            {
                                DoFetchSubcribeList();
                            }
                        }
                        catch { }
                    };

                
            }
            catch { }
        }

        private void InitAction()
        {
            // Runs when a room change is announced. Selection updates are posted to the UI thread
            // through DispatcherHelper.
            global::MsgBus.CenterInfo.Instance().Register(global::MsgBus.LocalCenterDefine.NOTIFY_CHANGED_ROOM, delegate(object o)
            {
                global::MsgBus.LocalCenter.NotifyRoomChanged tagMsg = o as global::MsgBus.LocalCenter.NotifyRoomChanged;
                if (o == null) return;
                if (tagMsg.bAnchor == true) return;//主播自已切换房间不作选中处理

                // Each entry, the view-all one included, ends up checked exactly when its lPid
                // equals CenterInfo's current lRoomPid.
                if (tagMsg.bEnter == true)//点击的关注主播项, 在切换房间后需将其选中状态去掉
                { 
                    DispatcherHelper.CheckBeginInvokeOnUI(delegate()
                    {
                        foreach (SubcribeInfoItem sitem in vSubcribeItemList)
                        {
                            sitem.bIsChecked = sitem.lPid == global::MsgBus.CenterInfo.Instance().lRoomPid;
                        }
                    });
                }
                else //退出房间后把选中状态清除
                {
                    DispatcherHelper.CheckBeginInvokeOnUI(delegate()
                    {
                        foreach (SubcribeInfoItem sitem in vSubcribeItemList)
                        {
                            // Leaving a room clears the anchor entries but keeps the view-all
                            // entry's checked state.
                            if (!sitem.bIsAllSubcribe)
                            {
                                sitem.bIsChecked = false;
                            }
                        }
                    });
                }
            });


            #region 子频道请求成功以后刷新开播列表,手动刷新或定时刷新
            // Refresh messages go through CheckRefreshSubcribeList, so repeated messages within
            // ten seconds cause at most one request.
            Impl.Register(typeof(Refresh), delegate(Object obj)
            {
                try
                {
                    if (bSubscribeExpend)
                    {
                        CheckRefreshSubcribeList();
                    } 
                }
                catch { }
            });
	        #endregion
        }

        /// <summary>
        /// Clears the checked state of every entry, the view-all entry included, when CenterInfo
        /// reports a new live game id.
        /// </summary>
        private void ActUpateLiveGameId()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(delegate()
            {
                foreach (SubcribeInfoItem sitem in vSubcribeItemList)
                {
                    sitem.bIsChecked = false;
                }
            });
        }

        #region 直播动画
        private void LivingAminTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Sets the path for the current frame before advancing. Ticks 1 to 7 show 0.png to
                // 6.png, then the modulo wraps the index from 6 back to 0.
                sLivingIcon = @"pack://application:,,,/Zenterix.ViewFrame.NavView;Component/Resources/SubscribeAndHistory/anim_living/" + iLivingIconIndex.ToString()+".png";
                iLivingIconIndex = (iLivingIconIndex + 1) % kLivingAnimFrameCount;
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// The finalizer saves both expanded flags to the settings file only when the garbage
        /// collector finalizes this object, so the timing of that save is not deterministic.
        /// </summary>
        ~SubscribeAndHistoryVM()
        {
            try
            {
                NavViewSetting.Instance().bSubscribeExpend = this.bSubscribeExpend;
                NavViewSetting.Instance().bHistoryExpend = this.bHistoryExpend;
                NavViewSetting.Instance().SaveSettingsToFile();
            }
            catch { }
        }
        #endregion

        #region 命令

        private RelayCommand _LoginCommand;
        public RelayCommand LoginCommand
        {
            get
            {
                return _LoginCommand
                    ?? (_LoginCommand = new RelayCommand(
                    delegate()
                    {
                        try
                        {
                            // Opens the login window, then posts a click report with this event
                            // key. The login result itself arrives later through
                            // LoginProxy_EventLogin.
                            global::MsgBus.CenterInfo.Instance().ShowLoginWnd();
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ClickEvent() { sEventKey = "Audience/LeftColumn/Subscribe/Login" });
                        }
                        catch { }
                    }));
            }
        }

        private RelayCommand _AllSubcribeCommand;
        public RelayCommand AllSubcribeCommand
        {
            get
            {
                return _AllSubcribeCommand
                    ?? (_AllSubcribeCommand = new RelayCommand(
                    delegate()
                    {
                        try
                        {
                            DoGoToAllSubcirbePage();
                        }
                        catch { }


                    }));
            }
        }
        private RelayCommand<object> _SubScribeItemCommand;
        public RelayCommand<object> SubScribeItemCommand
        {
            get
            {
                return _SubScribeItemCommand
                    ?? (_SubScribeItemCommand = new RelayCommand<object>(
                    delegate(object obj)
                    {
                        // A null or non-SubcribeInfoItem parameter does nothing. The view-all
                        // entry opens the full list; any other entry switches to that anchor's
                        // room using its pid, tid and sid.
                        if (obj == null) return;
                        SubcribeInfoItem item = obj as SubcribeInfoItem;
                        if (item == null) return;
                        if (item.bIsAllSubcribe)
                        {
                            DoGoToAllSubcirbePage();
                        }
                        else
                        {
                            global::MsgBus.CenterInfo.Instance().SwitchRoom(item.lPid, item.lTid, item.lSid,"");
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LeftColumn/Subscribe/Anchor" });
                        }

                        // Runs after either branch. This path does not check bSubscribeExpend,
                        // although the response is still dropped if the section has been collapsed
                        // by then.
                        CheckRefreshSubcribeList();
                    }));
            }
        }

        private void DoGoToAllSubcirbePage()
        {
            try
            {
                // Posts an activity asking for the full followed list, then sets the navigation's
                // current game id to -999 and reports the click.
                global::MsgBus.LocalComm.CommActivity act = new global::MsgBus.LocalComm.CommActivity() { iActivityType = global::MsgBus.LocalComm.CommActivity.ActivityType.SELECT_MY_SUB_LIST };
                global::MsgBus.LocalCommImpl.Instance().PostMessage(global::MsgBus.LocalCommDefine.ACTIVITY, act);
                NavViewModel.Instance().iCurGameId = -999;
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new ClickEvent() { sEventKey = "Audience/LeftColumn/Subscribe/AllSubscribe" });
            }
            catch
            { }
        }

        #endregion

        #region 登陆回调

        private void InitializeLoginProxy()
        {
            try
            {
                // If loginProxy is null, the resulting exception is swallowed and this instance
                // never hears about login changes.
                loginProxy.EventLogin += new EventHandler<LoginEventArgs>(LoginProxy_EventLogin);
            }
            catch (System.Exception)
            {
            }
           
        }

        /// <summary>
        /// 登陆回调
        /// </summary>
        private void LoginProxy_EventLogin(object sender, LoginEventArgs e)
        {
            try
            {
                if (e == null)
                {
                    return;
                }

                // Only account login and logout notices are acted on; other notice types are
                // ignored.
                if (e.NoticeType == LoginNotice.LoginNoticeType.LOGIN_NOTICE_ACCOUNT_LOGIN)
                {
                    //登陆通知，获取关注列表
                    try
                    {
                        if (bSubscribeExpend)
                            DoFetchSubcribeList();
                    }
                    catch { }
                }
                else if (e.NoticeType == LoginNotice.LoginNoticeType.LOGIN_NOTICE_ACCOUNT_LOGOUT)
                {
                    //退出登陆通知
                    try
                    {
                        // Logout only flips the flag. The existing list and the animation timer
                        // are left as they are until the next fetch.
                        bIsLogined = false;
                    }
                    catch { }
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion


        /// <summary>
        /// Static, so one loader is shared by every instance of this view model.
        /// </summary>
        public static ImageLoadWorker ImageLoader = new ImageLoadWorker();

        #region 关注请求
        private int iSubcribeTryCount = 0;
        private DateTime dtLastFetchSubcribeList = DateTime.Now;

        /// <summary>
        /// (相隔10秒)  检查并刷新关注列表
        /// </summary>
        public void CheckRefreshSubcribeList()
        {
            try
            {
                // Example: if the last request went out 4 seconds ago and this is not the first
                // call, no request is sent; after 11 seconds, one is.
                if ((DateTime.Now - dtLastFetchSubcribeList).TotalSeconds > 10 || _bFirstFetchSubscribe == true)
                {
                    _bFirstFetchSubscribe = false;
                    DoFetchSubcribeList();
                }
                else
                {
                    // With no fetch, the animation is restarted if the list has more than one
                    // entry. For lists built by DoFetchSubcribeList, that means at least one live
                    // anchor plus the view-all entry.
                    if (livingAminTimer.Enabled == false && vSubcribeItemList.Count > 1)
                    {
                        livingAminTimer.Start();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// (直播模块里的) 获取关注列表的请求
        /// </summary>
        public void DoFetchSubcribeList()
        {
            try
            {
                // Without a logged-in account, the section is marked logged out and the animation
                // stops, while the current list stays as it is.
                if (loginProxy == null || loginProxy.LoginArgs == null || loginProxy.LoginArgs.bLogin == false)
                {
                    bIsLogined = false;

                    livingAminTimer.Stop();
                    return;
                }

                // Stamped when the request is sent, not when the response arrives, and also on
                // retries, so the ten-second throttle counts from the latest send.
                dtLastFetchSubcribeList = DateTime.Now;

                ZENTERIX.SubscribeToListReq req = new ZENTERIX.SubscribeToListReq();
                req.tId = new ZENTERIX.UserId();
                // The request identifies the user through loginProxy and names the subscriber as
                // type 1, with the user's uid as a decimal string.
                loginProxy.FillUserId(req.tId);
                req.tFrom = new ZENTERIX.Subscriber();
                req.tFrom.iType = 1;
                req.tFrom.sKey = loginProxy.LoginArgs.lUid.ToString();

                // 创建封Hup包
                Wup.UniPacket pack = Wup.WupHelper.MakeupPacket(req, "huyauserui", "getSubscribeToUserList");

                // 创建Taf Request
                TafReq tafReq = new TafReq();

                // 设置Taf Request内容
                tafReq.Pack = pack;
                // Response handler. Only the final list swap is dispatched to the UI thread; the
                // flags and the timer are changed from whatever thread calls it.
                tafReq.act = (Wup.UniPacket obj) =>
                {
                    try
                    {
                        if (bSubscribeExpend == false) return;
                        ZENTERIX.SubscribeToUserListRsp Rsp = Wup.WupHelper.PacketToResp<ZENTERIX.SubscribeToUserListRsp>(obj);
                        // A null parse counts as one failure; see kMaxTryCount for how many
                        // retries follow.
                        if (Rsp == null)
                        {
                            iSubcribeTryCount++;
                            if (iSubcribeTryCount < kMaxTryCount)
                            {
                                DoFetchSubcribeList();
                            }
                            return;
                        }
                        bIsLogined = true;
                        iSubcribeTryCount = 0;

                        // Before replacing the list, this remembers which anchor was checked (if
                        // several are, the last one wins) and whether the view-all entry was
                        // checked, so the new list keeps the selection.
                        bool bAllSubcribeChecked = false;
                        long iCheckedSubcribeId = -1;
                        foreach (SubcribeInfoItem item_1 in vSubcribeItemList)
                        {
                            if (item_1.bIsAllSubcribe == false)
                            {
                                if (item_1.bIsChecked == true)
                                {
                                    iCheckedSubcribeId = item_1.lPid;
                                }
                            }
                            else
                            {
                                bAllSubcribeChecked = item_1.bIsChecked;
                            }
                        }

                        ObservableCollection<SubcribeInfoItem> vTempList = new ObservableCollection<SubcribeInfoItem>();
                        foreach (ZENTERIX.SubscriberStat ss in Rsp.vSubscribers)
                        {
                            // Only live subscribers are shown; offline ones count only toward
                            // bHasSubcribePresenter.
                            if (ss.bLiving == true)
                            {
                                SubcribeInfoItem item = new SubcribeInfoItem();
                                item.lPid = ss.tLive.lUid;
                                item.lTid = ss.tLive.lChannelId;
                                item.lSid = ss.tLive.lSubchannel;
                                item.sName = ss.tLive.sNick;
                                item.sAvatar = ss.tLive.sAvatarUrl;
                                item.bIsChecked = iCheckedSubcribeId == item.lPid ? true : false;
                                vTempList.Add(item);
                                // Avatar loads start immediately with the item as callback state,
                                // and OnImageDownloadFinsih fills in ImagePic as each one
                                // finishes.
                                ImageLoader.GenerateImage(item.sAvatar, 0, 0, item, OnImageDownloadFinsih);
                                // Stops after five live anchors, so the list holds at most six
                                // entries once the view-all entry is added.
                                if (vTempList.Count >= 5)
                                    break;

                            }
                        }

                        // Example: 8 followed anchors with 2 live gives bHasSubcribePresenter
                        // true, bMySubcribeListEmpty false and a 3-entry list. 3 followed anchors
                        // with none live gives true, true and an empty list, with the animation
                        // stopped.
                        bHasSubcribePresenter = Rsp.vSubscribers.Count > 0 ? true : false;
                        bMySubcribeListEmpty = vTempList.Count > 0 ? false : true;

                        // The view-all entry is added last, and only when at least one anchor is
                        // live.
                        if (vTempList.Count > 0)
                        {
                            SubcribeInfoItem item_1 = new SubcribeInfoItem();
                            item_1.sName = "查看全部";
                            item_1.bIsAllSubcribe = true;
                            item_1.sAvatar = @"pack://application:,,,/Zenterix.ViewFrame.NavView;Component/Resources/SubscribeAndHistory/all_subcribe_avatar.png";
                            item_1.bIsChecked = bAllSubcribeChecked;
                            vTempList.Add(item_1);
                            ImageLoader.GenerateImage(item_1.sAvatar, 0, 0, item_1, OnImageDownloadFinsih);

                            livingAminTimer.Start();
                        }
                        else
                        {
                            livingAminTimer.Stop();
                        }

                        DispatcherHelper.CheckBeginInvokeOnUI(delegate()
                        {
                            try
                            {
                                // Assigning through the property raises PropertyChanged when the
                                // collection is a different instance, so bound views switch to the
                                // new collection.
                                vSubcribeItemList = vTempList;
                            }
                            catch { }
                        });
                    }
                    catch { }
                };

                NetImpl.NetRequest(tafReq);
            }
            catch { }
        }

        private void OnImageDownloadFinsih(string imgUri, BitmapImage img ,object objCallback)
        {
            try
            {
                // imgUri is not used. The item passed as callback state identifies which entry
                // gets the image, and any other state object is ignored.
                if (objCallback == null) return;

                SubcribeInfoItem sitem = objCallback as SubcribeInfoItem;
                if (sitem == null) return;

                sitem.ImagePic = img;
            }
            catch { }
        }

        #endregion
    }
}
