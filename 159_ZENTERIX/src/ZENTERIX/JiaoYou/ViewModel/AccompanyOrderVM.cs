/*
 * Drives the accompany-order (dispatch) panel and its follow-up windows through one shared
 * view-model instance. init wires login, push and message-bus handlers: login reloads the skill
 * options, two push URIs raise the invitation bubble or the stop-dispatch notice, and room or live
 * changes reset the panel and post stop and close notices. The form state (skill, levels, gender,
 * price range, remark) is filled by getAccompanySkillOption and _selectSkill and edited through
 * the relay commands. CheckAndSendOrder first pulls the room's dispatch state with _pullOrder and
 * only publishes through _sendOrder when no dispatch is active; a successful publish pulls the
 * state again to adopt the server's iVersion and open the ordering window. iVersion is the shared
 * guard that lets stale room notices be ignored.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdPage;
using Zenterix.MessageBus.CmdReport;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWin;
using ZENTERIX;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Web;
using Wup;
using Wup.Jce;
using System.Windows;
using Zenterix.Converter;

namespace Zenterix.JiaoYou.ViewModel
{
    using OrderingWindow = Zenterix.JiaoYou.OrderModule.Guru.View.OrderingWindow;
    /// <summary>
    /// Singleton view model; every handler registered in init and every network callback reads and
    /// writes this one instance's fields, so state left by one room survives until _resetData runs.
    /// </summary>
    public class AccompanyOrderVM : ViewModelBase
    {
        /// <summary>
        /// Guards creation of _instance so concurrent first calls to Instance() cannot build two
        /// objects.
        /// </summary>
        private static Object objLock = new Object();
        private static AccompanyOrderVM _instance = null;

        /// <summary>
        /// Version of the dispatch this client knows about: set from the server's tNotice.iVersion
        /// when an active dispatch is found, reset to 0 by _resetData, and compared against
        /// incoming room notices so older ones are dropped.
        /// </summary>
        private int _iVersion;
        public int iVersion
        {
            get { return _iVersion; }
            set { Set<int>("iVersion", ref _iVersion, value); }
        }

        /// <summary>
        /// Position in SkillInfos of the last picked skill, reused to reselect the same skill when
        /// the option list is reloaded; it is clamped to 0 if out of range at that time.
        /// </summary>
        private int _iLastSkillIndex = 0;

        private ObservableCollection<AccompanySkillProfile> _skillInfos;
        public ObservableCollection<AccompanySkillProfile> SkillInfos
        {
            get { return _skillInfos; }
            set { Set<ObservableCollection<AccompanySkillProfile>>("SkillInfos", ref _skillInfos, value); }
        }

        private AccompanySkillProfile _currentSkillInfo;
        public AccompanySkillProfile CurrentSkillInfo
        {
            get { return _currentSkillInfo; }
            set { Set<AccompanySkillProfile>("CurrentSkillInfo", ref _currentSkillInfo, value); }
        }

        /// <summary>
        /// Starts at 2, the first entry of Genders, and _resetData restores the same value.
        /// </summary>
        private int _currentGender = 2;
        public int CurrentGender
        {
            get { return _currentGender; }
            set { Set<int>("CurrentGender", ref _currentGender, value); }
        }

        private string _remark;
        public string Remark
        {
            get { return _remark; }
            set { Set<string>("Remark", ref _remark, value); }
        }

        /// <summary>
        /// Element 0 is always the select-all row; it is re-added after every Clear, and
        /// LevelSelectedOnCommand reads and unchecks SkillLevels[0] as that row.
        /// </summary>
        private ObservableCollection<AccompanySkillLevel> _skillLevels = new ObservableCollection<AccompanySkillLevel>();
        public ObservableCollection<AccompanySkillLevel> SkillLevels
        {
            get { return _skillLevels; }
            set { Set<ObservableCollection<AccompanySkillLevel>>("SkillLevels", ref _skillLevels, value); }
        }

        private ObservableCollection<int> _genders = new ObservableCollection<int>() { 2, 1, 0 };
        public ObservableCollection<int> Genders
        {
            get { return _genders; }
            set { Set<ObservableCollection<int>>("Genders", ref _genders, value); }
        }

        /// <summary>
        /// Raw text from the price boxes; _sendOrder parses it, treats null or empty as 0 and
        /// multiplies by 100 before sending.
        /// </summary>
        private string _minValue;
        public string MinValue
        {
            get { return _minValue; }
            set { Set<string>("MinValue", ref _minValue, value); }
        }

        private string _maxValue;
        public string MaxValue
        {
            get { return _maxValue; }
            set { Set<string>("MaxValue", ref _maxValue, value); }
        }

        /// <summary>
        /// Enabled when a skill is selected and at least one level name is in _selectedSkillLevels;
        /// the level commands and _resetData switch it off.
        /// </summary>
        private bool _bSendOrderBtnEnable;
        public bool bSendOrderBtnEnable
        {
            get { return _bSendOrderBtnEnable; }
            set { Set<bool>("bSendOrderBtnEnable", ref _bSendOrderBtnEnable, value); }
        }

        /// <summary>
        /// Level names that go into the request's vSkillLevel; the list object itself is assigned
        /// to the request, not a copy of it.
        /// </summary>
        private List<String> _selectedSkillLevels = new List<string>();
        /// <summary>
        /// Room identity from the last LiveInfoNotice; a notice that differs in any of the three
        /// ids counts as a room change and clears the panel.
        /// </summary>
        long lLastTid = 0;
        long lLastSid = 0;
        long lLastPid = 0;
        /// <summary>
        /// Takes the lock on every call, so the first caller creates the instance and later callers
        /// get the same one.
        /// </summary>
        public static AccompanyOrderVM Instance()
        {
            lock (objLock)
            {
                return _instance ?? (_instance = new AccompanyOrderVM());
            }
        }
        private AccompanyOrderVM()
        {
        }
        /// <summary>
        /// Subscribes to events and registers message handlers; each call adds another set, so
        /// calling it more than once makes every handler run once per call.
        /// </summary>
        public void init()
        {
            NetImpl.Impl.loginProxy.EventLogin += (s, e) =>
            {
                try
                {
                    if (e == null)
                        return;
                    // A new login clears the previous user's form and then asks the server for the
                    // skill list again; _resetData is queued to the UI thread while the fetch is a
                    // network call, so the two run independently.
                    _resetData();
                    //get accompany skill info
                    UpdateAccompanySkillOption();
                }
                catch (Exception ex)
                {

                }
            };
            NetImpl.Impl.EventArgsPush += (s, e) =>
            {
                try
                {
                    // Each push carries a Jce-encoded body; the URI decides which notice type it
                    // is decoded into before it is handed to the matching handler.
                    if (e.lUri == 1060002L)
                    {
                        JceInputStream _jceInputStream = new JceInputStream(e.vData.ToArray());
                        AccompanyOrderInvitationNotice pack = new AccompanyOrderInvitationNotice();
                        pack.ReadFrom(_jceInputStream);
                        HandleAccompanyOrderInvitationNotice(pack);
                    }
                    else if (e.lUri == 1060001L)
                    {
                        JceInputStream _jceInputStream = new JceInputStream(e.vData.ToArray());
                        AccompanyRoomDispatchOrderNotice pack = new AccompanyRoomDispatchOrderNotice();
                        pack.ReadFrom(_jceInputStream);
                        HandleAccompanyRoomDispatchOrderNotice(pack);
                    }
                }
                catch (Exception ex)
                {

                }
            };

            CommImpl.Impl.Register(typeof(LiveInfoNotice), (obj) =>
            {
                try
                {
                    LiveInfoNotice pack = obj as LiveInfoNotice;
                    if (pack == null)
                        return;
                    // Resets when the stream stops or the room changes. Example: last ids (0,0,0)
                    // at start and a notice with lPid 88 gives a mismatch, so the first living
                    // notice also clears the form and closes the order windows.
                    if (!pack.IsLiving || pack.lPid != lLastPid || pack.lSid != lLastSid || pack.lTid != lLastTid)
                    {
                        _resetData();
                        AccompanyOrderStopNotice pack2 = new AccompanyOrderStopNotice();
                        CommImpl.Impl.PostMessage(pack2);
                        AccompanyOrderWindowCloseNotice pack3 = new AccompanyOrderWindowCloseNotice();
                        CommImpl.Impl.PostMessage(pack3);
                    }
                    // Stored after the comparison so the next notice is compared with this one,
                    // including notices that did not cause a reset.
                    lLastSid = pack.lSid;
                    lLastPid = pack.lPid;
                    lLastTid = pack.lTid;
                }
                catch (Exception ex)
                {

                }
            });
            CommImpl.Impl.Register(typeof(GoView), (obj) =>
            {
                try
                {
                    GoView pack = obj as GoView;
                    if (pack == null)
                        return;
                    // Any page navigation clears the form and posts stop and close notices without
                    // checking which view was requested.
                    _resetData();
                    AccompanyOrderStopNotice pack2 = new AccompanyOrderStopNotice();
                    CommImpl.Impl.PostMessage(pack2);
                    AccompanyOrderWindowCloseNotice pack3 = new AccompanyOrderWindowCloseNotice();
                    CommImpl.Impl.PostMessage(pack3);
                }
                catch (Exception ex)
                {

                }
            });
            CommImpl.Impl.Register(typeof(LiveState), (obj) =>
            {
                try
                {
                    LiveState pack = obj as LiveState;
                    if (pack == null)
                        return;
                    // Leaving the live state stops and closes the order windows but keeps the form
                    // data, unlike the room-change and navigation handlers.
                    if (!pack.bLiving)
                    {
                        AccompanyOrderStopNotice pack2 = new AccompanyOrderStopNotice();
                        CommImpl.Impl.PostMessage(pack2);
                        AccompanyOrderWindowCloseNotice pack3 = new AccompanyOrderWindowCloseNotice();
                        CommImpl.Impl.PostMessage(pack3);
                    }
                }
                catch (Exception ex)
                {

                }
            });
            CommImpl.Impl.Register(typeof(GoAnchor), (obj) =>
            {
                try
                {
                    GoAnchor pack = obj as GoAnchor;
                    if (pack == null)
                        return;
                    // Switching to the anchor view closes the order windows without resetting the
                    // form.
                    AccompanyOrderStopNotice pack2 = new AccompanyOrderStopNotice();
                    CommImpl.Impl.PostMessage(pack2);
                    AccompanyOrderWindowCloseNotice pack3 = new AccompanyOrderWindowCloseNotice();
                    CommImpl.Impl.PostMessage(pack3);
                }
                catch (Exception ex)
                {

                } 
            });
        }

        /// <summary>
        /// Handles the room-wide dispatch notice: anything with a version below iVersion is
        /// ignored, and only notices with iStop set do anything. With iVersion 0 after a reset,
        /// every notice passes the version check.
        /// </summary>
        void HandleAccompanyRoomDispatchOrderNotice(AccompanyRoomDispatchOrderNotice pack)
        {
            if(pack.iVersion<iVersion)
            {
                return;
            }
            if (pack.iStop != 0)//结束派单
            {
                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                {
                    bool bNeedPop = false;
                    // The message box appears only when the server sent text, one of the two order
                    // windows is showing, and the user is the anchor or has manager rights; other
                    // viewers get the stop notice silently.
                    if ((string.Empty != pack.sMesasage) && (AccompanyOrder.Instance().IsVisible || OrderingWindow.Instance().IsVisible) && (AnchorVM.Instance().bIsAnchor || WatchVM.Instance().bHasMgrAction))
                    {
                        bNeedPop = true;
                    }
                    AccompanyOrderStopNotice stopNotice = new AccompanyOrderStopNotice();
                    stopNotice.sMessage = pack.sMesasage;
                    // The stop notice goes out before the bNeedPop check, so the ordering windows
                    // close whether or not the message box is shown.
                    CommImpl.Impl.PostMessage(stopNotice);
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("Info:AccompanyOrderVM:HandleAccompanyRoomDispatchOrderNotice:服务器通知停止派单:{0}", pack.sMesasage)));

                    if (!bNeedPop)
                        return;

                    MessageBoxReq req = new MessageBoxReq();
                    req.MsgText = pack.sMesasage;
                    req.CancelVisible = false;
                    req.OkContent = "确定";
                    CommImpl.Impl.PostMessage(req);
                }));
            }
        }

        void HandleAccompanyOrderInvitationNotice(AccompanyOrderInvitationNotice pack)
        {
            // Invitations are dropped while the user is logged out, so no bubble appears without a
            // session.
            if (!WatchVM.Instance().loginProxy.LoginArgs.bLogin)
            {
                return;
            }
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                OrderBubble bubble = new OrderBubble(pack);
                bubble.WindowStartupLocation = WindowStartupLocation.Manual;
                // Places the bubble in the bottom-right corner of the work area with a 10-pixel
                // margin, using the bubble's own Height and Width.
                bubble.Top = SystemParameters.WorkArea.Bottom - bubble.Height - 10;
                bubble.Left = SystemParameters.WorkArea.Right - bubble.Width - 10;
                bubble.ShowWnd();
            }));
        }

        /// <summary>
        /// Restores the form to its empty state; all changes are queued to the UI thread, so they
        /// may land after the caller has moved on.
        /// </summary>
        void _resetData()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                CurrentGender = 2;
                _selectedSkillLevels?.Clear();
                MinValue = null;
                MaxValue = null;
                CurrentSkillInfo = null;
                SkillInfos?.Clear();
                SkillLevels?.Clear();
                // Keeps the rule that SkillLevels[0] is the select-all row even when no skill is
                // loaded.
                SkillLevels?.Add(new AccompanySkillLevel("全选", true, true));
                // With iVersion at 0, the next dispatch notice of any version passes
                // HandleAccompanyRoomDispatchOrderNotice's version check.
                iVersion = 0;
                CommImpl.Impl.PostMessage(new TafLog("AccompanyOrderVM重置版本号"));
                _iLastSkillIndex = 0;
                Remark = null;
                bSendOrderBtnEnable = false;
            }));
        }

        public void UpdateAccompanySkillOption()
        {
            getAccompanySkillOption();
        }

        /// <summary>
        /// Requests the skill options for the logged-in user; a non-zero return code is only
        /// logged, and the packet is still parsed.
        /// </summary>
        void getAccompanySkillOption()
        {
            AccompanyOrderOptionReq req = new AccompanyOrderOptionReq();
            req.tId = new ZENTERIX.UserId();
            WatchVM.Instance().loginProxy.FillUserId(req.tId);
            TafReq pack = new TafReq();
            pack.Pack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "getAccompanyOrderOption");
            pack.act3 = (obj, objCallBack, iRetCode) =>
            {
                if (iRetCode != 0)
                {
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("拉取派单面板技能失败：错误码 {0}", iRetCode)));
                }
                AccompanyOrderOptionRsp rsp = null;
                try
                {
                    rsp = Wup.WupHelper.PacketToResp<AccompanyOrderOptionRsp>(obj);
                    // An empty skill list leaves the previous skills, levels and selection
                    // untouched.
                    if (obj != null && rsp.vSkill.Count > 0)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                        {
                            SkillLevels.Clear();
                            SkillLevels.Add(new AccompanySkillLevel("全选", true, true));
                            _selectedSkillLevels.Clear();

                            // Replaces the collection instead of refilling it, so bindings see a
                            // new SkillInfos object.
                            SkillInfos = new ObservableCollection<AccompanySkillProfile>(rsp.vSkill);
                            if (SkillInfos.Count > 0)
                            {
                                // Example: _iLastSkillIndex 3 with only two skills returned falls
                                // back to 0, so the first skill is selected.
                                if (_iLastSkillIndex < 0 || _iLastSkillIndex >= SkillInfos.Count)
                                    _iLastSkillIndex = 0;
                                _selectSkill(SkillInfos[_iLastSkillIndex]);
                            }
                        }));
                    }
                }
                catch (Exception ex)
                {
                    
                }
            };
            NetImpl.Impl.NetRequest(pack);
        }

        /// <summary>
        /// Makes item current and rebuilds the level rows from its comma-separated sLevel. Example:
        /// "A,,B" gives rows A and B (empty parts are dropped), both added to _selectedSkillLevels
        /// while their own checkboxes stay unchecked, which stands for "all levels".
        /// </summary>
        void _selectSkill(AccompanySkillProfile item)
        {
            CurrentSkillInfo = item;
            string[] splits = item.sLevel.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            SkillLevels.Clear();
            SkillLevels.Add(new AccompanySkillLevel("全选", true, true));
            _selectedSkillLevels.Clear();
            foreach (string splitItem in splits)
            {
                SkillLevels.Add(new AccompanySkillLevel(splitItem, false, false));
                _selectedSkillLevels.Add(splitItem);
            }
            // The send button is enabled even when sLevel yields no level names.
            bSendOrderBtnEnable = true;
        }

        private RelayCommand<Object> _SkillSelectedCommand;
        public RelayCommand<Object> SkillSelectedCommand
        {
            get
            {
                return _SkillSelectedCommand ?? (_SkillSelectedCommand = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        if (obj == null)
                            return;
                        AccompanySkillProfile pack = obj as AccompanySkillProfile;
                        if (pack == null)
                            return;
                        // IndexOf gives -1 when pack is not in SkillInfos; getAccompanySkillOption
                        // later turns such an index into 0.
                        _iLastSkillIndex = SkillInfos.IndexOf(pack);
                        _selectSkill(pack);
                    }
                    catch (Exception ex)
                    {

                    }
                }));
            }
        }

        private RelayCommand<Object> _GenderSelectedOnCommand;
        public RelayCommand<Object> GenderSelectedOnCommand
        {
            get
            {
                return _GenderSelectedOnCommand ?? (_GenderSelectedOnCommand = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        if (obj == null)
                            return;
                        // Unboxes the command parameter; anything that is not a boxed int throws
                        // and is swallowed by the catch, leaving CurrentGender unchanged.
                        CurrentGender = (int)obj;
                    }
                    catch (Exception ex)
                    {

                    }
                }));
            }
        }

        /// <summary>
        /// Applies the select-all row: every individual row is unchecked, and the selection becomes
        /// all level names when bChecked is true or empty when false, with the send button
        /// following the same state.
        /// </summary>
        void _AllLevelOnClicked(bool bChecked)
        {
            try
            {
                _selectedSkillLevels.Clear();
                if (bChecked == true)
                {
                    bSendOrderBtnEnable = true;
                }
                else
                {
                    bSendOrderBtnEnable = false;
                }
                foreach (AccompanySkillLevel item in SkillLevels)
                {
                    if (item.AllCheck == false)
                    {
                        item.LevelCheck = false;
                        if (bChecked == true)
                        {
                            _selectedSkillLevels.Add(item.LevelName);
                        }
                    }
                }
                // Individual rows are changed in place, so a change notification for the whole
                // collection is raised to refresh the bindings.
                this.RaisePropertyChanged("SkillLevels");
            }
            catch (Exception ex)
            {

            }
        }

        private RelayCommand<Object> _LevelSelectedOnCommand;
        public RelayCommand<Object> LevelSelectedOnCommand
        {
            get
            {
                return _LevelSelectedOnCommand ?? (_LevelSelectedOnCommand = new RelayCommand<object>((obj) =>
                {
                    try
                    {
                        if (obj == null)
                            return;
                        AccompanySkillLevel levelInfo = obj as AccompanySkillLevel;
                        if (levelInfo.AllCheck == true)
                        {
                            // The select-all row passes its own new check state, which decides
                            // whether all levels are selected or none.
                            _AllLevelOnClicked(levelInfo.LevelCheck);
                        }
                        else
                        {
                            // While select-all is on, the list holds every level; clearing it
                            // first makes the clicked level the only one. Example: levels A, B, C
                            // with select-all on, then checking B leaves [B].
                            if (true == SkillLevels[0].LevelCheck)
                                _selectedSkillLevels.Clear();
                            if (levelInfo.LevelCheck)
                            {
                                _selectedSkillLevels.Add(levelInfo.LevelName);
                            }
                            else
                            {
                                _selectedSkillLevels.Remove(levelInfo.LevelName);
                            }
                            // Any click on a single level turns the select-all row off, even when
                            // every level ends up checked one by one.
                            SkillLevels[0].LevelCheck = false;
                            if (_selectedSkillLevels.Count > 0)
                            {
                                bSendOrderBtnEnable = true;
                            }
                            else
                            {
                                bSendOrderBtnEnable = false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }));
            }
        }

        /// <summary>
        /// Asks the server for the current room's dispatch state and passes the parsed response to
        /// action; action runs only when a packet came back, and exceptions at either stage are
        /// logged.
        /// </summary>
        void _pullOrder(Action<AccompanyDispatchOrderStatRsp> action)
        {
            try
            {
                AccompanyDispatchOrderStatReq req = new AccompanyDispatchOrderStatReq();
                UserId _tId = new UserId();
                req.tId = _tId;
                req.lPresenterUid = WatchVM.Instance().lPid;
                TafReq pack = new TafReq();
                pack.Pack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "getAccompanyDispatchOrderStat");
                pack.act3 = (obj, objCallBack, iRetCode) =>
                {
                    if (iRetCode != 0)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("拉取派单信息失败：错误码 {0}", iRetCode)));
                    }
                    AccompanyDispatchOrderStatRsp rsp = null;
                    try
                    {
                        rsp = Wup.WupHelper.PacketToResp<AccompanyDispatchOrderStatRsp>(obj);
                        if (obj != null)
                        {
                            action(rsp);
                        }
                    }
                    catch (Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new TafLog("Exception:AccompanyOrderVM:_pullOrder2:" + ex.Message.ToString()));
                    }
                };
                NetImpl.Impl.NetRequest(pack);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog("Exception:AccompanyOrderVM:_pullOrder1:" + ex.Message.ToString()));
            }
        }

        /// <summary>
        /// Guards against two managers dispatching at once: an active dispatch (version above 0 and
        /// not stopped) is adopted as iVersion, shown as a message, and the order form is closed;
        /// otherwise the order is published.
        /// </summary>
        public void CheckAndSendOrder()
        {
            _pullOrder((rsp) =>
                 {
                     try
                     {
                         CommImpl.Impl.PostMessage(new TafLog("Info:AccompanyOrderVM:CheckAndSendOrder:tNotice.iVersion=" + rsp.tNotice.iVersion.ToString() + "#_iVersion=" + iVersion.ToString()));
                         if (rsp.tNotice.iVersion > 0 && rsp.tNotice.iStop == 0)
                         {
                             iVersion = rsp.tNotice.iVersion;
                             CommImpl.Impl.PostMessage(new TafLog(string.Format("AccompanyOrderVM:CheckAndSendOrder:_iVersion变更: {0}", iVersion.ToString())));
                             MessageBoxReq req = new MessageBoxReq();
                             req.MsgText = "其他管理员已发起派单";
                             req.CancelVisible = false;
                             req.OkContent = "确定";
                             CommImpl.Impl.PostMessage(req);
                             AccompanyOrderWindowCloseNotice pack2 = new AccompanyOrderWindowCloseNotice();
                             CommImpl.Impl.PostMessage(pack2);
                         }
                         else
                         {
                             _sendOrder();
                         }
                     }
                     catch (Exception ex)
                     {
                         CommImpl.Impl.PostMessage(new TafLog("Exception:AccompanyOrderVM:CheckAndSendOrder:" + ex.Message.ToString()));
                     }
                 });
        }

        /// <summary>
        /// Succeeds only when s parses as an int; on failure v is set to 0.
        /// </summary>
        private bool checkPriceValid(string s, out int v)
        {
            return int.TryParse(s, out v);
        }

        void _sendOrder()
        {
            try
            {
                int iMinPrice = 0;
                int iMaxPrice = 0;
                // Each bound passes if blank or numeric; blanks stay 0. Example: Min "5", Max ""
                // gives 500 and 0, which passes because a 0 maximum is not compared; Min "10", Max
                // "5" gives 1000 and 500 and is rejected.
                bool res = ((MinValue == null || MinValue == "" || checkPriceValid(MinValue, out iMinPrice))&& (MaxValue == null || MaxValue == "" || checkPriceValid(MaxValue, out iMaxPrice)));
                iMinPrice = iMinPrice * 100;
                iMaxPrice = iMaxPrice * 100;
                if (!res || ((iMinPrice > iMaxPrice) && (iMaxPrice != 0)))
                {
                    MessageBoxReq tipReq = new MessageBoxReq();
                    tipReq.MsgText = "请确认价格范围填写正确与否";
                    tipReq.CancelVisible = false;
                    tipReq.OkContent = "确定";
                    CommImpl.Impl.PostMessage(tipReq);
                    return;
                }
                PublishOrderInvitationReq pack = new PublishOrderInvitationReq();
                pack.tId = new ZENTERIX.UserId();
                // The request carries the logged-in user's id and the room presenter from WatchVM.
                WatchVM.Instance().loginProxy.FillUserId(pack.tId);
                pack.lPresenterUid = WatchVM.Instance().lPid;
                pack.tRequirement = new AccompanyOrderRequirement();
                pack.tRequirement.iMinPrice = iMinPrice;
                pack.tRequirement.iMaxPrice = iMaxPrice;
                pack.tRequirement.sRemark = Remark;
                pack.tRequirement.vSkillLevel = _selectedSkillLevels;
                pack.tRequirement.iGender = CurrentGender;
                // A null CurrentSkillInfo throws here and is caught and logged by the outer catch,
                // so no request is sent.
                pack.tRequirement.iSkillId = CurrentSkillInfo.iId;
                pack.tRequirement.sSkillName = CurrentSkillInfo.sName;
                TafReq req = new TafReq();
                req.Pack = Wup.WupHelper.MakeupPacket(pack, "accompanyui", "publishOrderInvitation");
                req.act3 = (obj, objCallBack, iRetCode) =>
                {
                    if (iRetCode != 0)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("派单失败：错误码 {0}", iRetCode)));
                    }
                    PublishOrderInvitationRsp rsp = null;
                    try
                    {
                        rsp = Wup.WupHelper.PacketToResp<PublishOrderInvitationRsp>(obj);
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("派单失败：错误信息:{0}", rsp.sMessage)));
                        // The publish result is read from sMessage: non-empty text is shown to the
                        // user as the failure reason, and an empty string is treated as success.
                        if (rsp.sMessage != "")
                        {
                            MessageBoxReq req2 = new MessageBoxReq();
                            req2.MsgText = rsp.sMessage;
                            req2.CancelVisible = false;
                            req2.OkContent = "确定";
                            CommImpl.Impl.PostMessage(req2);
                        }
                        else
                        {
                            try
                            {
                                // Success is reported as an event whose path depends on whether
                                // the user is the anchor; errors while reporting are logged and do
                                // not stop the follow-up pull.
                                String sType = AnchorVM.Instance().bIsAnchor ? "PCproducer" : "PCcustomer";

                                List<InfoProp> props = new List<InfoProp>();
                                props.Add(new InfoProp() { sKey = "Room_uid", sValue = WatchVM.Instance().lPid.ToString() });
                                props.Add(new InfoProp() { sKey = "Skill", sValue = CurrentSkillInfo?.sName });
                                // Level names are joined with '|', so [A, B] is sent as "A|B".
                                props.Add(new InfoProp() { sKey = "SkillLevel", sValue = string.Join("|", _selectedSkillLevels?.ToArray()) });
                                props.Add(new InfoProp() { sKey = "Gender", sValue = CurrentGender.ToString() });
                                props.Add(new InfoProp() { sKey = "Price", sValue = iMinPrice.ToString() + "-" + iMaxPrice.ToString() });
                                props.Add(new InfoProp() { sKey = "Remark", sValue = Remark });
                                PostInfo("Event/" + sType + "/Peiwan/StartPushOrderForm", props);
                            }
                            catch (Exception se)
                            {
                                CommImpl.Impl.PostMessage(new TafLog("Exception:AccompanyOrderVM:_sendOrder4:postinfo:" + se.Message.ToString()));
                            }

                            // Pulls the dispatch state again to get the server's version and
                            // invitation; only when it shows an active dispatch is the form
                            // hidden, iVersion adopted and the ordering window opened.
                            _pullOrder((orderDispatchRsp)=> 
                            {
                                DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                                {
                                    try
                                    {
                                        CommImpl.Impl.PostMessage(new TafLog(string.Format("Info:AccompanyOrderVM:_sendOrder3:tNotice.iVersion={0}#_iVersion={1}", orderDispatchRsp.tNotice.iVersion.ToString(), iVersion.ToString())));
                                        CommImpl.Impl.PostMessage(new TafLog(string.Format("Info:AccompanyOrderVM:_sendOrder3:iStop={0}", orderDispatchRsp.tNotice.iStop.ToString())));
                                        if (orderDispatchRsp.tNotice.iVersion > 0 && orderDispatchRsp.tNotice.iStop == 0)
                                        {
                                            AccompanyOrder.Instance().Hide();
                                            iVersion = orderDispatchRsp.tNotice.iVersion;
                                            CommImpl.Impl.PostMessage(new TafLog(string.Format("AccompanyOrderVM:sendOrder:_iVersion变更: {0}", iVersion.ToString())));
                                            ShowOrderingWindow(orderDispatchRsp.tNotice.tInvitation);
                                        }
                                        else
                                        {
                                            CommImpl.Impl.PostMessage(new TafLog("Info:AccompanyOrderVM:_sendOrder3:派单之后拉取订单状态返回已停止"));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        CommImpl.Impl.PostMessage(new TafLog("Exception:AccompanyOrderVM:_sendOrder3:" + ex.Message.ToString()));
                                    }
                                }));
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new TafLog("Exception:AccompanyOrderVM:_sendOrder2:" + ex.Message.ToString()));
                    }
                };
                NetImpl.Impl.NetRequest(req);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog("Exception:AccompanyOrderVM:_sendOrder1:" + ex.Message.ToString()));
            }
        }

        /// <summary>
        /// Asks the server to stop the room's dispatch and shows whatever message comes back;
        /// closing the windows is left to the stop notice that arrives later.
        /// </summary>
        public void StopOrder()
        {
            try
            {
                ZENTERIX.StopOrderInvitationReq pack = new ZENTERIX.StopOrderInvitationReq();
                pack.tId = new ZENTERIX.UserId();
                WatchVM.Instance().loginProxy.FillUserId(pack.tId);
                pack.lPresenterUid = WatchVM.Instance().lPid;
                TafReq req = new TafReq();
                req.Pack = Wup.WupHelper.MakeupPacket(pack, "accompanyui", "stopOrderInvitation");
                req.act3 = (obj, objCallBack, iRetCode) =>
                {
                    if (iRetCode != 0)
                    {
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("停止派单失败：错误码 {0}", iRetCode)));
                    }
                    ZENTERIX.StopOrderInvitationRsp rsp = null;
                    try
                    {
                        rsp = Wup.WupHelper.PacketToResp<ZENTERIX.StopOrderInvitationRsp>(obj);
                        if (obj != null)
                        {
                            MessageBoxReq req2 = new MessageBoxReq();
                            req2.MsgText = rsp.sMessage;
                            req2.CancelVisible = false;
                            req2.OkContent = "确定";
                            CommImpl.Impl.PostMessage(req2);
                        }
                    }
                    catch (Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new TafLog("Exception:StopOrder2:" + ex.Message.ToString()));
                    }
                };
                NetImpl.Impl.NetRequest(req);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new TafLog("Exception:StopOrder1:" + ex.Message.ToString()));
            }
        }

        /// <summary>
        /// Marshals to the UI thread because callers run inside network callbacks.
        /// </summary>
        public void ShowOrderingWindow(OrderInvitationInfo tInvitation)
        {
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                OrderingWindow.Instance().ShowOrderingWindow(tInvitation);
            }));
        }

        /// <summary>
        /// Starts the skill-option refresh before showing the window, so the window may first show
        /// the old or empty list until the response arrives.
        /// </summary>
        public void ShowAccompanyOrderWindow()
        {
            UpdateAccompanySkillOption();
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                AccompanyOrder.Instance().WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                // Owning the window to the main window keeps it tied to that window while it is
                // open.
                AccompanyOrder.Instance().Owner = System.Windows.Application.Current.MainWindow;
                AccompanyOrder.Instance().Show();
            }));
        }

        /// <summary>
        /// Builds a single report key and posts it as a ReportEvent. Example: sEventInfo "Event/X"
        /// with one prop Gender=2 gives
        /// "Event/X&amp;uid=&lt;uid&gt;&amp;time=&lt;yyyyMMddHHmmss&gt;&amp;Gender=2"; keys and
        /// values are URL-encoded, and a null value is appended as empty.
        /// </summary>
        public  void PostInfo(string sEventInfo, List<InfoProp> props)
        {
            string sEventKey = sEventInfo;
            ZENTERIX.UserId tId = new ZENTERIX.UserId();
            WatchVM.Instance().loginProxy.FillUserId(tId);
            sEventKey += "&uid=" + tId.lUid;
            sEventKey += "&time=" + DateTime.Now.ToString("yyyyMMddHHmmss");
            if (null != props)
            {
                foreach (InfoProp pair in props)
                {
                    sEventKey += "&" + HttpUtility.UrlEncode(pair.sKey) + "=" + HttpUtility.UrlEncode(pair.sValue);
                }
            }

            ReportEvent pack = new ReportEvent();
            pack.sEventKey = sEventKey;
            CommImpl.Impl.PostMessage(pack);
        }
    }
}
