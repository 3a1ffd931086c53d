/*
 * Holds the audience chat-input state as one lazily created shared instance. It sends a message
 * with a liveui sendMessage request and reacts to the reply with a bind-mobile callback or a
 * toast. It loads two mobileui getDynamicConfig settings: the bind-mobile tip text and the
 * speak-rate limits. Before each send, CheckIsCanSpeak applies the room-role check and then a rate
 * limit kept in counters and two 100 ms timers. The limits are chosen lazily from login state and
 * role, and they are chosen again after a login change or a toolbar enter event clears
 * bHasUpdateTimeLimit.
 */
using Zenterix.MsgBus;
using Zenterix.MsgBus.Model.WatchRoom;
using BelvaTra.MsgBox;
using BelvaTra.MsgBox.Option;
using BelvaTra.Login;
using BelvaTra.UILibrary.Helper;
using System;
using System.Timers;
using Zenterix.RoomInteractive.UPInter;
using System.Collections.Generic;
using Zenterix.RoomInteractive.Module.ToolBar;
using System.Threading;
using BelvaTra.Dispatcher;
using System.Threading.Tasks;
using BelvaTra.Net;
using System.Windows;
using Wup;
using BelvaTra.Log;

using DSendMessageReq = ZENTERIX.SendMessageReq;
using DSendMessageRsp = ZENTERIX.SendMessageRsp;
using DGetDynamicConfigReq = ZENTERIX.GetDynamicConfigReq;
using DGetDynamicConfigRsp = ZENTERIX.GetDynamicConfigRsp;
using BelvaTra.Report;

namespace Zenterix.RoomInteractive.Speak
{
    public class SpeakViewModel : ViewModelBase
    {
        private bool _bLogin = false;
        public string sSpeakContent { get => _sSpeakContent; set { _sSpeakContent = value; RaisePropertyChanged("sSpeakContent"); } }
        private string _sSpeakContent = "";
        public Action<string> ActInsertNormalEmoji { get; set; }

        #region 发言频率限制
        /// <summary>
        /// Invoked when a send reply carries iStatus 905.
        /// </summary>
        public Action ActShowBindMobileTips { get; set; }
        /// <summary>
        /// Starts with the built-in text; OnGetDynamicConfigMobileBindText replaces it when the
        /// config holds a value.
        /// </summary>
        public string MobileBindText { get => _mobileBindText; set => Set(nameof(MobileBindText), ref _mobileBindText, value); }
        private string _mobileBindText = "发言将需要绑定手机哦~";
        /// <summary>
        /// Normal-user limits: seconds that count as a burst gap, ban seconds, and burst size.
        /// ReadDynamicConfigAction may overwrite them.
        /// </summary>
        private float TWO_TIMES_SPEAK_NORMAL = 6;
        private float BAN_SPEAK_TIME_NORMAL = 20;
        private int MAX_SPEAK_TIMES_NORMAL = 6;

        /// <summary>
        /// Special-user limits, used for the room owner and privileged roles as chosen in
        /// CheckUpdateTimeLimitSetting.
        /// </summary>
        private float TWO_TIMES_SPEAK_SPECIAL = 6;
        private float BAN_SPEAK_TIME_SPECIAL = 20;
        private int MAX_SPEAK_TIMES_SPECIAL = 11;

        /// <summary>
        /// Active limits read by the rate checks. SetNormal or SetSpecial copy them from one of the
        /// sets above, so changing a set has no effect until the next copy.
        /// </summary>
        private float TWO_TIMES_SPEAK = 6;
        private float BAN_SPEAK_TIME = 20;
        private int MAX_SPEAK_TIMES = 6;

        /// <summary>
        /// Burst counter, seconds banned so far, and seconds since the last send. The two float
        /// values are advanced by the timers in 0.1 steps.
        /// </summary>
        private int CurSpeakTimes;
        private float CurBanTime;
        private float CurTimeAfterLastSpeak;

        private System.Timers.Timer AfterLastSpeakTimer;
        private System.Timers.Timer BanTimeTimer;

        /// <summary>
        /// Lets a too-fast report fire once per blocked streak. It is cleared on the first block
        /// and set again on the next allowed send.
        /// </summary>
        private Boolean bCanReport = true;
        /// <summary>
        /// 1 when the special limits are active, 0 otherwise; it picks the label of the too-fast
        /// report.
        /// </summary>
        private int iUserRoleToReport = 0;
        private bool bHasUpdateTimeLimit = false;          // 限制是否已经更新，普通用户和特殊人员
        private bool bCanSpeak = true;                      // 是否可以发言
        #endregion


        #region Singleton
        /// <summary>
        /// Lazy builds the instance on first access to Instance; every user of Instance then shares
        /// its counters and limits.
        /// </summary>
        private static readonly Lazy<SpeakViewModel> lazy = new Lazy<SpeakViewModel>(() => { return new SpeakViewModel(); });
        public static SpeakViewModel Instance
        {
            get
            {
                return lazy.Value;
            }
        }
        #endregion

        public bool bLogin
        {
            get { return _bLogin; }
            set
            {
                _bLogin = value;
                RaisePropertyChanged("bLogin");
            }
        }

        public SpeakViewModel()
        {
            try
            {
                // Seeds the login flag from CenterInfo; later changes arrive through
                // OnLoginStateChange.
                bLogin = CenterInfo.Instance.UserInfo.bLogined;

                AfterLastSpeakTimer = new System.Timers.Timer();
                // Each tick adds 0.1 to a seconds counter, so the counters track seconds at 100 ms
                // steps. Neither timer runs until the first send or ban starts it.
                AfterLastSpeakTimer.Interval = 100;
                AfterLastSpeakTimer.Elapsed += new ElapsedEventHandler(AfterLastSpeakTimer_Tick);

                BanTimeTimer = new System.Timers.Timer();
                BanTimeTimer.Interval = 100;
                BanTimeTimer.Elapsed += new ElapsedEventHandler(BanTimeTimer_Tick);
                InitAction();
            }
            catch
            {
            }
        }
        private void InitAction()
        {
            LoginService.Instance.LoginStateChanged += OnLoginStateChange;
            // 2021-11-25 在进房状态中切换账户，通知发言框重新读取一次配置
            Task.Factory.StartNew(() =>
            {
                // Registers for toolbar enter messages by type name. Entering clears the chosen
                // limits and the counters so the next send chooses them again, for example after
                // an account switch inside the room.
                UIDispatcher.Instance.RegisterAsync(typeof(InvokeToolBar).ToString(), (obj) =>
                {
                    try
                    {
                        InvokeToolBar tbarParam = obj as InvokeToolBar;
                        if (tbarParam != null && tbarParam.bEnter)
                        {
                            bHasUpdateTimeLimit = false;
                            ResetSpeakInfo();
                        }

                    }
                    catch
                    {
                    }
                });
                // The two config requests are sent here once, and their replies arrive later
                // through their callbacks.
                ReadDynamicConfigLimitDate();
                ReadDynamicConfigMobileBindText();
            }, CancellationToken.None, TaskCreationOptions.None, SchedulerHelper.Current);
        }
        private void OnLoginStateChange(LoginContext param)
        {
            try
            {
                if (param == null)
                    return;
                // A null context is ignored. Otherwise any login change forces the limits to be
                // chosen again and resets the burst and ban counters.
                bLogin = param.bLogined;

                // 登陆发生变化，更新发言限制及设置
                bHasUpdateTimeLimit = false;
                ResetSpeakInfo();
            }
            catch
            {
            }
        }


        public DelegateCommand SpeakCmd
        {
            get
            {
                // Each read of SpeakCmd builds a new command. A logged-out user gets the login
                // prompt instead of a send.
                return new DelegateCommand((p) =>
                {
                    try
                    {
                        if (!bLogin) // 如果没有登录则弹出登录界面                        
                        {
                            LoginService.Instance.Login(null);
                            return;
                        }
                        SpeakMessage(sSpeakContent);

                    }
                    catch
                    {
                    }
                });
            }
        }
        #region 发言相关功能
        public void SpeakMessage(string sText)
        {
            try
            {
                // Only the space character is stripped for the emptiness test; the original sText,
                // spaces included, is what is sent.
                string sTemp = sText.Replace(" ", "");
                if (sTemp.Length == 0 || sTemp.Length == 0)
                {
                    // 配置文案：不能发送空消息
                    MessageBoxOption msgOption = new MessageBoxOption();
                    msgOption.MsgText = "不能发送空消息！";
                    msgOption.CancelVisible = false;
                    Impl.ShowAsync(msgOption);
                    return;
                }
                // The bound content is cleared before the rate check, so text refused for speaking
                // too fast is dropped.
                sSpeakContent = "";
                // CheckIsCanSpeak is not a pure query: each call that passes the role check counts
                // toward the burst.
                if (!CheckIsCanSpeak())
                {
                    return;
                }
                // The click report is sent only after the request has been issued.
                InvokeSpeakContent(sText);
                // 埋点
                ReportProxy.WelritoEvent("Click/Audience/LiveRoom/Send","");
            }
            catch
            {
            }
        }
        public void InvokeSpeakContent(string sText)
        {
            try
            {
                // The request carries the user id and the room's tid, sid and pid from CenterInfo.
                DSendMessageReq sendMessageReq = new DSendMessageReq();
                sendMessageReq.tUserId = CenterInfo.Instance.UserId();
                sendMessageReq.lTid = CenterInfo.Instance.lRoomTid;
                sendMessageReq.lSid = CenterInfo.Instance.lRoomSid;
                sendMessageReq.lPid = CenterInfo.Instance.lRoomPid;
                sendMessageReq.sContent = sText;

                var toolbarVM = ToolBarViewModel.Instance;
                // The toolbar refreshes its bullet-screen setting first. A colour format is
                // attached only when iSelectorId is positive; otherwise tBulletFormat is left
                // unset.
                toolbarVM.CheckBulletScreenSetting();
                if (toolbarVM.iSelectorId > 0)
                {
                    sendMessageReq.tBulletFormat = new ZENTERIX.BulletFormat();
                    sendMessageReq.tBulletFormat.iFontColor = toolbarVM.iBulletScreenColor;
                }

                var tafreq = new TafReq()
                {
                    Pack = WupHelper.MakeupPacket<DSendMessageReq>(sendMessageReq,
                                   "liveui",
                                   "sendMessage"),
                    ActOnCall = OnSendMessageFinish,
                    eReqMode = ReqMode.Cache
                };

                NetImpl.Req(tafreq);
            }
            catch
            {
            }
        }

        private void OnSendMessageFinish(UniPacket pack, int reqid, int ret, Object obj)
        {
            try
            {
                DSendMessageRsp result = WupHelper.PacketToResp<DSendMessageRsp>(pack);
                // Status 905 raises the bind-mobile callback and skips the toast; any other reply
                // shows sToast when it is non-empty.
                if (result.iStatus == 905)
                {
                    ActShowBindMobileTips?.Invoke();
                }
                else if (!String.IsNullOrEmpty(result.sToast))
                {
                    MessageBoxOption msgOption = new MessageBoxOption();
                    msgOption.MsgText = result.sToast;
                    msgOption.CancelVisible = false;
                    Impl.ShowAsync(msgOption);
                }
                // ret is logged whatever the reply contained, including the 905 and toast cases.
                Logging.Impl.Info("send msg finish code:" + ret.ToString(), null);
            }
            catch
            {
            }
        }

        public void ReadDynamicConfigMobileBindText()
        {
            try
            {
                DGetDynamicConfigReq ConfigReq = new DGetDynamicConfigReq();
                // This request uses a newly constructed UserId rather than the current user's,
                // unlike the speak-limit request.
                ConfigReq.tId = new ZENTERIX.UserId();

                Dictionary<string, string> mpParams = new Dictionary<string, string>();
                mpParams.Add("zenterix_pc_mobile_bind", "1");
                ConfigReq.mpParams = mpParams;

                TafReq tar = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<DGetDynamicConfigReq>(ConfigReq,
                                       "mobileui",
                                       "getDynamicConfig"),
                    ActOnCall = OnGetDynamicConfigMobileBindText
                };
                NetImpl.Req(tar);
            }
            catch
            {
            }
        }

        private void OnGetDynamicConfigMobileBindText(UniPacket retPack, int reqid, int ret, Object obj)
        {
            try
            {
                DGetDynamicConfigRsp Rsp = WupHelper.PacketToResp<DGetDynamicConfigRsp>(retPack);
                string sDefaultTips = "发言将需要绑定手机哦~";
                // A missing reply, map or key keeps the current text; a present but empty value
                // resets it to the built-in default.
                if (Rsp == null || Rsp.mpConfig == null)
                    return;
                if (!Rsp.mpConfig.ContainsKey("MobileBindText"))
                    return;

                string sTips = Rsp.mpConfig["MobileBindText"];
                if (sTips == null || sTips.Length == 0)
                    sTips = sDefaultTips;

                MobileBindText = sTips;
            }
            catch
            {
            }
        }


        #endregion

        // 判断是否可以发言
        public bool CheckIsCanSpeak()
        {
            try
            {
                UserRoomRoleInfo userRole = CenterInfo.Instance.WatchRoomInfo.UserRoomRole;
                // The room-role check runs first; a forbidden user gets the role's own tip and
                // never reaches the rate counters.
                if (!userRole.IsUserCanSpeak())
                {
                    userRole.ActCheckShowForbidTips?.Invoke();
                    return false;
                }

                if (!IsCanSpeakOfFrequently())
                {
                    // When speaking too fast, the toolbar shows the remaining ban seconds and its
                    // tip timer is stopped and started again.
                    ToolBarViewModel.Instance.ShowUserForbidTip = true;
                    // 沉默配置文案
                    ToolBarViewModel.Instance.UserForbidTipText = GetSpeakFrequentlyForbidText();
                    if (ToolBarViewModel.Instance.ShowForbidTipTimer.Enabled)
                    {
                        ToolBarViewModel.Instance.ShowForbidTipTimer.Stop();
                    }
                    ToolBarViewModel.Instance.ShowForbidTipTimer.Start();

                    // With iUserRoleToReport 1 the report carries the manager label, otherwise the
                    // normal-user label.
                    if (bCanReport)
                    {
                        bCanReport = false;
                        string sKeyWord = "Click/Status/BarrageTooFast";
                        string sValue = "普通用户";
                        if (iUserRoleToReport == 1)
                            sValue = "房管身份";
                        ReportProxy.WelritoEvent(sKeyWord, sValue);
                    }
                    return false;
                }
                bCanReport = true;
                return true;
            }
            catch
            {
            }
            return false;
        }
        public string GetSpeakFrequentlyForbidText()
        {
            // Shows the remaining seconds after adding 1 and truncating: with a ban of 20 and
            // CurBanTime 4.5 this gives (int)16.5 = 16, and right after the ban starts (CurBanTime
            // 0) it shows 21.
            int timeToForbid = (int)(BAN_SPEAK_TIME - CurBanTime + 1);
            return "说得太快啦，休息" + timeToForbid.ToString() + "秒吧~";
        }

        // 重置说话信息
        private void ResetSpeakInfo()
        {
            // Clears the ban flag and all three counters. It does not stop either timer.
            bCanSpeak = true;
            CurSpeakTimes = 0;
            CurBanTime = 0;
            CurTimeAfterLastSpeak = 0;
        }

        /// <summary>
        /// 判断是否可以发言
        /// </summary>
        /// <returns></returns>
        public bool IsCanSpeakOfFrequently()
        {
            try
            {
                // While banned, the counters are left untouched until BanTimeTimer_Tick ends the
                // ban.
                if (bCanSpeak == false)
                {
                    return false;
                }
                // 2021-04-06 发言限制需要实时设置
                CheckUpdateTimeLimitSetting();

                // Worked case with limits 6/20/6 and fresh counters: the first send sees a gap of
                // 0, so it goes to the else branch and counts 1. Sends under 6 s apart count 2, 3
                // and so on. The sixth reaches 6, is still allowed, but sets the ban and starts
                // the ban timer, so the seventh is refused. A pause of 6 s or more restarts the
                // count at 1.
                if (CurTimeAfterLastSpeak >= TWO_TIMES_SPEAK)
                {
                    CurSpeakTimes = 1;
                }
                else
                {
                    CurSpeakTimes++;
                    if (CurSpeakTimes >= MAX_SPEAK_TIMES)
                    {
                        bCanSpeak = false;
                        CurBanTime = 0;
                        if (BanTimeTimer != null)
                        {
                            BanTimeTimer.Start();
                        }
                    }
                }
                // Every allowed send restarts the gap measurement from zero.
                CurTimeAfterLastSpeak = 0;

                // 重新计时
                if (AfterLastSpeakTimer != null)
                {
                    AfterLastSpeakTimer.Start();
                }
                return true;
            }
            catch
            {
            }
            return false;
        }
        private void CheckUpdateTimeLimitSetting()
        {
            try
            {
                // Limits are chosen once and kept until a login change or toolbar enter clears the
                // flag, so config values that arrive later are picked up only after that.
                if(bHasUpdateTimeLimit == true)
                {
                    // 如果已经设置过发言限制，则直接返回
                    return;
                }
                // A logged-out user gets the normal limits and the normal report label.
                if(bLogin == false)
                {
                    // 如果是未登录状态，则默认限制
                    SetNormal();
                    iUserRoleToReport = 0;
                    bHasUpdateTimeLimit = true;
                    return;
                }
                // 2021-04-08 权限接口不能使用了，需要客户端获取到给与相应的限制
                UserRoomRoleInfo oInfo = CenterInfo.Instance.WatchRoomInfo.UserRoomRole;
                ZENTERIX.EAuditorUserType eRole = oInfo.UserRole;
                ZENTERIX.EGuildPos eGuildRole = oInfo.UserGuildRole;

                // Special limits apply when the user's uid equals the room pid, the role is Super,
                // FansGroup or Tennants, or the user holds any known guild position.
                if (CenterInfo.Instance.UserId(false).lUid == CenterInfo.Instance.lRoomPid ||
                    eRole == ZENTERIX.EAuditorUserType.EAUT_Super ||
                    eRole == ZENTERIX.EAuditorUserType.EAUT_FansGroup ||
                    eRole == ZENTERIX.EAuditorUserType.EAUT_Tennants ||
                    eGuildRole != ZENTERIX.EGuildPos.EGP_Unknown
                    )
                {
                    SetSpecial();
                    iUserRoleToReport = 1;
                }
                else
                {
                    SetNormal();
                    iUserRoleToReport = 0;
                }
                bHasUpdateTimeLimit = true;
            }
            catch
            {

            }
        }
        private void SetNormal()
        {
            try
            {
                // Copies the normal set into the active limits; SetSpecial below does the same
                // with the special set.
                TWO_TIMES_SPEAK = TWO_TIMES_SPEAK_NORMAL;
                BAN_SPEAK_TIME = BAN_SPEAK_TIME_NORMAL;
                MAX_SPEAK_TIMES = MAX_SPEAK_TIMES_NORMAL;
            }
            catch
            {

            }
        }
        private void SetSpecial()
        {
            try
            {
                TWO_TIMES_SPEAK = TWO_TIMES_SPEAK_SPECIAL;
                BAN_SPEAK_TIME = BAN_SPEAK_TIME_SPECIAL;
                MAX_SPEAK_TIMES = MAX_SPEAK_TIMES_SPECIAL;
            }
            catch
            {

            }
        }

        //禁止发言计时器
        private void BanTimeTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Starting from 0 with a ban of 20, CurBanTime first exceeds 20 after about 201
                // ticks, roughly 20.1 s. The end of the ban also clears the burst count, not just
                // the ban flag.
                CurBanTime += 0.1f;
                if (CurBanTime > BAN_SPEAK_TIME)
                {
                    // 2021-04-06 ：发言禁止时间结束后，除了重置禁止发言的信息，还需要重置在该房间的发言次数
                    ResetSpeakInfo();
                    BanTimeTimer.Stop();
                }
            }
            catch
            {
            }
        }
        //两次发言之间的间隔计时器
        private void AfterLastSpeakTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer stops once the gap passes TWO_TIMES_SPEAK. The counter stays just
                // above it, so the next send counts as a new burst.
                CurTimeAfterLastSpeak += 0.1f;
                if (CurTimeAfterLastSpeak > TWO_TIMES_SPEAK)
                {
                    AfterLastSpeakTimer.Stop();
                }
            }
            catch
            {

            }
        }
        private void ReadDynamicConfigLimitDate()
        {
            try
            {

                DGetDynamicConfigReq ConfigReq = new DGetDynamicConfigReq();
                // This request carries the current user's id and asks for the speaklimit tag of
                // the PC platform.
                ConfigReq.tId = CenterInfo.Instance.UserId();

                Dictionary<string, string> mpParams = new Dictionary<string, string>();
                mpParams.Add("platform", "pc_exe");
                mpParams.Add("tag", "speaklimit");
                ConfigReq.mpParams = mpParams;

                TafReq tar = new TafReq
                {
                    Pack = WupHelper.MakeupPacket<DGetDynamicConfigReq>(ConfigReq,
                                       "mobileui",
                                       "getDynamicConfig")
                };
                tar.ActOnCall += ReadDynamicConfigAction;
                NetImpl.Req(tar);
            }
            catch
            {
            }
        }
        private void ReadDynamicConfigAction(UniPacket pack, int reqid, int ret, Object obj)
        {
            try
            {
                // A null packet, reply or config map leaves all six limits unchanged.
                if (pack == null)
                    return;

                DGetDynamicConfigRsp result = WupHelper.PacketToResp<DGetDynamicConfigRsp>(pack);
                if (result == null)
                    return;
                if (result.mpConfig == null)
                    return;

                // 读取解析配置数值
                int iTimeNormal = 0;
                int iBanTimeNormal = 0;
                int iMaxTimeNormal = 0;

                int iTimeSpecial = 0;
                int iBanTimeSpecial = 0;
                int iMaxTimeSpecial = 0;

                // Each key is optional and stays 0 when it is absent or empty. A non-numeric value
                // throws in Convert.ToInt32, the catch skips the assignments below, and no limit
                // changes.
                if (result.mpConfig.ContainsKey("TWO_TIMES_SPEAK_NORMAL"))
                {
                    String sTimeNormal = result.mpConfig["TWO_TIMES_SPEAK_NORMAL"];
                    if (!String.IsNullOrEmpty(sTimeNormal))
                        iTimeNormal = System.Convert.ToInt32(sTimeNormal);
                }
                if (result.mpConfig.ContainsKey("BAN_SPEAK_TIME_NORMAL"))
                {
                    String sBanTimeNormal = result.mpConfig["BAN_SPEAK_TIME_NORMAL"];
                    if (!String.IsNullOrEmpty(sBanTimeNormal))
                        iBanTimeNormal = System.Convert.ToInt32(sBanTimeNormal);
                }
                if (result.mpConfig.ContainsKey("MAX_SPEAK_TIMES_NORMAL"))
                {
                    String sMaxTimeNormal = result.mpConfig["MAX_SPEAK_TIMES_NORMAL"];
                    if (!String.IsNullOrEmpty(sMaxTimeNormal))
                        iMaxTimeNormal = System.Convert.ToInt32(sMaxTimeNormal);
                }

                if (result.mpConfig.ContainsKey("TWO_TIMES_SPEAK_SPECIAL"))
                {
                    String sTimeSpec = result.mpConfig["TWO_TIMES_SPEAK_SPECIAL"];
                    if (!String.IsNullOrEmpty(sTimeSpec))
                        iTimeSpecial = System.Convert.ToInt32(sTimeSpec);
                }
                if (result.mpConfig.ContainsKey("BAN_SPEAK_TIME_SPECIAL"))
                {
                    String sBanTimeSpec = result.mpConfig["BAN_SPEAK_TIME_SPECIAL"];
                    if (!String.IsNullOrEmpty(sBanTimeSpec))
                        iBanTimeSpecial = System.Convert.ToInt32(sBanTimeSpec);
                }
                if (result.mpConfig.ContainsKey("MAX_SPEAK_TIMES_SPECIAL"))
                {
                    String sMaxTimeSpec = result.mpConfig["MAX_SPEAK_TIMES_SPECIAL"];
                    if (!String.IsNullOrEmpty(sMaxTimeSpec))
                        iMaxTimeSpecial = System.Convert.ToInt32(sMaxTimeSpec);
                }

                // All six values must be positive; a partial or zero config leaves both sets at
                // their previous values.
                if (iTimeNormal > 0 && iBanTimeNormal > 0 && iMaxTimeNormal > 0 &&
                    iTimeSpecial > 0 && iBanTimeSpecial > 0 && iMaxTimeSpecial > 0)
                {
                    TWO_TIMES_SPEAK_NORMAL = iTimeNormal;
                    BAN_SPEAK_TIME_NORMAL = iBanTimeNormal;
                    // The configured burst size is raised by one, so 5 gives MAX 6, which by the
                    // trace in IsCanSpeakOfFrequently lets 6 rapid sends through before the ban.
                    MAX_SPEAK_TIMES_NORMAL = iMaxTimeNormal + 1;

                    TWO_TIMES_SPEAK_SPECIAL = iTimeSpecial;
                    BAN_SPEAK_TIME_SPECIAL = iBanTimeSpecial;
                    MAX_SPEAK_TIMES_SPECIAL = iMaxTimeSpecial + 1;
                }

                // The parsed values are logged even when the positivity check rejected them.
                string sValue = String.Format("Req Speak limit Data Success:{0},{1},{2},{3},{4},{5}", iTimeNormal, iBanTimeNormal, iMaxTimeNormal, iTimeSpecial, iBanTimeSpecial, iMaxTimeSpecial);
                Logging.Impl.Info(sValue, null);
            }
            catch
            {
            }
        }
    }
}
