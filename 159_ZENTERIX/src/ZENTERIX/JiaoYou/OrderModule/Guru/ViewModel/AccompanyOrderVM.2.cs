/*
 * Singleton view model behind the order dispatch feature: it feeds the order form (skill, levels,
 * gender, price range, remark), publishes and stops dispatches through network requests, and
 * tracks whether a dispatch is running, its elapsed seconds and its notified count. Server pushes
 * arrive through the two OnCall methods, which unpack bytes and hand the notice to a handler:
 * invitation notices show a bubble, and room dispatch notices update or clear the progress state.
 * Sending follows a fixed chain. CheckAndSendOrder queries the current dispatch state and calls
 * _sendOrder only when none is running. After a successful publish, _sendOrder queries again to
 * learn the version before showing OrderingWindow. iVersion is shared across these paths and
 * filters out room notices older than the last known dispatch, while setting bIsDeliveringOrder
 * starts or stops a one-second timer that advances the elapsed time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model.JiaoYou.PeiWan;
using BelvaTra;
using BelvaTra.Dispatcher;
using BelvaTra.Log;
using BelvaTra.MsgBox.Option;
using BelvaTra.Net;
using BelvaTra.UILibrary.Helper;
using Wup;
using System.Web;
using Zenterix.MsgBus.UPWork;
using Zenterix.JiaoYou.OrderModule.Guru.View;
using Zenterix.JiaoYou.IMOrderModule.ThCmd;

namespace Zenterix.JiaoYou.OrderModule.Guru.ViewModel
{
    using ChatToUser = Zenterix.MessageBus.CmdIM.ChatToUser;
    using AccompanyOrderStopNotice = Zenterix.MessageBus.CmdJiaoYou.AccompanyOrderStopNotice;
    using AccompanyOrderWindowCloseNotice = Zenterix.MessageBus.CmdJiaoYou.AccompanyOrderWindowCloseNotice;
    using MsgBox = BelvaTra.MsgBox;
    using NetImpl = BelvaTra.Net.NetImpl;
    using TafReq = BelvaTra.Net.TafReq;
    public class AccompanyOrderVM : ViewModelBase
    {
        /// <summary>
        /// Only one instance exists: the private constructor runs once, on first access to Instance
        /// through this Lazy field.
        /// </summary>
        private static readonly Lazy<AccompanyOrderVM> lazy = new Lazy<AccompanyOrderVM>(() => { return new AccompanyOrderVM(); });
        /// <summary>
        /// HandleAccompanyRoomDispatchOrderNotice ignores any notice whose version is lower than
        /// this value; toSendOrder, CheckAndSendOrder and _sendOrder overwrite it with the server's
        /// version, and _resetData sets it back to 0.
        /// </summary>
        private int _iVersion=0;//版本用于每次请求获取，大于0代表进行中
        /// <summary>
        /// Position in SkillInfos of the skill the user last picked, reused to preselect the same
        /// skill when getAccompanySkillOption reloads the list; an out-of-range value falls back to
        /// 0 there.
        /// </summary>
        private int _iLastSkillIndex = 0;
        /// <summary>
        /// Set by getRoomMgrPrivilege and read when a stop notice arrives, to decide whether the
        /// server's message is shown as a popup.
        /// </summary>
        private bool bHasMgrAction;

        public int iVersion
        {
            get
            {
                return _iVersion;
            }
            set { Set<int>("iVersion", ref _iVersion, value); }
        }

        private ObservableCollection<ZENTERIX.AccompanySkillProfile> _skillInfos;
        public ObservableCollection<ZENTERIX.AccompanySkillProfile> SkillInfos
        {
            get { return _skillInfos; }
            set { Set<ObservableCollection<ZENTERIX.AccompanySkillProfile>>("SkillInfos", ref _skillInfos, value); }
        }

        private ZENTERIX.AccompanySkillProfile _currentSkillInfo;
        public ZENTERIX.AccompanySkillProfile CurrentSkillInfo
        {
            get { return _currentSkillInfo; }
            set { Set<ZENTERIX.AccompanySkillProfile>("CurrentSkillInfo", ref _currentSkillInfo, value); }
        }


        /// <summary>
        /// Starts at 2, which is also the first entry of Genders and the value _resetData restores.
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

        private ObservableCollection<AccompanySkillLevel> _skillLevels = new ObservableCollection<AccompanySkillLevel>();
        public ObservableCollection<AccompanySkillLevel> SkillLevels
        {
            get { return _skillLevels; }
            set { Set<ObservableCollection<AccompanySkillLevel>>("SkillLevels", ref _skillLevels, value); }
        }

        private ObservableCollection<int> _genders = new ObservableCollection<int> { 2, 1, 0 };
        public ObservableCollection<int> Genders
        {
            get { return _genders; }
            set { Set<ObservableCollection<int>>("Genders", ref _genders, value); }
        }

        /// <summary>
        /// Level names sent as vSkillLevel when publishing; _selectSkill, _AllLevelOnClicked and
        /// LevelSelectedOnCommand keep it in step with the level checkboxes.
        /// </summary>
        private List<string> _selectedSkillLevels = new List<string>();
        /// <summary>
        /// Raw text of the price bounds as typed; _sendOrder parses them, treats null or empty as 0
        /// and multiplies by 100.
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
        /// Turned on when a skill is selected; the level handlers turn it off whenever no level
        /// name remains selected.
        /// </summary>
        private bool _bSendOrderBtnEnable;
        public bool bSendOrderBtnEnable
        {
            get { return _bSendOrderBtnEnable; }
            set { Set<bool>("bSendOrderBtnEnable", ref _bSendOrderBtnEnable, value); }
        }

        private string _sTimeToDeliverOrder = "";//派单时间：查询派单接口返回的服务器机器时间转换成 00:00:00的格式（时分秒）
        public string sTimeToDeliverOrder
        {
            get { return _sTimeToDeliverOrder; }
            set { Set<string>("sTimeToDeliverOrder", ref _sTimeToDeliverOrder, value); }
        }

        private bool _bIsDeliveringOrder = false;   //是否派单中：  true - 派单中   fasle - 非派单中
        public bool bIsDeliveringOrder
        {
            get { return _bIsDeliveringOrder; }
            // Besides notifying, the setter drives the elapsed-time timer: true starts it, false
            // stops it, so every place that marks a dispatch as running or stopped also starts or
            // freezes the displayed clock.
            set {
                Set<bool>("bIsDeliveringOrder", ref _bIsDeliveringOrder, value);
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
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread; the
        /// constructor gives it a 1000 ms interval.
        /// </summary>
        System.Timers.Timer tm = new System.Timers.Timer();
        private long _iTimeToDeliverOrder = 0;  //派单时间：查询派单接口返回的时间
        public long iTimeToDeliverOrder  //派单时间：查询派单接口返回的时间
        {
            get { return _iTimeToDeliverOrder; }
            // Each assignment, including the timer's increment, recomputes the display string.
            // Example: 3725 seconds gives 01:02:05. TimeSpan.Hours is the hour part within a day,
            // so 90000 seconds (one day and one hour) shows as 01:00:00.
            set {
                Set<long>("iTimeToDeliverOrder", ref _iTimeToDeliverOrder, value);                
                TimeSpan ts = TimeSpan.FromSeconds(iTimeToDeliverOrder);
                sTimeToDeliverOrder = string.Format("{0:D2}:{1:D2}:{2:D2}", ts.Hours, ts.Minutes, ts.Seconds);
            }
        }

        /// <summary>
        /// Filled from the server's iInvitedMasterCount by the room notice and state queries, and
        /// reset to 0 whenever a dispatch is not running.
        /// </summary>
        private long _iNoticeMasterCount = 0;//已通知大神数量：用于服务器下发
        public long iNoticeMasterCount
        {
            get { return _iNoticeMasterCount; }
            set { Set<long>("iNoticeMasterCount", ref _iNoticeMasterCount, value); }
        }

        /// <summary>
        /// When false, HandleAccompanyOrderInvitationNotice drops every invitation notice without
        /// showing a bubble.
        /// </summary>
        public bool bAcceptAccOrderWindow = true;



        /// <summary>
        /// Registers the CmdToSendOrder handler and wires the timer so that each tick adds one
        /// second to iTimeToDeliverOrder, which in turn refreshes sTimeToDeliverOrder.
        /// </summary>
        private AccompanyOrderVM()
        {
            LoadAppConfig();
            InitActions();

            tm.Interval = 1000;
            tm.Elapsed += (s, e) =>
            {
                iTimeToDeliverOrder += 1;
            };
        }

        /// <summary>
        /// 暂不用配置文件来配置陪玩界面展示
        /// </summary>
        private void LoadAppConfig()
        {
        }

        /// <summary>
        /// After this registration, posting CmdToSendOrder through ThDispatcher anywhere in the
        /// program runs toSendOrder, which opens either the form or the progress window.
        /// </summary>
        private void InitActions()
        {
            ThDispatcher.Current.Register(typeof(CmdToSendOrder).ToString(), e =>
            {
                toSendOrder();
            });


        }
        public static AccompanyOrderVM Instance { get { return lazy.Value; } }

        /// <summary>
        /// Sends the skill request; the result is applied later and asynchronously on the UI thread
        /// by getAccompanySkillOption.
        /// </summary>
        public void UpdateAccompanySkillOption()
        {
            getAccompanySkillOption();
        }

        public void init() { InitActions(); }


        
        /// <summary>
        /// 服务器通知 AccompanyOrderInvitation
        /// </summary>
        /// <param name="lUri"></param>
        /// <param name="vData"></param>
        internal void OnCallAccompanyOrderInvitationNotice(long lUri, List<byte> vData)
        {
            // Deserializes the raw bytes into an AccompanyOrderInvitationNotice and passes it to
            // the handler; failures in unpacking or in handling are logged and swallowed, so a bad
            // packet never reaches the caller.
            try
            {
                AccompanyOrderInvitationNotice tReq = WupHelper.ByteToResp<AccompanyOrderInvitationNotice>(vData.ToArray());  // 解包

                HandleAccompanyOrderInvitationNotice(tReq);  // 处理解包得到的数据
            }
            catch (Exception ee)
            {
                Logging.Impl.Exception($"异常:{ee.ToString()}");
            }
        }

        internal void OnCallAccompanyRoomDispatchOrderNotice(long lUri, List<byte> vData)
        {
            // Same unpack-then-handle pattern for room-wide dispatch state pushes, with any
            // exception logged.
            try
            {
                AccompanyRoomDispatchOrderNotice tReq = WupHelper.ByteToResp<AccompanyRoomDispatchOrderNotice>(vData.ToArray());  // 解包

                HandleAccompanyRoomDispatchOrderNotice(tReq);  // 处理解包得到的数据
            }
            catch (Exception ee)
            {
                Logging.Impl.Exception($"异常:{ee.ToString()}");
            }
        }

        /// <summary>
        /// Reports the menu click, then asks the server whether a dispatch is running in the
        /// current room. A positive version with iStop 0 marks the state as running and opens the
        /// progress window with the server's invitation details; anything else clears the counters
        /// and opens the order form. A nonzero return code is only logged, and parsing is still
        /// attempted.
        /// </summary>
        private void toSendOrder()
        {
            try
            {
                PostInfo("Click/Menu/Peiwan/PushOrder", null);
                AccompanyDispatchOrderStatReq tReq = new AccompanyDispatchOrderStatReq
                {
                    tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(),
                    lPresenterUid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid,
                };

                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket<AccompanyDispatchOrderStatReq>(tReq, "accompanyui", "getAccompanyDispatchOrderStat"),
                    ActOnCall = (obj, id, iRetCode, context) =>
                    {
                        if (iRetCode != 0)
                        {
                            Logging.Impl.Error($"拉取派单信息失败：错误码 {iRetCode}");
                        }

                        AccompanyDispatchOrderStatRsp rsp = null;

                        try
                        {
                            rsp = WupHelper.PacketToResp<AccompanyDispatchOrderStatRsp>(obj);
                            if (obj != null)
                            {
                                // The local version takes the server's value even when no dispatch
                                // is running, so later room notices are compared against it.
                                iVersion = rsp.tNotice.iVersion;

                                if (rsp.tNotice.iVersion > 0 && rsp.tNotice.iStop==0)   //正在派单中 iStop==1:派单已停止                               
                                {
                                    bIsDeliveringOrder = true;
                                    ShowOrderingWindow(rsp.tNotice.tInvitation);   //跳转进度条窗体,显示派单中的陪玩分类规则等
                                }
                                else   //非派单中
                                {                                    
                                    iTimeToDeliverOrder = 0;
                                    iNoticeMasterCount = 0;
                                    bIsDeliveringOrder = false;
                                    ShowAccompanyOrderWindow();                                     
                                }
                            }
                            else
                            {
                                Logging.Impl.Error("拉取派单信息失败,解析不了");
                            }
                        }
                        catch (Exception ee)
                        {
                            Logging.Impl.Exception($"异常:{ee.ToString()}");
                        }
                    }
                });
            }
            catch (Exception ee)
            {
                Logging.Impl.Exception($"异常:{ee.ToString()}");
            }
        }

        /// <summary>
        /// Decides whether the current user counts as a room manager. It starts from false and
        /// answers locally in this order: not logged in gives false, being the room presenter gives
        /// true, and no room (pid 0) gives false. Otherwise it asks the server for the user's role.
        /// The remote answer arrives later, so bHasMgrAction stays false until that callback sets
        /// it.
        /// </summary>
        public void getRoomMgrPrivilege()
        {
            bHasMgrAction = false;
            try
            {
                if (!CenterInfo.Instance.UserInfo.bLogined)
                {
                    bHasMgrAction = false;
                    return;
                }
                else if(CenterInfo.Instance.lRoomPid == CenterInfo.Instance.UserId(false).lUid)
                {
                    bHasMgrAction = true;
                    return;
                }
                else if(CenterInfo.Instance.lRoomPid == 0)
                {
                    bHasMgrAction = false;
                    return;
                }

                ZENTERIX.GetAuditorRoleReq req = new ZENTERIX.GetAuditorRoleReq
                {
                    tId = CenterInfo.Instance.UserId(false),
                    lPresenterUid = CenterInfo.Instance.lRoomPid,
                    lTid = CenterInfo.Instance.lRoomTid,
                    lSubcid = CenterInfo.Instance.lRoomSid
                };
                Logging.Impl.Info($"请求用户身份:lPresenterUid={CenterInfo.Instance.lRoomPid}，lTid={ CenterInfo.Instance.lRoomTid}," +
                    $"lSubcid={CenterInfo.Instance.lRoomSid},lUid={CenterInfo.Instance.UserId(false).lUid}");

                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.GetAuditorRoleReq>(req, "liveui", "getAuditorRole"),
                    ActOnCall = (obj, id, iRetCode, context) =>
                    {
                        try
                        {
                            ZENTERIX.AuditorEnterLiveNotice rsp = WupHelper.PacketToResp<ZENTERIX.AuditorEnterLiveNotice>(obj);
                            if (rsp == null)
                            {
                                Logging.Impl.Error($"获取房管派单权限失败:iCode={iRetCode}");
                                return;
                            }
                            ZENTERIX.EAuditorUserType er = (ZENTERIX.EAuditorUserType)rsp.iUserType;
                            // Only the HomeOwner, Producer and Auditor roles qualify; any other
                            // role value leaves the flag false.
                            bHasMgrAction = er == ZENTERIX.EAuditorUserType.HomeOwner || er == ZENTERIX.EAuditorUserType.Producer 
                                || er == ZENTERIX.EAuditorUserType.Auditor;
                            Logging.Impl.Info($"获取房管派单权限:UserRole={er},isMgr={bHasMgrAction}");
                        }
                        catch (Exception ee)
                        {
                            Logging.Impl.Exception($"异常:{ee.ToString()}");
                        }

                    }
                });
            }
            catch(Exception ee)
            {
                Logging.Impl.Exception($"异常:{ee.ToString()}");
            }
        }

        /// <summary>
        /// Notices with a lower version than iVersion are dropped, so pushes from an older dispatch
        /// cannot overwrite the state of a newer one; equal or higher versions pass. This method
        /// reads the version but never stores it.
        /// </summary>
        private void HandleAccompanyRoomDispatchOrderNotice(AccompanyRoomDispatchOrderNotice pack)
        {
            if (pack.iVersion< iVersion)
            {
                return;
            }
            else if (pack.iStop!=0)
            {
                //停派单
                bIsDeliveringOrder = false;
                iTimeToDeliverOrder = 0;
                iNoticeMasterCount = 0;

                // Posting the stop message and showing a popup involve windows, so they run on the
                // UI thread.
                DispatcherHelper.InvokeOnUIAsync(() =>
                {
                    try
                    {
                        // The popup appears only when the server sent text, the order form or the
                        // progress window is visible, and getRoomMgrPrivilege found the user to be
                        // a manager; the stop notice below is posted in every case.
                        bool bShowPop = pack.sMesasage != "" && (AccompanyOrder.Instance().IsVisible || OrderingWindow.Instance().IsVisible) && bHasMgrAction;

                        AccompanyOrderStopNotice notice = new AccompanyOrderStopNotice();
                        notice.sMessage = pack.sMesasage;
                        ThDispatcher.Current.PostMessage(notice);

                        Logging.Impl.Info($"Info:AccompanyOrderVM:HandleAccompanyRoomDispatchOrderNotice:服务器通知停止派单:{pack.sMesasage}");
                        if (bShowPop)
                        {
                            MessageBoxOption option = new MessageBoxOption { MsgText = pack.sMesasage, CancelVisible = false, OkContent = "确定" };
                            MsgBox.Impl.Show(option);
                        }
                    }
                    catch (Exception ee)
                    {
                        Logging.Impl.Exception($"异常:{ee.ToString()}");
                    }       
                });

            }
            else
            {
                // A running notice replaces the local elapsed seconds and count with the server's
                // values, and the timer keeps counting from there.
                bIsDeliveringOrder = true;
                iTimeToDeliverOrder = pack.iEscapedSeconds;
                iNoticeMasterCount = pack.iInvitedMasterCount;
            }
        }


        /// <summary>
        /// Returns the value of the first query parameter, but only when the string contains at
        /// least one '&amp;'. Example: "a?k=live&amp;b=1" splits on '&amp;' to "a?k=live", then on
        /// '?' to "k=live", then on '=' to "live". "a?k=live" has no '&amp;' and returns an empty
        /// string, as does any string whose first segment lacks '?' or '='.
        /// </summary>
        public string getUrlAction(string url)
        {
            string[] sList = url.Split('&');
            if (sList.Length < 2)
            {
                return "";
            }
            sList = sList[0].Split('?');
            if (sList.Length < 2)
            {
                return "";
            }
            sList = sList[1].Split('=');
            if (sList.Length < 2)
            {
                return "";
            }
            return sList[1];
        }

        /// <summary>
        /// Shows a bubble for a pushed invitation only for a logged-in user with
        /// bAcceptAccOrderWindow set, and only when the action value is "live" or "messagecenter";
        /// other values are logged and dropped.
        /// </summary>
        private void HandleAccompanyOrderInvitationNotice(AccompanyOrderInvitationNotice pack)
        {
            if (!Zenterix.MsgBus.CenterInfo.Instance.UserInfo.bLogined)
            {
                return;
            }

            if (!bAcceptAccOrderWindow)
            {
                return;
            }

            string sActionType = getUrlAction(pack.sAction);
            if (sActionType != "live" && sActionType != "messagecenter")
            {
                Logging.Impl.Error($"Action 错误：不是Live或是messagecenter类型 。{sActionType}");
                return;
            }

            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                var bubble = new View.OrderBubble(pack, sActionType);
                bubble.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
                // Places the bubble 10 pixels inside the bottom-right corner of the desktop work
                // area, which excludes the taskbar.
                bubble.Top = SystemParameters.WorkArea.Bottom - bubble.Height - 10;
                bubble.Left = SystemParameters.WorkArea.Right - bubble.Width - 10;
                bubble.ShowWnd();
            });
        }


        /// <summary>
        /// Restores the form to its starting state on the UI thread: default gender, empty prices,
        /// no skill, only the select-all level entry, version 0, no remark and a disabled send
        /// button.
        /// </summary>
        private void _resetData()
        {
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                CurrentGender = 2;
                _selectedSkillLevels?.Clear();
                MinValue = null;
                MaxValue = null;
                CurrentSkillInfo = null;
                SkillInfos?.Clear();
                SkillLevels?.Clear();
                SkillLevels?.Add(new AccompanySkillLevel("全选", true, true));

                iVersion = 0;   //需要重置版本号，否则第二次派单时，第一次发起派单的人的弹窗还是第一次派单的数据
                Logging.Impl.Info("AccompanyOrderVM重置版本号");
                _iLastSkillIndex = 0;
                Remark = null;
                bSendOrderBtnEnable = false;
            });

        }

        /// <summary>
        /// Fetches the skills available for dispatch. A failed or empty result leaves the current
        /// lists untouched. On success, the UI-thread block rebuilds SkillInfos and preselects the
        /// skill at _iLastSkillIndex. Example: with the index at 3 and only two skills returned, it
        /// falls back to 0 and selects the first skill.
        /// </summary>
        private void getAccompanySkillOption()
        {
            AccompanyOrderOptionReq req = new AccompanyOrderOptionReq
            {
                tId = CenterInfo.Instance.UserId(),
            };

            NetImpl.Req(new TafReq()
            {
                Pack = WupHelper.MakeupPacket<AccompanyOrderOptionReq>(req, "accompanyui", "getAccompanyOrderOption"),
                ActOnCall = (obj, id, iRetCode, context) =>
                {
                    if (iRetCode != 0)
                    {
                        Logging.Impl.Error(string.Format("拉取派单面板技能失败：错误码 {0}", iRetCode));
                    }

                    AccompanyOrderOptionRsp rsp = null;
                    try
                    {
                        rsp = WupHelper.PacketToResp<AccompanyOrderOptionRsp>(obj);
                        if (obj != null && rsp.vSkill.Count > 0)
                        {
                            DispatcherHelper.InvokeOnUIAsync(() =>
                            {
                                SkillLevels.Clear();
                                SkillLevels.Add(new AccompanySkillLevel("全选", true, true));
                                _selectedSkillLevels.Clear();
                                // Each item is converted into ZENTERIX.AccompanySkillProfile
                                // through JceToResp before it goes into the bound collection,
                                // which is replaced rather than edited.
                                SkillInfos = new ObservableCollection<ZENTERIX.AccompanySkillProfile>(rsp.vSkill.Select(s => s.JceToResp<ZENTERIX.AccompanySkillProfile>()));
                                if (SkillInfos.Count > 0)
                                {
                                    if (_iLastSkillIndex < 0 || _iLastSkillIndex >= SkillInfos.Count)
                                    {
                                        _iLastSkillIndex = 0;
                                    }
                                    _selectSkill(SkillInfos[_iLastSkillIndex]);
                                }

                            });
                        }
                    }
                    catch (Exception ee)
                    {
                        Logging.Impl.Exception($"异常:{ee.ToString()}");
                    }
                }
            });
        }

        /// <summary>
        /// Makes item the current skill and rebuilds the level list from its comma-separated
        /// sLevel, dropping empty pieces; example: "a,,b" yields the select-all entry, a and b.
        /// Every level starts in _selectedSkillLevels, and the send button is enabled even when
        /// sLevel is empty.
        /// </summary>
        private void _selectSkill(ZENTERIX.AccompanySkillProfile item)
        {
            CurrentSkillInfo = item;
            string[] sSkillMinValue = item.sLevel.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            SkillLevels.Clear();
            SkillLevels.Add(new AccompanySkillLevel("全选", true, true));
            _selectedSkillLevels.Clear();
            foreach (var s in sSkillMinValue)
            {
                SkillLevels.Add(new AccompanySkillLevel(s));
                _selectedSkillLevels.Add(s);
            }
            bSendOrderBtnEnable = true;
        }

        /// <summary>
        /// Each read of the property returns a new command. The command remembers the picked
        /// skill's position so a later reload can reselect it. Null or non-skill parameters are
        /// ignored, and exceptions are discarded without logging.
        /// </summary>
        public DelegateCommand SkillSelectedCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        ZENTERIX.AccompanySkillProfile item = obj as ZENTERIX.AccompanySkillProfile;
                        if (null == item)
                        {
                            return;
                        }

                        _iLastSkillIndex = SkillInfos.IndexOf(item);
                        _selectSkill(item);
                    }
                    catch (Exception ee)
                    {
                    }
                });
            }
        }

        public DelegateCommand GenderSelectedOnCommand
        {
            get
            {
                // Stores the gender value passed from the view; the parameter must be a boxed int,
                // and anything else throws and is logged.
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        this.CurrentGender = (int)obj;
                    }
                    catch (Exception ee)
                    {
                        Logging.Impl.Exception($"异常:{ee.ToString()}");
                    }
                });
            }
        }


        /// <summary>
        /// Handles the select-all entry. Checking it puts every level name into
        /// _selectedSkillLevels while clearing each individual checkbox, so the select-all entry
        /// alone shows the selection. Unchecking leaves the list empty and disables sending.
        /// RaisePropertyChanged then refreshes the bindings of the collection.
        /// </summary>
        private void _AllLevelOnClicked(bool bChecked)
        {
            try
            {
                _selectedSkillLevels.Clear();
                bSendOrderBtnEnable = bChecked;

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
                RaisePropertyChanged("SkillLevels");
            }
            catch (Exception ee)
            {
                Logging.Impl.Exception($"异常:{ee.ToString()}");
            }
        }

        /// <summary>
        /// Handles a click on any level entry and reads its LevelCheck to decide whether to add or
        /// remove its name. If select-all was checked, the list is emptied first so the click
        /// starts a hand-picked selection. Example: levels a, b and c under select-all give [a, b,
        /// c]; checking b clears the list, leaves [b] and unchecks select-all. Sending stays
        /// enabled only while at least one name remains.
        /// </summary>
        public DelegateCommand LevelSelectedOnCommand
        {
            get
            {
                return new DelegateCommand(obj =>
                {
                    try
                    {
                        if (obj == null)
                        {
                            return;
                        }

                        AccompanySkillLevel item = obj as AccompanySkillLevel;

                        // A click on the select-all entry is handled entirely by
                        // _AllLevelOnClicked, using its new checked state.
                        if (item.AllCheck)
                        {
                            _AllLevelOnClicked(item.LevelCheck);
                            return;
                        }
                        else
                        {
                            if (SkillLevels[0].LevelCheck)
                            {
                                _selectedSkillLevels.Clear();
                            }

                            if (item.LevelCheck)
                            {
                                _selectedSkillLevels.Add(item.LevelName);
                            }
                            else
                            {
                                _selectedSkillLevels.Remove(item.LevelName);
                            }

                            SkillLevels[0].LevelCheck = false;
                            bSendOrderBtnEnable = _selectedSkillLevels.Count > 0;
                        }
                    }
                    catch (Exception ee)
                    {
                        Logging.Impl.Exception($"异常:{ee.ToString()}");
                    }
                });
            }
        }

        /// <summary>
        /// Queries the room's current dispatch state and updates the elapsed seconds, notified
        /// count and running flag from it, then hands the response to action. Unlike toSendOrder,
        /// it decides "running" from iStop alone, not the version. When obj is null, action is not
        /// called, and a nonzero return code is only logged.
        /// </summary>
        private void _pullOrder(Action<AccompanyDispatchOrderStatRsp> action)
        {
            try
            {
                AccompanyDispatchOrderStatReq tReq = new AccompanyDispatchOrderStatReq
                {
                    tId = new ZENTERIX.UserId(),
                    lPresenterUid = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid,
                };

                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket<AccompanyDispatchOrderStatReq>(tReq, "accompanyui", "getAccompanyDispatchOrderStat"),
                    ActOnCall = (obj, id, iRetCode, context) =>
                    {
                        if (iRetCode != 0)
                        {
                            Logging.Impl.Error($"拉取派单信息失败：错误码 {iRetCode}");
                        }

                        AccompanyDispatchOrderStatRsp rsp = null;

                        try
                        {
                            rsp = WupHelper.PacketToResp<AccompanyDispatchOrderStatRsp>(obj);
                            if (obj != null)
                            {
                                if (rsp.tNotice.iStop != 0)  //非派单中
                                {
                                    iTimeToDeliverOrder = 0;
                                    iNoticeMasterCount = 0;
                                    bIsDeliveringOrder = false;
                                }
                                else
                                {
                                    iTimeToDeliverOrder = rsp.tNotice.iEscapedSeconds;
                                    iNoticeMasterCount = rsp.tNotice.iInvitedMasterCount;
                                    bIsDeliveringOrder = true;
                                }

                                // action runs for both running and stopped states; each caller
                                // decides what to do with the response.
                                action(rsp);   //只做开始发送派单的事情

                            }
                        }
                        catch (Exception ee)
                        {
                            Logging.Impl.Exception($"异常:{ee.ToString()}");
                        }
                    }
                });
            }
            catch (Exception ee)
            {
                Logging.Impl.Exception($"异常:{ee.ToString()}");
            }
        }



        /// <summary>
        /// 当点击发送时要做的拉取派单状态，查看当前派单状态
        /// </summary>
        public void CheckAndSendOrder()
        {
            // If another dispatch is already running, the local version and progress are synced to
            // it, a notice tells the user, and a close message is posted instead of publishing.
            // Only when nothing is running does _sendOrder publish a new dispatch.
            _pullOrder((rsp) =>
            {
                try
                {
                    Logging.Impl.Info("Info:AccompanyOrderVM:CheckAndSendOrder:tNotice.iVersion=" + rsp.tNotice.iVersion + "#_iVersion=" + iVersion);
                    if (rsp.tNotice.iVersion > 0 && rsp.tNotice.iStop == 0)
                    {
                        iVersion = rsp.tNotice.iVersion;  //同步版本
                        Logging.Impl.Info($"AccompanyOrderVM:CheckAndSendOrder:_iVersion变更: {iVersion}");
                        MessageBoxOption option = new MessageBoxOption { MsgText = "其他管理员已发起派单", CancelVisible = false, OkContent = "确定" };
                        MsgBox.Impl.Show(option);

                        iTimeToDeliverOrder = rsp.tNotice.iEscapedSeconds;
                        iNoticeMasterCount = rsp.tNotice.iInvitedMasterCount;
                        bIsDeliveringOrder = true;

                        AccompanyOrderWindowCloseNotice close = new AccompanyOrderWindowCloseNotice();
                        ThDispatcher.Current.PostMessage(close);
                    }
                    else //不是派单中
                    {
                        iTimeToDeliverOrder = 0;
                        iNoticeMasterCount = 0;
                        bIsDeliveringOrder = false;
                        _sendOrder();
                    }
                }
                catch (Exception ee)
                {
                    Logging.Impl.Exception($"异常:{ee.ToString()}");
                }
            });
        }

        /// <summary>
        /// Any text that int.TryParse rejects, such as decimals or out-of-range numbers, makes the
        /// price range invalid.
        /// </summary>
        private bool checkPriceValid(string s, out int v)
        {
            return int.TryParse(s, out v);
        }

        /// <summary>
        /// Validates the price range, marks the dispatch as running and publishes the form's
        /// choices. The running state is rolled back if the server returns a nonzero code or a
        /// non-empty sMessage. On success it reports the event and queries the state again, because
        /// the new dispatch's version is only learned from that query; then it hides the form and
        /// opens the progress window.
        /// </summary>
        private void _sendOrder()
        {
            try
            {
                int iMinPrice = 0;
                int iMaxPrice = 0;
                // Null or empty bounds count as valid and stay 0, because the || short-circuits
                // before any parsing.
                bool bPriceValid = (MinValue == "" || MinValue == null || checkPriceValid(MinValue, out iMinPrice)) &&
                    (MaxValue == "" || MaxValue == null || checkPriceValid(MaxValue, out iMaxPrice));

                // Prices are sent at 100 times the typed whole number. Example: min "5" and max
                // "20" become 500 and 2000 and pass. Min "30" with an empty max gives 3000 and 0
                // and passes, since a max of 0 sets no upper bound. Min "30" with max "20" is
                // rejected, as is any text that cannot be parsed.
                iMinPrice *= 100;
                iMaxPrice *= 100;
                if (!bPriceValid || ((iMinPrice > iMaxPrice) && iMaxPrice != 0))  //最低价不能大于最高价
                {
                    MessageBoxOption option = new MessageBoxOption { MsgText = "请确认价格范围填写正确与否", CancelVisible = false, OkContent = "确定" };
                    MsgBox.Impl.Show(option);
                    return;
                }

                // The state is marked as running before the request is sent, which also starts the
                // timer.
                iTimeToDeliverOrder = 0;
                iNoticeMasterCount = 0;
                bIsDeliveringOrder = true;

                ZENTERIX.PublishOrderInvitationReq tReq = new ZENTERIX.PublishOrderInvitationReq
                {
                    tId = CenterInfo.Instance.UserId(),
                    lPresenterUid = CenterInfo.Instance.lRoomPid,
                    tRequirement = new ZENTERIX.AccompanyOrderRequirement()
                };

                tReq.tRequirement.iMinPrice = iMinPrice;
                tReq.tRequirement.iMaxPrice = iMaxPrice;
                tReq.tRequirement.sRemark = Remark;
                // The request holds the same list instance that the level commands keep editing.
                tReq.tRequirement.vSkillLevel = _selectedSkillLevels;
                tReq.tRequirement.iGender = CurrentGender;
                tReq.tRequirement.iSkillId = CurrentSkillInfo.iId;
                tReq.tRequirement.sSkillName = CurrentSkillInfo.sName;


                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.PublishOrderInvitationReq>(tReq, "accompanyui", "publishOrderInvitation"),
                    ActOnCall = (obj, id, iRetCode, context) =>
                    {
                        if (iRetCode != 0)
                        {
                            iTimeToDeliverOrder = 0;
                            iNoticeMasterCount = 0;
                            bIsDeliveringOrder = false;

                            Logging.Impl.Info(string.Format("派单失败：错误码 {0}", iRetCode));
                        }

                        ZENTERIX.PublishOrderInvitationRsp rsp = null;

                        try
                        {
                            rsp = WupHelper.PacketToResp<ZENTERIX.PublishOrderInvitationRsp>(obj);
                            Logging.Impl.Info(string.Format("派单失败：错误信息:{0}", rsp.sMessage));
                            if (rsp.sMessage != "")
                            {
                                iTimeToDeliverOrder = 0;
                                iNoticeMasterCount = 0;
                                bIsDeliveringOrder = false;
                                //已派单 || 非房间类型
                                MessageBoxOption option = new MessageBoxOption { MsgText = rsp.sMessage, CancelVisible = false, OkContent = "确定" };
                                MsgBox.Impl.ShowAsync(option);
                            }
                            else
                            {
                                //非已派单 + 房间类型
                                try
                                {
                                    // 上报派单成功
                                    var eventType = Zenterix.MsgBus.CenterInfo.Instance.iLiving == 1 && (Zenterix.MsgBus.CenterInfo.Instance.lRoomPid == Zenterix.MsgBus.CenterInfo.Instance.UserId().lUid) ? ("PCproducer") : "PCcustomer";
                                    // The event path uses PCproducer when the user is live in
                                    // their own room (iLiving is 1 and the room presenter is the
                                    // user) and PCcustomer otherwise; the Price entry carries the
                                    // scaled values, for example 500-2000.
                                    List<InfoProp> props = new List<InfoProp>();
                                    props.Add(new InfoProp { sKey = "Room_uid", sValue = Zenterix.MsgBus.CenterInfo.Instance.lRoomPid.ToString() });//说明是在房间主播，不是再公会
                                    props.Add(new InfoProp { sKey = "Skill", sValue = CurrentSkillInfo?.sName });
                                    props.Add(new InfoProp { sKey = "SkillLevel", sValue = string.Join("|", _selectedSkillLevels?.ToArray()) });
                                    props.Add(new InfoProp { sKey = "Gender", sValue = CurrentGender.ToString() });
                                    props.Add(new InfoProp { sKey = "Price", sValue = iMinPrice.ToString() + "-" + iMaxPrice.ToString() });
                                    props.Add(new InfoProp { sKey = "Remark", sValue = Remark });
                                    PostInfo("Event/" + eventType + "/Peiwan/StartPushOrderForm", props);
                                }
                                catch (Exception ee)
                                {
                                    Logging.Impl.Exception($"异常:{ee.ToString()}");
                                }

                                //派单后再掉一遍接口 -主要是获取版本号 -这个时间会较长
                                _pullOrder((orderDispatchRsp) =>
                                {
                                    // Hiding the form and opening the progress window run on the
                                    // UI thread. The progress window opens only if the follow-up
                                    // query reports a positive version that is not stopped;
                                    // otherwise the form is still hidden and only a log line
                                    // remains.
                                    DispatcherHelper.InvokeOnUIAsync(() =>
                                    {
                                        try
                                        {
                                            Logging.Impl.Info($"Info:AccompanyOrderVM:_sendOrder3:tNotice.iVersion={orderDispatchRsp.tNotice.iVersion}#_iVersion={iVersion}");
                                            Logging.Impl.Info($"Info:AccompanyOrderVM:_sendOrder3:iStop={orderDispatchRsp.tNotice.iStop}");

                                            AccompanyOrder.Instance().Hide();

                                            if (orderDispatchRsp.tNotice.iVersion > 0 && orderDispatchRsp.tNotice.iStop == 0)
                                            {
                                                iVersion = orderDispatchRsp.tNotice.iVersion;  //同步版本
                                                Logging.Impl.Info($"AccompanyOrderVM:sendOrder:_iVersion变更: {iVersion}");

                                                ShowOrderingWindow(orderDispatchRsp.tNotice.tInvitation); //跳转进度条窗体,显示派单中的陪玩分类规则等
                                            }
                                            else
                                            {
                                                Logging.Impl.Info("Info:AccompanyOrderVM:_sendOrder3:派单之后拉取订单状态返回已停止");
                                            }
                                        }
                                        catch (Exception ee)
                                        {
                                            Logging.Impl.Exception($"异常:{ee.ToString()}");
                                        }
                                    });
                                });
                            }
                        }
                        catch (Exception ee)
                        {
                            Logging.Impl.Exception($"异常:{ee.ToString()}");
                        }
                    }
                });
            }
            catch (Exception ee)
            {
                Logging.Impl.Exception($"异常:{ee.ToString()}");
            }
        }

        /// <summary>
        /// Asks the server to stop the room's dispatch and shows whatever sMessage comes back. It
        /// leaves the local running flag and counters as they are. In this code they are cleared
        /// when a room notice with a nonzero iStop arrives or when a later state query finds no
        /// dispatch.
        /// </summary>
        public void StopOrder()
        {
            try
            {
                ZENTERIX.StopOrderInvitationReq tReq = new ZENTERIX.StopOrderInvitationReq
                {
                    tId = CenterInfo.Instance.UserId(),
                    lPresenterUid = CenterInfo.Instance.lRoomPid
                };

                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.StopOrderInvitationReq>(tReq, "accompanyui", "stopOrderInvitation"),
                    ActOnCall = (obj, id, iRetCode, context) =>
                    {
                        if (iRetCode != 0)
                        {
                            Logging.Impl.Error(string.Format("停止派单失败：错误码 {0}", iRetCode));
                        }

                        ZENTERIX.StopOrderInvitationRsp rsp = null;

                        try
                        {
                            rsp = WupHelper.PacketToResp<ZENTERIX.StopOrderInvitationRsp>(obj);
                            if (obj != null)
                            {
                                MessageBoxOption option = new MessageBoxOption { MsgText = rsp.sMessage, CancelVisible = false, OkContent = "确定" };
                                MsgBox.Impl.Show(option);
                            }
                        }
                        catch (Exception ee)
                        {
                            Logging.Impl.Exception($"异常:{ee.ToString()}");
                        }
                    }
                });
            }
            catch (Exception ee)
            {
                Logging.Impl.Exception($"异常:{ee.ToString()}");
            }

        }

        /// <summary>
        /// 显示派单中窗口
        /// </summary>
        /// <param name="tInvitation">派单请求参数</param>
        public void ShowOrderingWindow(ZENTERIX.OrderInvitationInfo tInvitation)
        {
            // Callers include network callbacks, so the window call is marshalled to the UI
            // thread.
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                OrderingWindow.Instance().ShowOrderingWindow(tInvitation);
            });
        }

        /// <summary>
        /// 显示派单窗口
        /// </summary>
        public void ShowAccompanyOrderWindow()
        {
            // The skill request goes out before the window is shown, and its lists fill in later
            // when the reply is applied on the UI thread.
            UpdateAccompanySkillOption();   //陪玩技能的派单列表数据由服务器下发进行更新
            DispatcherHelper.InvokeOnUIAsync(() =>
            {
                // The form is centred over the application's main window, which becomes its owner.
                AccompanyOrder.Instance().WindowStartupLocation = WindowStartupLocation.CenterOwner;
                AccompanyOrder.Instance().Owner = Application.Current.MainWindow;
                AccompanyOrder.Instance().Show();
            });

        }

        /// <summary>
        /// Builds the report string from the event path, then appends &amp;uid= with the current
        /// user id, &amp;time= with the local time as yyyyMMddHHmmss, and each property as a
        /// URL-encoded key=value pair in list order. Example: event "Click/X", uid 42 and no
        /// properties give "Click/X&amp;uid=42&amp;time=" followed by 14 digits. The string is
        /// passed to ReportProxy.WelritoEvent.
        /// </summary>
        public void PostInfo(string sEventInfo, List<InfoProp> props)
        {
            string sUrl = sEventInfo;
            long uid = CenterInfo.Instance.UserId().lUid;
            sUrl += "&uid=" + uid.ToString();
            sUrl += "&time=" + DateTime.Now.ToString("yyyyMMddHHmmss");
            if (props != null)
            {
                foreach (var i in props)
                {
                    sUrl += "&" + HttpUtility.UrlEncode(i.sKey) + "=" + HttpUtility.UrlEncode(i.sValue);
                }
            }
            BelvaTra.Report.ReportProxy.WelritoEvent(sUrl, "陪玩上报");
        }

        /// <summary>
        /// 跳转到陪玩的聊天IM
        /// </summary>
        public void toMessageCenterToSomeone(long lUid)
        {
            // Looks up lUid's profile, then posts a ChatToUser message carrying the nickname and
            // avatar from the reply so the chat opens with that user; when the reply cannot be
            // parsed, nothing is posted and the exception is logged.
            try
            {
                ZENTERIX.GetUserProfileReq tReq = new ZENTERIX.GetUserProfileReq
                {
                    tId = Zenterix.MsgBus.CenterInfo.Instance.UserId(),
                    lUid = lUid        //需要查询的UID
                };

                NetImpl.Req(new TafReq()
                {
                    Pack = WupHelper.MakeupPacket<ZENTERIX.GetUserProfileReq>(tReq, "huyauserui", "getUserProfile"),
                    ActOnCall = (obj, id, iRetCode, context) =>
                    {
                        if (iRetCode != 0)
                        {
                            Logging.Impl.Info(string.Format("获取用户信息错误：错误码 {0}", iRetCode));
                        }

                        ZENTERIX.GetUserProfileRsp rsp = null;

                        try
                        {
                            rsp = WupHelper.PacketToResp<ZENTERIX.GetUserProfileRsp>(obj);
                            if (obj != null)
                            {
                                ChatToUser csd = new ChatToUser();
                                csd.lUid = lUid;  //Uid为long类型，赋值为长整型
                                csd.bSubscribe = false;
                                csd.sNick = rsp.tUserProfile.tUserBase.sNickName;
                                csd.sAvatar = rsp.tUserProfile.tUserBase.sAvatarUrl;

                                UIDispatcher.Instance.PostMessage(csd);
                                Logging.Impl.Info(string.Format("派单弹窗跳转到私信用户 lUid={0},sNick={1},sAvatar={2}", lUid, csd.sNick, csd.sAvatar));
                            }
                        }
                        catch (Exception ee)
                        {
                            Logging.Impl.Exception($"异常:{ee.ToString()}");
                        }

                    }
                });

            }
            catch (Exception ee)
            {
                Logging.Impl.Exception($"异常:{ee.ToString()}");
            }
        }
    }
}
