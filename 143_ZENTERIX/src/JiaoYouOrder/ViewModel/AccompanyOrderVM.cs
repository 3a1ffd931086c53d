/*
 * Drives dispatching an accompany order from the current room. It loads the skill options for the
 * order form and tracks the user's choice of skill, levels, gender, price range and remark. It
 * publishes the order to the accompanyui service and then follows the dispatch through shared
 * state: iVersion, the elapsed-seconds counter, the invited-master count and the delivering flag.
 * Bus messages reach it through handlers registered in the constructor, and server pushes through
 * the two OnCall methods. Network replies arrive in act3 callbacks, so changes to bound
 * collections and windows are passed through DispatcherHelper.CheckBeginInvokeOnUI. Sending runs
 * CheckAndSendOrder, then _pullOrder to see whether a dispatch is already running, then
 * _sendOrder, then a second _pullOrder to learn the new version and open the ordering window.
 */
extern alias order;
using System;
using ZENTERIX;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using System.Collections.ObjectModel;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.MessageBus.CMD.CmdJiaoYouOrder;
using Zenterix.MessageBus.CmdNet;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Threading;
using MsgBus;
using Zenterix.MessageBus.CmdWin;
using Zenterix.JiaoYouOrder.Viwer;
using System.Windows;
using System.Windows.Media.Animation;
using Zenterix.MessageBus.CmdJiaoYou;
using Zenterix.MessageBus.CmdReport;
using System.Web;
using Zenterix.JiaoYou.Xml;
using AccompanyOrderInvitationNotice = order::ZENTERIX.AccompanyOrderInvitationNotice;
using AccompanyRoomDispatchOrderNotice = order::ZENTERIX.AccompanyRoomDispatchOrderNotice;
using AccompanyDispatchOrderStatRsp = order::ZENTERIX.AccompanyDispatchOrderStatRsp;
using InfoProp = order::Zenterix.OrderModule.ViewModel.InfoProp;
using AccompanySkillLevel = order::Zenterix.OrderModule.ViewModel.AccompanySkillLevel;
using CmdNet = Zenterix.MessageBus.CmdNet;
using CmdLog = Zenterix.MessageBus.CmdLog;
using CmdWin = Zenterix.MessageBus.CmdWin;
using CmdReport = Zenterix.MessageBus.CmdReport;
using CmdSetting = Zenterix.MessageBus.CmdSetting;
using LocalCenter = global::MsgBus.LocalCenter;
using CmdJiaoYou = Zenterix.MessageBus.CmdJiaoYou;
using CmdJiaoYouOrder = Zenterix.MessageBus.CMD.CmdJiaoYouOrder;
using AccompanyDispatchOrderStatReq = order::ZENTERIX.AccompanyDispatchOrderStatReq;
using AccompanyOrder = order::Zenterix.OrderModule.View.AccompanyOrder;
using AccompanyOrderOptionReq = order::ZENTERIX.AccompanyOrderOptionReq;
using AccompanyOrderOptionRsp = order::ZENTERIX.AccompanyOrderOptionRsp;
using AuditorEnterLiveNotice = order::ZENTERIX.AuditorEnterLiveNotice;
using EAuditorUserType = order::ZENTERIX.EAuditorUserType;
using GetAuditorRoleReq = order::ZENTERIX.GetAuditorRoleReq;
using PublishOrderInvitationReq = order::ZENTERIX.PublishOrderInvitationReq;
using PublishOrderInvitationRsp = order::ZENTERIX.PublishOrderInvitationRsp;
using AccompanySkillProfile = order::ZENTERIX.AccompanySkillProfile;

namespace Zenterix.JiaoYouOrder.ViewModel
{

    /// <summary>
    /// The constructor is private and the only instance lives in _instance, reached through
    /// Instance(). Every window and bus handler therefore reads and writes one shared set of form
    /// and dispatch state.
    /// </summary>
    public class AccompanyOrderVM : ViewModelBase
    {
        /* 派单版本号*/
        private int _iVersion = 0;

        /// <summary>
        /// HandleAccompanyRoomDispatchOrderNotice compares incoming notices against this value to
        /// drop older ones. It is taken from server responses in toSendOrder, CheckAndSendOrder and
        /// _sendOrder, and set back to 0 by _resetData.
        /// </summary>
        public int iVersion
        {
            get => _iVersion;
            set => Set(() => iVersion, ref _iVersion, value);
        }

        /// <summary>
        /// Index in SkillInfos of the skill the user picked last, kept so that reloading the
        /// options can pick the same skill again.
        /// </summary>
        private int _iLastSkillIndex = 0;

        /// <summary>
        /// When the options arrive this gets a new collection rather than being refilled, so
        /// bindings receive a SkillInfos change notification.
        /// </summary>
        private ObservableCollection<AccompanySkillProfile> _skillInfos;

        public ObservableCollection<AccompanySkillProfile> SkillInfos
        {
            get => _skillInfos;
            set
            {
                Set(() => SkillInfos, ref _skillInfos, value);
            }
        }


        /// <summary>
        /// The skill the order is published for. _sendOrder reads its iId and sName, so a skill has
        /// to be selected before sending.
        /// </summary>
        private AccompanySkillProfile _currentSkillInfo;

        public AccompanySkillProfile CurrentSkillInfo
        {
            get => _currentSkillInfo;
            set
            {
                Set(() => CurrentSkillInfo, ref _currentSkillInfo, value);
            }
        }

        /// <summary>
        /// Starts at 2, the first value in Genders, and _resetData puts it back to 2. It is sent
        /// unchanged as iGender.
        /// </summary>
        private int _currentGender = 2;

        public int CurrentGender
        {
            get => _currentGender;
            set
            {
                Set(() => CurrentGender, ref _currentGender, value);
            }
        }

        private string _remark;

        public string Remark
        {
            get => _remark;
            set
            {
                Set(() => Remark, ref _remark, value);
            }
        }

        /// <summary>
        /// Every rebuild of this list adds the select-all entry, built with both flags set, first
        /// and the levels of the current skill after it. LevelSelectedOnCommand reads
        /// SkillLevels[0] directly, so that position has to be kept whenever the list is rebuilt.
        /// </summary>
        private ObservableCollection<AccompanySkillLevel> _skillLevels = new ObservableCollection<AccompanySkillLevel>();

        public ObservableCollection<AccompanySkillLevel> SkillLevels
        {
            get => _skillLevels;
            set
            {
                Set(() => SkillLevels, ref _skillLevels, value);
            }
        }

        /// <summary>
        /// Values offered by the gender picker. GenderSelectedOnCommand stores whichever value is
        /// passed to it.
        /// </summary>
        private ObservableCollection<int> _genders = new ObservableCollection<int>() { 2, 1, 0 };

        public ObservableCollection<int> Genders 
        { 
            get => _genders;
            set
            {
                Set(() => Genders, ref _genders, value);
            }
        }

        /// <summary>
        /// Names of the levels sent as vSkillLevel. After _selectSkill it holds every level of the
        /// skill even though none is checked, and the level commands keep it in step with the
        /// checkboxes afterwards.
        /// </summary>
        private List<string> _selectedSkillLevels = new List<string>();

        /// <summary>
        /// Kept as the text typed into the form. _sendOrder parses it as a whole number and
        /// multiplies it by 100; empty or null counts as 0.
        /// </summary>
        private string _minValue;

        public string MinValue
        {
            get => _minValue;
            set
            {
                Set(() => MinValue, ref _minValue, value);
            }
        }

        /// <summary>
        /// Handled the same way as MinValue. A parsed value of 0 means no upper limit in the range
        /// check.
        /// </summary>
        private string _maxValue;

        public string MaxValue
        {
            get => _maxValue;
            set
            {
                Set(() => MaxValue, ref _maxValue, value);
            }
        }

        /// <summary>
        /// Turned on once a skill is selected. _AllLevelOnClicked and LevelSelectedOnCommand turn
        /// it off when no level is left in the selection.
        /// </summary>
        private bool _bSendOrderBtnEnable = false;

        public bool bSendOrderBtnEnable
        {
            get => _bSendOrderBtnEnable;
            set
            {
                Set(() => bSendOrderBtnEnable, ref _bSendOrderBtnEnable, value);
            }
        }

        /// <summary>
        /// Display text for iTimeToDeliverOrder, written only by that property's setter.
        /// </summary>
        private string _sTimeToDeliverOrder = "";

        public string sTimeToDeliverOrder
        {
            get => _sTimeToDeliverOrder;
            set
            {
                Set(() => sTimeToDeliverOrder, ref _sTimeToDeliverOrder, value);
            }
        }



        /// <summary>
        /// The setter also starts or stops the one-second timer. Setting true resumes counting from
        /// the current iTimeToDeliverOrder; setting false freezes it. The branch runs whether or
        /// not Set saw a change, so assigning the same value again still starts or stops the timer.
        /// </summary>
        private bool _bIsDeliveringOrder = false;

        public bool bIsDeliveringOrder
        {
            get => _bIsDeliveringOrder;
            set
            {
                Set(() => bIsDeliveringOrder, ref _bIsDeliveringOrder, value);
                if (value)
                {
                    tm.Start();
                }
                else
                {
                    tm.Stop();
                }
            }
        }

        /// <summary>
        /// Seconds the current dispatch has been running. The timer adds 1 each second, and server
        /// responses overwrite it with iEscapedSeconds.
        /// </summary>
        private long _iTimeToDeliverOrder = 0;

        public long iTimeToDeliverOrder
        {
            get => _iTimeToDeliverOrder;
            set
            {
                Set(() => iTimeToDeliverOrder, ref _iTimeToDeliverOrder, value);

                // Every write reformats the display text. For example, 3725 seconds is 1 h 2 min 5
                // s and is shown as "01:02:05".
                TimeSpan ts = TimeSpan.FromSeconds(iTimeToDeliverOrder);
                sTimeToDeliverOrder = string.Format("{0:D2}:{1:D2}:{2:D2}",
                                                                       ts.Hours,
                                                                       ts.Minutes,
                                                                       ts.Seconds);
            }
        }

        /// <summary>
        /// Number of invited masters the server reports for the current dispatch. It is set to 0
        /// whenever the dispatch is stopped or started again locally.
        /// </summary>
        private long _iNoticeMasterCount;

        public long iNoticeMasterCount
        {
            get => _iNoticeMasterCount;
            set
            {
                Set(() => iNoticeMasterCount, ref _iNoticeMasterCount, value);

            }
        }

        /// <summary>
        /// Elapsed events of System.Timers.Timer are raised on a thread-pool thread, so the counter
        /// and its display text change off the UI thread.
        /// </summary>
        private System.Timers.Timer tm = new System.Timers.Timer();

        /// <summary>
        /// Returns the instance created by the static field initializer at the end of the class.
        /// </summary>
        public static AccompanyOrderVM Instance() { return _instance; }

        /// <summary>
        /// When false, HandleAccompanyOrderInvitationNotice shows no invitation bubble. It is
        /// loaded from the app settings and later updated by AcceptAccOrderWndNotice.
        /// </summary>
        public bool bAcceptAccOrderWindow = true;
        private AccompanyOrderVM()
        {
            // Settings are read before the handlers are registered, so an AcceptAccOrderWndNotice
            // arriving later overrides the stored value.
            LoadAppConfig();
            InitActions();
            //定时器每隔1s累加当前已持续时长
            tm.Interval = 1000;//执行间隔时间,单位为毫秒
            // The handler only counts; starting and stopping is left to the bIsDeliveringOrder
            // setter. tm already exists at this point because field initializers run before the
            // constructor body.
            tm.Elapsed += new System.Timers.ElapsedEventHandler((s, e) => {
                iTimeToDeliverOrder += 1;
            });
        }

        /// <summary>
        /// Any failure while reading the settings is caught and leaves bAcceptAccOrderWindow at its
        /// default of true.
        /// </summary>
        private void LoadAppConfig()
        {
            try
            {
                XmlFunc func = new XmlFunc();
                // The stored flag is copied only when InitializeAppSetting reports success.
                if (func.InitializeAppSetting())
                {
                    bAcceptAccOrderWindow = func.SettingInfo.bAcceptAccOrderWindow;
                }
            }catch(Exception ex)
            {

            }
        }

        /// <summary>
        /// Registers three handlers, one for a room change, one for the invitation-window setting
        /// and one for the send-order command. A failure while registering is caught and ignored.
        /// </summary>
        void InitActions()
        {
            try
            {
                // On a room change this posts a stop notice and then a window-close notice on the
                // bus. Whoever listens for those messages does the actual work.
                CenterInfo.Instance().Register(LocalCenterDefine.NotifyRoomChanged,
                  delegate (object obj)
                  {
                      try
                      {
                          if (obj is LocalCenter.NotifyRoomChanged)
                          {
                              CmdJiaoYou.AccompanyOrderStopNotice pack = new Zenterix.MessageBus.CmdJiaoYou.AccompanyOrderStopNotice();
                              CommImpl.Impl.PostMessage(pack);

                              Zenterix.MessageBus.CmdJiaoYou.AccompanyOrderWindowCloseNotice closeMsg = new Zenterix.MessageBus.CmdJiaoYou.AccompanyOrderWindowCloseNotice();
                              CommImpl.Impl.PostMessage(closeMsg);
                          }
                      }
                      catch
                      {

                      }
                  }
                );

                // Live update of bAcceptAccOrderWindow. Messages of any other type fail the
                // as-cast and change nothing.
                CommImpl.Impl.Register(typeof(CmdSetting.AcceptAccOrderWndNotice), delegate (object o)
                {
                    var acceptMgs = (o as CmdSetting.AcceptAccOrderWndNotice);
                    if (acceptMgs != null)
                    {
                        bAcceptAccOrderWindow = acceptMgs.bAcceptAccOrderWndNotice;
                    }
                }
                );
                // A send-order command from anywhere on the bus opens either the ordering window
                // or the order form, through toSendOrder.
                CommImpl.Impl.Register(typeof(CmdJiaoYouOrder.CmdToSendOrder), delegate (object obj)
                {
                    toSendOrder();
                });
            }
            catch
            {

            }
        }

        /// <summary>
        /// NodeName: Listen_CallAccompanyOrderInvitationNotice
        /// PackageName:933131104;Zenterix;accompanyui;listen
        /// </summary>
        internal void OnCallAccompanyOrderInvitationNotice(long lUri, List<byte> vData)
        {
            try
            {
                // The raw bytes are read as a Jce stream into the notice type and handed on. A
                // decoding failure is caught and the notice is dropped.
                var inputStream = new Wup.Jce.JceInputStream(vData.ToArray());
                var dataToHandle = new AccompanyOrderInvitationNotice();
                dataToHandle.ReadFrom(inputStream);
                HandleAccompanyOrderInvitationNotice(dataToHandle);
            }
            catch
            {

            }
        }
        /// <summary>
        /// NodeName: Listen_CallAccompanyRoomDispatchOrderNotice
        /// PackageName: 933131104;Zenterix;accompanyui;listen
        /// </summary>
        internal void OnCallAccompanyRoomDispatchOrderNotice(long lUri, List<byte> vData)
        {
            try
            {
                // Decoded the same way as the invitation notice, then passed to
                // HandleAccompanyRoomDispatchOrderNotice.
                var inputStream = new Wup.Jce.JceInputStream(vData.ToArray());
                var dataToHandle = new AccompanyRoomDispatchOrderNotice();
                dataToHandle.ReadFrom(inputStream);
                HandleAccompanyRoomDispatchOrderNotice(dataToHandle);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Public entry for reloading the skill options. ShowAccompanyOrderWindow calls it each
        /// time the form is opened.
        /// </summary>
        public void UpdateAccompanySkillOption()
        {
            getAccompanySkillOption();
        }

        /// <summary>
        /// Reports a click event, then asks the server for the room's dispatch state to decide
        /// which window to show.
        /// </summary>
        void toSendOrder()
        {
            try
            {
                PostInfo("Click/Menu/Peiwan/PushOrder", null);
                AccompanyDispatchOrderStatReq req = new AccompanyDispatchOrderStatReq();
                ZENTERIX.UserId userId = CenterInfo.Instance().UserId(false);
                req.tId = userId;
                // The dispatch state is looked up for the presenter of the current room.
                req.lPresenterUid = CenterInfo.Instance().lRoomPid;

                CmdNet.TafReq taf = new CmdNet.TafReq();
                taf.Pack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "getAccompanyDispatchOrderStat");
                taf.act3 = delegate (Wup.UniPacket obj, object objCallBack, int iRetCode)
                {
                    // A failure code is only logged; the response is still parsed below.
                    if (iRetCode != (int)Wup.QmfClientNewCode.qmfClientSucc)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("拉取派单信息失败：错误码 {0}", iRetCode), true));
                    }

                    AccompanyDispatchOrderStatRsp pack = null;

                    try
                    {
                        pack = Wup.WupHelper.PacketToResp<AccompanyDispatchOrderStatRsp>(obj);
                        if (obj != null)
                        {
                            // iVersion is taken from the server whatever the dispatch state, so
                            // later notices with a lower version are ignored.
                            iVersion = pack.tNotice.iVersion;
                            // A positive version with iStop 0 means a dispatch is running: the
                            // timer starts and the ordering window shows its invitation. Otherwise
                            // the counters are cleared, the timer stops and the order form opens.
                            if (pack.tNotice.iVersion > 0 && pack.tNotice.iStop == 0)
                            {
                                bIsDeliveringOrder = true;
                                ShowOrderingWindow(pack.tNotice.tInvitation);
                                return;
                            }
                            else
                            {
                                iTimeToDeliverOrder = 0;
                                iNoticeMasterCount = 0;
                                bIsDeliveringOrder = false;
                                ShowAccompanyOrderWindow();
                            }
                            return;
                        }
                        else
                        {
                            CommImpl.Impl.PostMessage(new CmdLog.TafLog("拉取派单信息失败,解析不了", true));
                        }
                    }

                    catch
                    {

                    }
                };

                NetImpl.Impl.NetRequest(taf);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Whether the user counts as a room manager. HandleAccompanyRoomDispatchOrderNotice shows
        /// the server's stop message in a box only when this is true.
        /// </summary>
        private bool bHasMgrAction = false;
        public void getRoomMgrPrivilege()
        {
            // Cleared first, so the user counts as having no rights until a server reply says
            // otherwise.
            bHasMgrAction = false;
            try
            {
                // The checks run in order. A logged-out user gets no right, the presenter of the
                // current room gets it without a server call, and no room (pid 0) gives none. Only
                // other users reach the getAuditorRole request.
                if (!CenterInfo.Instance().bLogined)
                {
                    bHasMgrAction = false;
                    return;
                }
                //主播自己发起的操作
                if (CenterInfo.Instance().lRoomPid == CenterInfo.Instance().UserId(false).lUid)
                {
                    bHasMgrAction = true;
                    return;
                }
                else if (CenterInfo.Instance().lRoomPid == 0)
                {
                    bHasMgrAction = false;
                    return;
                }
                // The presenter uid, tid and subcid tell the server which room to report the role
                // for.
                GetAuditorRoleReq req = new GetAuditorRoleReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lPresenterUid = CenterInfo.Instance().lRoomPid;
                req.lTid = CenterInfo.Instance().lRoomTid;
                req.lSubcid = CenterInfo.Instance().lRoomSid;
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("请求用户身份:lPresenterUid={0}，lTid={1},lSubcid={2},lUid={3}", CenterInfo.Instance().lRoomPid, CenterInfo.Instance().lRoomTid, CenterInfo.Instance().lRoomSid,CenterInfo.Instance().UserId(false).lUid), false));
                CmdNet.TafReq taf = new CmdNet.TafReq();
                taf.Pack = Wup.WupHelper.MakeupPacket(req, "liveui", "getAuditorRole");
                taf.act3 = delegate (Wup.UniPacket packet, object objCallBack, int iRetCode)
                {
                    try
                    {
                        {
                            // A null response is logged with the return code and leaves
                            // bHasMgrAction false.
                            var rsp = Wup.WupHelper.PacketToResp<AuditorEnterLiveNotice>(packet);
                            if (rsp == null)
                            {
                                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("获取房管派单权限失败:iCode={0}", iRetCode), true));
                                return;
                            }
                            var type = (EAuditorUserType)rsp.iUserType;
                            // Only the three listed role types grant the right. For example,
                            // EUT_Mgr gives true, and any other type gives false.
                            bHasMgrAction = (type == EAuditorUserType.EUT_LivePresenterOwner || type == EAuditorUserType.EUT_Mgr || type==EAuditorUserType.EUT_ExtPresenter);
                            CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("获取房管派单权限:UserRole={0},isMgr={1}", type, bHasMgrAction), false));
                        }

                    }
                    catch (System.Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                        Console.WriteLine(ex.Message);
                    }

                };

                NetImpl.Impl.NetRequest(taf);
            }
            catch (System.Exception ex)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format(" 异常：{0}", ex.Message), true));
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Applies a server push about the dispatch in the current room.
        /// </summary>
        void HandleAccompanyRoomDispatchOrderNotice(AccompanyRoomDispatchOrderNotice pack)
        {
            // Notices older than the known version are dropped, while an equal version passes. For
            // example, with iVersion 5 a notice of version 4 is ignored and 5 or 6 is applied.
            // iVersion itself is not updated here.
            if (pack.iVersion < iVersion)
                return;

            // On a stop, the counters are cleared and the timer is stopped right away on the
            // calling thread. The messages go out on the UI thread because the check reads window
            // visibility.
            if (pack.iStop != 0)
            {
                bIsDeliveringOrder = false;
                iTimeToDeliverOrder = 0;
                iNoticeMasterCount = 0;

                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        // A message box appears only when three things hold: the server sent text,
                        // the order form or the ordering window is visible, and
                        // getRoomMgrPrivilege found the user has rights.
                        bool show_window_tips = ((pack.sMesasage != "") && (AccompanyOrder.Instance().IsVisible || OrderingWindow.Instance().IsVisible) && bHasMgrAction);

                        // The stop notice carries the server text to other listeners whether or
                        // not the box is shown.
                        Zenterix.MessageBus.CmdJiaoYou.AccompanyOrderStopNotice pack_ = new Zenterix.MessageBus.CmdJiaoYou.AccompanyOrderStopNotice();
                        pack_.sMessage = pack.sMesasage;
                        CommImpl.Impl.PostMessage(pack_);
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("Info:AccompanyOrderVM:HandleAccompanyRoomDispatchOrderNotice:服务器通知停止派单:{0}", pack.sMesasage), false));
                        if (show_window_tips)
                        {
                            var msgPack = new CmdWin.MessageBoxReq();
                            msgPack.MsgText = pack.sMesasage;
                            msgPack.CancelVisible = false;
                            msgPack.OkContent = "确定";
                            CommImpl.Impl.PostMessage(msgPack);
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("跳转直播间异常：{0}", ex.ToString()), true));
                    }
                });
                return;
            }

            // While the dispatch is running, the local counter is overwritten with the server's
            // elapsed seconds, and the timer continues from that figure.
            bIsDeliveringOrder = true;
            iTimeToDeliverOrder = pack.iEscapedSeconds;
            iNoticeMasterCount = pack.iInvitedMasterCount;
        }

        /// <summary>
        /// Returns the value of the first query parameter. For example, "a?b=live&amp;c=1" splits
        /// on '&amp;' into "a?b=live" and "c=1". The first part splits on '?' into "a" and
        /// "b=live", and that splits on '=' into "b" and "live", giving "live". A string without
        /// any '&amp;' returns "" even when it has a query.
        /// </summary>
        public string getUrlAction(string url)
        {
            string[] strs = url.Split('&');
            if (strs.Length < 2)
            {
                return "";
            }

            strs = strs[0].Split('?');
            if (strs.Length < 2)
            {
                return "";
            }

            strs = strs[1].Split('=');
            if (strs.Length < 2)
            {
                return "";
            }

            return strs[1];
        }

        void HandleAccompanyOrderInvitationNotice(AccompanyOrderInvitationNotice pack)
        {

            // The bubble is skipped when the user is logged out or has turned invitation windows
            // off.
            if (!CenterInfo.Instance().bLogined)
            {
                return;
            }
            if (!bAcceptAccOrderWindow)
            {
                return;
            }
            // Only actions whose first query value is "live" or "messagecenter" are shown; any
            // other action is logged and dropped.
            string sActionType = getUrlAction(pack.sAction);
            if (sActionType != "live"&& sActionType != "messagecenter")
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("Action 错误：不是Live或是messagecenter类型 。{0}", sActionType), true));
                return;
            }

            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                Zenterix.JiaoYouOrder.OrderBubble window = new Zenterix.JiaoYouOrder.OrderBubble(pack, sActionType);
                window.WindowStartupLocation = WindowStartupLocation.Manual;
                // The bubble is placed 10 pixels inside the bottom-right corner of the screen's
                // work area, using the window's own Height and Width.
                window.Top = SystemParameters.WorkArea.Bottom - window.Height - 10;
                window.Left = SystemParameters.WorkArea.Right - window.Width - 10;
                window.ShowWnd();
            });
        }
        /// <summary>
        /// Puts the form back to its starting state on the UI thread. This includes setting
        /// iVersion to 0, which lets any later dispatch notice pass the version check.
        /// </summary>
        void _resetData()
        {
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                CurrentGender = 2;
                _selectedSkillLevels?.Clear();
                MinValue = null;
                MaxValue = null;
                CurrentSkillInfo = null;
                SkillInfos?.Clear();
                SkillLevels?.Clear();
                // Keeps the select-all entry at index 0, where LevelSelectedOnCommand looks for
                // it.
                SkillLevels?.Add(new AccompanySkillLevel("全选", true, true));
                iVersion = 0;
                CommImpl.Impl.PostMessage(new CmdLog.TafLog("AccompanyOrderVM重置版本号", false));
                _iLastSkillIndex = 0;
                Remark = null;
                bSendOrderBtnEnable = false;
            });
        }

        /// <summary>
        /// Asks the server for the skills offered in the order form.
        /// </summary>
        void getAccompanySkillOption()
        {
            AccompanyOrderOptionReq req = new AccompanyOrderOptionReq();
            req.tId = CenterInfo.Instance().UserId(false);
            CmdNet.TafReq taf = new CmdNet.TafReq();
            taf.Pack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "getAccompanyOrderOption");
            taf.act3 = delegate (Wup.UniPacket obj, object objCallBack, int iRetCode)
            {
                // A failure code is only logged; parsing is still attempted.
                if (iRetCode != (int)Wup.QmfClientNewCode.qmfClientSucc)
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("拉取派单面板技能失败：错误码 {0}", iRetCode), false));
                }

                AccompanyOrderOptionRsp rsp = null;

                try
                {
                    rsp = Wup.WupHelper.PacketToResp<AccompanyOrderOptionRsp>(obj);
                    // A reply with an empty skill list leaves the current form unchanged.
                    if (obj != null && rsp.vSkill.Count > 0)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // The rebuild runs on the UI thread because SkillLevels and SkillInfos
                            // are bound to the view.
                            SkillLevels.Clear();
                            SkillLevels.Add(new AccompanySkillLevel("全选", true, true));
                            _selectedSkillLevels.Clear();
                            SkillInfos = new ObservableCollection<AccompanySkillProfile>(rsp.vSkill);
                            if (SkillInfos.Count > 0)
                            {
                                // _iLastSkillIndex brings back the skill picked last time when the
                                // list is reloaded; if it is outside the new list, the first skill
                                // is picked instead.
                                if (_iLastSkillIndex < 0 || _iLastSkillIndex >= SkillInfos.Count)
                                    _iLastSkillIndex = 0;
                                _selectSkill(SkillInfos[_iLastSkillIndex]);
                            }
                        });
                    }
                }

                catch
                {

                }
            };

            NetImpl.Impl.NetRequest(taf);
        }

        /// <summary>
        /// Makes item the current skill and rebuilds the level list from its comma-separated
        /// sLevel.
        /// </summary>
        void _selectSkill(AccompanySkillProfile item)
        {
            CurrentSkillInfo = item;
            // Empty pieces are dropped, so "A,,B" gives the two levels "A" and "B".
            var levels = item.sLevel.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            SkillLevels.Clear();
            SkillLevels.Add(new AccompanySkillLevel("全选", true, true));
            _selectedSkillLevels.Clear();
            // Each level starts unchecked yet is added to _selectedSkillLevels, so sending
            // straight after a skill change asks for every level. For example, sLevel "A,B" gives
            // SkillLevels [select-all, A, B] and the selection [A, B].
            foreach (var level in levels)
            {
                SkillLevels.Add(new AccompanySkillLevel(level, false, false));
                _selectedSkillLevels.Add(level);
            }
            // Selecting a skill is enough to allow sending, even when its level string was empty.
            bSendOrderBtnEnable = true;
        }

        private RelayCommand<object> _SkillSelectedCommand;
        public RelayCommand<object> SkillSelectedCommand
        {
            get => _SkillSelectedCommand ?? (_SkillSelectedCommand = new RelayCommand<object>((obj) =>
            {
                try
                {
                    // Parameters that are null or not an AccompanySkillProfile are ignored.
                    if (obj == null)
                        return;
                    var item = obj as AccompanySkillProfile;
                    if (item == null)
                        return;
                    // IndexOf gives -1 when the item is not in the current list; the next reload
                    // then falls back to the first skill.
                    _iLastSkillIndex = SkillInfos.IndexOf(item);
                    _selectSkill(item);
                }
                catch (Exception)
                {
                }
            }));
        }

        private RelayCommand<object> _GenderSelectedOnCommand;
        public RelayCommand<object> GenderSelectedOnCommand
        {
            get => _GenderSelectedOnCommand ?? (_GenderSelectedOnCommand = new RelayCommand<object>((obj) =>
            {
                try
                {
                    if (obj == null)
                        return;
                    // The cast needs a boxed int. Any other parameter type throws, the exception
                    // is caught, and CurrentGender stays unchanged.
                    CurrentGender = (int)obj;
                }
                catch (Exception)
                {
                }
            }));
        }

        /// <summary>
        /// Handles a click on the select-all entry, given its new checked state.
        /// </summary>
        void _AllLevelOnClicked(bool bChecked)
        {
            try
            {
                _selectedSkillLevels.Clear();
                bSendOrderBtnEnable = bChecked;
                // Every individual level is unchecked. When select-all is on, all their names go
                // into the selection; when it is off, the selection stays empty and sending is
                // disabled. For example, levels A and B with select-all on give the selection [A,
                // B] and an enabled button.
                foreach (var level in SkillLevels)
                {
                    if (!level.AllCheck)
                    {
                        level.LevelCheck = false;
                        if (bChecked)
                        {
                            _selectedSkillLevels.Add(level.LevelName);
                        }
                    }
                }
                // Raised by name so the view refreshes the level list after the LevelCheck
                // changes.
                RaisePropertyChanged("SkillLevels");
            }
            catch (Exception)
            {
            }
        }

        private RelayCommand<object> _LevelSelectedOnCommand;
        public RelayCommand<object> LevelSelectedOnCommand
        {
            get => _LevelSelectedOnCommand ?? (_LevelSelectedOnCommand = new RelayCommand<object>((obj) =>
            {
                try
                {
                    if (obj == null)
                        return;
                    var item = obj as AccompanySkillLevel;
                    // A parameter that is not an AccompanySkillLevel leaves item null and throws
                    // here; the exception is caught, so the click does nothing.
                    if (item.AllCheck)
                    {
                        _AllLevelOnClicked(item.LevelCheck);
                    }
                    else
                    {
                        // While select-all is checked the selection holds every level, so it is
                        // emptied first and this single click replaces it. For example, with A, B
                        // and C selected through select-all, checking B leaves the selection [B].
                        if (SkillLevels[0].LevelCheck)
                        {
                            _selectedSkillLevels.Clear();
                        }
                        // LevelCheck is read as the item's state after the click: checked adds the
                        // name and unchecked removes it.
                        if (item.LevelCheck)
                        {
                            _selectedSkillLevels.Add(item.LevelName);
                        }
                        else
                        {
                            _selectedSkillLevels.Remove(item.LevelName);
                        }
                        // Any click on an individual level unchecks select-all. The button then
                        // follows whether any level is left, so unchecking the last one disables
                        // it.
                        SkillLevels[0].LevelCheck = false;
                        bSendOrderBtnEnable = _selectedSkillLevels.Count > 0;
                    }
                }
                catch (Exception)
                {
                }
            }));
        }

        /// <summary>
        /// Fetches the room's dispatch state, syncs the counters with it and hands the response to
        /// action.
        /// </summary>
        void _pullOrder(System.Action<AccompanyDispatchOrderStatRsp> action)
        {
            try
            {
                AccompanyDispatchOrderStatReq req = new AccompanyDispatchOrderStatReq();
                ZENTERIX.UserId userId = new UserId();
                req.tId = userId;
                req.lPresenterUid = CenterInfo.Instance().lRoomPid;

                CmdNet.TafReq taf = new CmdNet.TafReq();
                taf.Pack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "getAccompanyDispatchOrderStat");
                taf.act3 = delegate (Wup.UniPacket obj, object objCallBack, int iRetCode)
                {
                    if (iRetCode != (int)Wup.QmfClientNewCode.qmfClientSucc)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("拉取派单信息失败：错误码 {0}", iRetCode), false));
                    }

                    AccompanyDispatchOrderStatRsp pack = null;

                    try
                    {
                        pack = Wup.WupHelper.PacketToResp<AccompanyDispatchOrderStatRsp>(obj);
                        if (obj != null)
                        {
                            // When stopped, the counters are cleared and the timer stops. When
                            // running, the counters come from the server and the timer starts.
                            // iVersion is not touched here; each caller decides that.
                            if (pack.tNotice.iStop != 0)
                            {
                                iTimeToDeliverOrder = 0;
                                iNoticeMasterCount = 0;
                                bIsDeliveringOrder = false;
                            }
                            else
                            {
                                iTimeToDeliverOrder = pack.tNotice.iEscapedSeconds;
                                iNoticeMasterCount = pack.tNotice.iInvitedMasterCount;
                                bIsDeliveringOrder = true;
                            }
                            // action runs inside this try, so its exceptions are logged as
                            // _pullOrder2 unless it catches them itself. When the response cannot
                            // be parsed, action is not called.
                            action(pack);
                            return;
                        }
                    }

                    catch (Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog("Exception:AccompanyOrderVM:_pullOrder2:" + ex.Message.ToString(), false));
                    }
                };

                NetImpl.Impl.NetRequest(taf);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog("Exception:AccompanyOrderVM:_pullOrder1:" + ex.Message.ToString(), false));
            }
        }

        /// <summary>
        /// Entry for publishing an order: it first checks whether a dispatch is already running in
        /// the room.
        /// </summary>
        public void CheckAndSendOrder()
        {
            _pullOrder((AccompanyDispatchOrderStatRsp rsp) =>
            {
                try
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog("Info:AccompanyOrderVM:CheckAndSendOrder:tNotice.iVersion=" + rsp.tNotice.iVersion.ToString() + "#_iVersion=" + iVersion.ToString(), false));
                    // A dispatch already running takes precedence. Its version is adopted, a box
                    // tells the user, the counters follow it, and the order form is asked to close
                    // instead of sending.
                    if (rsp.tNotice.iVersion > 0 && rsp.tNotice.iStop == 0)
                    {
                        iVersion = rsp.tNotice.iVersion;
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog($"AccompanyOrderVM:CheckAndSendOrder:_iVersion变更: {iVersion}", false));

                        var msgPack = new CmdWin.MessageBoxReq();
                        msgPack.MsgText = "其他管理员已发起派单";
                        msgPack.CancelVisible = false;
                        msgPack.OkContent = "确定";
                        CommImpl.Impl.PostMessage(msgPack);

                        iTimeToDeliverOrder = rsp.tNotice.iEscapedSeconds;
                        iNoticeMasterCount = rsp.tNotice.iInvitedMasterCount;
                        bIsDeliveringOrder = true;

                        CmdJiaoYou.AccompanyOrderWindowCloseNotice closeMsg = new CmdJiaoYou.AccompanyOrderWindowCloseNotice();
                        CommImpl.Impl.PostMessage(closeMsg);
                    }
                    else
                    {
                        // With no running dispatch the counters are cleared, and then the new
                        // order is published.
                        iTimeToDeliverOrder = 0;
                        iNoticeMasterCount = 0;
                        bIsDeliveringOrder = false;
                        _sendOrder();
                    }
                }
                catch (Exception ex)
                {
                    CommImpl.Impl.PostMessage(new CmdLog.TafLog("Exception:AccompanyOrderVM:CheckAndSendOrder:" + ex.Message.ToString(), false));
                }
            });
        }

        private bool checkPriceValid(string s,out int v)
        {
            // Accepts only text that int.TryParse can read. "12" gives 12, while "12.5", "abc" or
            // a number beyond the int range fail.
            return int.TryParse(s, out v);
        }

        void _sendOrder()
        {
            try
            {
                int iMinPrice = 0, iMaxPrice = 0;
                // An empty or null field counts as valid and leaves its price at 0. Any other text
                // has to parse as an int.
                bool bValid = (MinValue == "" || MinValue == null || checkPriceValid(MinValue, out iMinPrice)) && (MaxValue == "" || MaxValue == null || checkPriceValid(MaxValue, out iMaxPrice));
                // Prices are sent scaled by 100, so "12" is sent as 1200.
                iMinPrice *= 100;
                iMaxPrice *= 100;
                // The order is rejected unless both fields parse and min does not exceed max, with
                // a max of 0 meaning no upper limit. For example, min "5" with max "" gives 500
                // and 0 and passes, while min "10" with max "5" gives 1000 and 500 and fails with
                // a message box.
                if (!(bValid && (iMinPrice <= iMaxPrice || iMaxPrice == 0)))
                {
                    var msgPack = new CmdWin.MessageBoxReq();
                    msgPack.MsgText = "请确认价格范围填写正确与否";
                    msgPack.CancelVisible = false;
                    msgPack.OkContent = "确定";
                    CommImpl.Impl.PostMessage(msgPack);
                    return;
                }

                // The delivering state starts before the request goes out, so the timer runs from
                // 0 while the reply is awaited. The callback resets it on failure.
                iTimeToDeliverOrder = 0;
                iNoticeMasterCount = 0;
                bIsDeliveringOrder = true;
                PublishOrderInvitationReq req = new PublishOrderInvitationReq();

                req.tId = CenterInfo.Instance().UserId(false);
                req.lPresenterUid = CenterInfo.Instance().lRoomPid;
                req.tRequirement = new ZENTERIX.AccompanyOrderRequirement();
                req.tRequirement.iMinPrice = iMinPrice;
                req.tRequirement.iMaxPrice = iMaxPrice;
                req.tRequirement.sRemark = Remark;
                // The selected level names, the gender and the current skill's id and name
                // complete the requirement.
                req.tRequirement.vSkillLevel = _selectedSkillLevels;
                req.tRequirement.iGender = CurrentGender;
                req.tRequirement.iSkillId = CurrentSkillInfo.iId;
                req.tRequirement.sSkillName = CurrentSkillInfo.sName;

                CmdNet.TafReq taf = new CmdNet.TafReq();
                taf.Pack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "publishOrderInvitation");
                taf.act3 = delegate (Wup.UniPacket obj, object objCallBack, int iRetCode)
                {
                    // On a failure code the state is reset, but parsing is still attempted.
                    if (iRetCode != (int)Wup.QmfClientNewCode.qmfClientSucc)
                    {
                        iTimeToDeliverOrder = 0;
                        iNoticeMasterCount = 0;
                        bIsDeliveringOrder = false;
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("派单失败：错误码 {0}", iRetCode), false));
                    }

                    PublishOrderInvitationRsp pack = null;
                    try
                    {
                        pack = Wup.WupHelper.PacketToResp<PublishOrderInvitationRsp>(obj);
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("派单失败：错误信息:{0}", pack.sMessage), false));
                        // A non-empty sMessage is treated as the server refusing the order: the
                        // state is reset and the text is shown in a box. An empty message means
                        // the order was published.
                        if (pack.sMessage != "")
                        {
                            iTimeToDeliverOrder = 0;
                            iNoticeMasterCount = 0;
                            bIsDeliveringOrder = false;
                            var msgPack = new CmdWin.MessageBoxReq();
                            msgPack.MsgText = pack.sMessage;
                            msgPack.CancelVisible = false;
                            msgPack.OkContent = "确定";
                            CommImpl.Impl.PostMessage(msgPack);
                        }
                        else
                        {
                            try
                            {
                                string EventInfo_temp = "";
                                // The event path records whether the sender is the presenter of a
                                // live room or another user.
                                if (CenterInfo.Instance().bRoomLiving && CenterInfo.Instance().lRoomPid == CenterInfo.Instance().UserId(false).lUid)
                                {
                                    EventInfo_temp = "PCproducer";
                                }
                                else
                                {
                                    EventInfo_temp = "PCcustomer";
                                }
                                List<InfoProp> propList = new List<InfoProp>();
                                propList.Add(new InfoProp { sKey = "Room_uid", sValue = CenterInfo.Instance().lRoomPid.ToString() });
                                propList.Add(new InfoProp { sKey = "Skill", sValue = CurrentSkillInfo?.sName });
                                // Levels are joined with '|', and the price is reported as the
                                // scaled min and max, for example "500-0".
                                propList.Add(new InfoProp { sKey = "SkillLevel", sValue = string.Join("|", _selectedSkillLevels?.ToArray()) });
                                propList.Add(new InfoProp { sKey = "Gender", sValue = CurrentGender.ToString() });
                                propList.Add(new InfoProp { sKey = "Price", sValue = iMinPrice.ToString() + "-" + iMaxPrice.ToString() });
                                propList.Add(new InfoProp { sKey = "Remark", sValue = Remark });
                                PostInfo("Event/" + EventInfo_temp + "/Peiwan/StartPushOrderForm", propList);
                            }
                            catch (Exception ex)
                            {
                                CommImpl.Impl.PostMessage(new CmdLog.TafLog("Exception:AccompanyOrderVM:_sendOrder4:postinfo:" + ex.Message.ToString(), false));
                            }

                            // A second state fetch supplies the version of the new dispatch. The
                            // order form is hidden, and when the dispatch is running the ordering
                            // window shows its invitation.
                            _pullOrder((AccompanyDispatchOrderStatRsp orderDispatchRsp) => {
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    try
                                    {
                                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("Info:AccompanyOrderVM:_sendOrder3:tNotice.iVersion={0}#_iVersion={1}", orderDispatchRsp.tNotice.iVersion.ToString(), iVersion.ToString()), false));
                                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("Info:AccompanyOrderVM:_sendOrder3:iStop={0}", orderDispatchRsp.tNotice.iStop.ToString()), false));

                                        AccompanyOrder.Instance().Hide();

                                        if (orderDispatchRsp.tNotice.iVersion > 0 && orderDispatchRsp.tNotice.iStop == 0)
                                        {
                                            // Adopting the new version here makes older room
                                            // notices be ignored from now on.
                                            iVersion = orderDispatchRsp.tNotice.iVersion;
                                            CommImpl.Impl.PostMessage(new CmdLog.TafLog($"AccompanyOrderVM:sendOrder:_iVersion变更: {iVersion}", false));
                                            ShowOrderingWindow(orderDispatchRsp.tNotice.tInvitation);
                                            return;
                                        }
                                        else
                                        {
                                            CommImpl.Impl.PostMessage(new CmdLog.TafLog("Info:AccompanyOrderVM:_sendOrder3:派单之后拉取订单状态返回已停止", false));
                                        }
                                        return;
                                    }
                                    catch (Exception ex)
                                    {
                                        CommImpl.Impl.PostMessage(new CmdLog.TafLog("Exception:AccompanyOrderVM:_sendOrder3:" + ex.Message.ToString(), false));
                                    }
                                });
                            });
                        }

                    }
                    catch (Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog("Exception:AccompanyOrderVM:_sendOrder2:" + ex.Message.ToString(), false));
                    }
                };

                NetImpl.Impl.NetRequest(taf);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog("Exception:AccompanyOrderVM:_sendOrder1:" + ex.Message.ToString(), false));
            }
        }

        /// <summary>
        /// Asks the server to stop the room's dispatch and shows the server's sMessage in a box.
        /// Local counters and the timer are not changed by this method.
        /// </summary>
        public void StopOrder()
        {
            try
            {
                ZENTERIX.StopOrderInvitationReq req = new ZENTERIX.StopOrderInvitationReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lPresenterUid = CenterInfo.Instance().lRoomPid;

                CmdNet.TafReq taf = new CmdNet.TafReq();
                taf.Pack = Wup.WupHelper.MakeupPacket(req, "accompanyui", "stopOrderInvitation");
                taf.act3 = delegate (Wup.UniPacket obj, object objCallBack, int iRetCode)
                {
                    if (iRetCode != (int)Wup.QmfClientNewCode.qmfClientSucc)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("停止派单失败：错误码 {0}", iRetCode), false));
                    }

                    ZENTERIX.StopOrderInvitationRsp pack = null;

                    try
                    {
                        pack = Wup.WupHelper.PacketToResp<ZENTERIX.StopOrderInvitationRsp>(obj);
                        if (obj != null)
                        {
                            var msgPack = new CmdWin.MessageBoxReq();
                            msgPack.MsgText = pack.sMessage;
                            msgPack.CancelVisible = false;
                            msgPack.OkContent = "确定";
                            CommImpl.Impl.PostMessage(msgPack);
                        }
                    }

                    catch (Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog("Exception:StopOrder2:" + ex.Message.ToString(), false));
                    }
                };

                NetImpl.Impl.NetRequest(taf);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog("Exception:StopOrder1:" + ex.Message.ToString(), false));
            }
        }

        public void ShowOrderingWindow(OrderInvitationInfo tInvitation)
        {
            // Passed to the UI thread because callers include network callbacks.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                OrderingWindow.Instance().ShowOrderingWindow(tInvitation);
            });
        }

        public void ShowAccompanyOrderWindow()
        {
            // Requests fresh skill options, then shows the form centred on screen with the main
            // window as its owner.
            UpdateAccompanySkillOption();
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                AccompanyOrder.Instance().WindowStartupLocation = WindowStartupLocation.CenterScreen;
                AccompanyOrder.Instance().Owner = Application.Current.MainWindow;
                AccompanyOrder.Instance().Show();
            });
        }

        /// <summary>
        /// Builds a report key in query style: the event path, then "&amp;uid=" with the user id,
        /// "&amp;time=" with the local time as yyyyMMddHHmmss, then each property. For example, the
        /// click event for uid 42 gives "Click/Menu/Peiwan/PushOrder&amp;uid=42&amp;time=" followed
        /// by 14 digits.
        /// </summary>
        public void PostInfo(string sEventInfo, List<InfoProp> props)
        {
            string log_temp = sEventInfo;
            long UiUid = CenterInfo.Instance().UserId(false).lUid;
            log_temp += "&uid=" + UiUid;
            string time_temp = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            log_temp += "&time=" + time_temp;
            if (props != null)
            {
                foreach (var prop in props)
                {
                    // Keys and values are URL-encoded, so an '&' or '=' inside a remark is encoded
                    // and does not create extra fields.
                    log_temp += "&" + HttpUtility.UrlEncode(prop.sKey) + "=" + HttpUtility.UrlEncode(prop.sValue);
                }
            }
            CommImpl.Impl.PostMessage(new CmdReport.ReportEvent { sEventKey = log_temp });
        }


        /// <summary>
        /// Looks up a user's profile, then posts a ChatToUser message with their nick and avatar to
        /// open a private chat with them.
        /// </summary>
        public void toMessageCenterToSomeone(long lUid)
        {
            try
            {
                GetUserProfileReq req = new GetUserProfileReq();
                req.tId = CenterInfo.Instance().UserId(false);
                req.lUid = lUid;

                CmdNet.TafReq taf = new CmdNet.TafReq();
                taf.Pack = Wup.WupHelper.MakeupPacket(req, "huyauserui", "getUserProfile");
                taf.act3 = delegate (Wup.UniPacket obj, object objCallBack, int iRetCode)
                {
                    if (iRetCode != (int)Wup.QmfClientNewCode.qmfClientSucc)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog(string.Format("获取用户信息错误：错误码 {0}", iRetCode), true));
                    }

                    ZENTERIX.GetUserProfileRsp pack = null;

                    try
                    {
                        pack = Wup.WupHelper.PacketToResp<ZENTERIX.GetUserProfileRsp>(obj);
                        if (obj != null)
                        {
                            // The chat message is posted only after the profile response has been
                            // parsed.
                            Zenterix.MessageBus.CmdIM.ChatToUser Msg = new Zenterix.MessageBus.CmdIM.ChatToUser();
                            Msg.lUid = lUid;
                            Msg.bSubscribe = false;
                            Msg.sNick = pack.tUserProfile.tUserBase.sNickName;
                            Msg.sAvatar = pack.tUserProfile.tUserBase.sAvatarUrl;
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(Msg);
                            Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog($"派单弹窗跳转到私信用户 lUid={lUid},sNick={Msg.sNick},sAvatar={Msg.sAvatar}", false));


                        }
                    }

                    catch (Exception ex)
                    {
                        CommImpl.Impl.PostMessage(new CmdLog.TafLog("Exception:StopOrder2:" + ex.Message.ToString(), false));
                    }
                };

                NetImpl.Impl.NetRequest(taf);
            }
            catch (Exception ex)
            {
                CommImpl.Impl.PostMessage(new CmdLog.TafLog("Exception:StopOrder1:" + ex.Message.ToString(), false));
            }
        }


        /// <summary>
        /// Created during type initialization, so the constructor's settings read and bus
        /// registrations run the first time the class is used.
        /// </summary>
        private static AccompanyOrderVM _instance = new AccompanyOrderVM();
    }
}
