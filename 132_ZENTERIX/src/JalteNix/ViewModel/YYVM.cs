/*
 * Keeps the shared view state for one channel: the presenter (mic) list, the live list, the
 * sub-channel list, the guard presenters, the user's guild position and whether the info view
 * shows. State arrives from bus messages (register, living notices, anchor living), from server
 * pushes keyed by lUri and from replies to requests built here. Reply callbacks build temporary
 * lists off the UI thread and then hand them to DispatcherHelper, which replaces the
 * ObservableCollections on the UI thread. A register message stores the channel ids and calls
 * update, which creates a one-minute repeating timer that polls living info, the presenter list
 * and channel info again. objLock serialises the poll body, timer creation and the last-channel
 * checks, and per-request counters limit repeated retries after failed replies.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdConfig;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdNet;
using Zenterix.MessageBus.CmdPage;
using Zenterix.MessageBus.CmdPage.Notice;
using Zenterix.MessageBus.CmdPresenter;
using Zenterix.MessageBus.CmdVideo;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CmdLogin;
using Zenterix.MessageBus.Login;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using Wup;
using Wup.Jce;
using System.Collections.ObjectModel;
using System.Threading;
using CommImpl = Zenterix.MessageBus.CommImpl;
using NetImpl = Zenterix.MessageBus.NetImpl;

namespace Zenterix.JalteNix.ViewModel
{
    public class YYVM : ViewModelBase
    {
        // The bus and the net hub are singletons; these name them as the calls below do.
        static CommImpl CommImpl => Zenterix.MessageBus.CommImpl.Impl;
        static NetImpl NetImpl => Zenterix.MessageBus.NetImpl.Impl;

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        static YYVM _vm;
        /// <summary>
        /// Builds the single instance on first read; the constructor is private, so every caller
        /// shares this object and the bus and login subscriptions made once in it.
        /// </summary>
        public static YYVM VM
        {
            get { return _vm ?? (_vm = new YYVM()); }
        }
        bool _bLeftVisible = true;
        /// <summary>
        /// 频道左侧可见，用来处理游戏频道
        /// </summary>
        public bool bLeftVisible
        {
            get
            {
                return _bLeftVisible;
            }
            set
            {
                // MvvmLight's Set stores the value and raises PropertyChanged only when it differs
                // from the current one, so setting the same value again notifies no binding.
                Set("bLeftVisible", ref _bLeftVisible, value);
            }
        }
        bool _bLiveVisible = true;
        /// <summary>
        /// 直播标签可见
        /// </summary>
        public bool bLiveVisible
        {
            get => _bLiveVisible;
            set
            {
                this.Set(nameof(this.bLiveVisible), ref _bLiveVisible, value);
            }
        }
        /// <summary>
        /// Holds the tid that the last successful sub-channel reply was requested for, parsed back
        /// from the request's TempObj.
        /// </summary>
        public long lOldTid { get; set; }
        long _lUiSid = 0;
        /// <summary>
        /// Set from a viewer (non-anchor) register message and again when LiveCmd jumps to another
        /// live, so it follows the sub-channel the user last went to.
        /// </summary>
        public long lUiSid
        {
            get { return _lUiSid; }
            set { Set("lUiSid", ref _lUiSid, value); }
        }

        /// <summary>
        /// Its nick, user level, noble level and guard level are written only by the lUri 6051 push
        /// handler, directly on the push thread.
        /// </summary>
        public PersonTag PersonInfo { get; set; } = new PersonTag();
        /// <summary>
        /// Invoked after every successful sub-channel reply, whether or not the list changed, with
        /// name, logo, STid and iPtSign, on the network callback thread.
        /// </summary>
        public Action<string, string, long, int> ActionChannelName { get; set; }

        /// <summary>
        /// Last viewer register message; its tid and sid drive the user bar requests made on
        /// register and on every login notice, and it starts with zero ids.
        /// </summary>
        TafRegister tafRegister = new TafRegister();
        ObservableCollection<MaiTag> _vMais = new ObservableCollection<MaiTag>();
        /// <summary>
        /// Mic list shown in the UI, always replaced on the UI thread by clearing and refilling,
        /// with iIndex numbered from 1 in server order.
        /// </summary>
        public ObservableCollection<MaiTag> vMais
        {
            get { return _vMais; }
            set
            {
                Set("vMais", ref _vMais, value);
            }
        }
		
		/// <summary>
		/// Full list of sub-channels for the last requested tid, replaced wholesale per reply;
		/// vChannelUi starts with its first 50 and IncreaseChannel pages in the rest.
		/// </summary>
		public List<ChannelTag> vChannelInfo { get; set; } = new List<ChannelTag>();
		
		ObservableCollection<ChannelTag> _vChannelUi = new ObservableCollection<ChannelTag>();
		public ObservableCollection<ChannelTag> vChannelUi
		{
			get { return _vChannelUi; }
			set { Set("vChannelUi", ref _vChannelUi, value); }
		}
        /// <summary>
        /// 直播列表
        /// </summary>
        public List<LiveTag> vLive { get; set; } = new List<LiveTag>();
        public Dictionary<long, LiveTag> dictLiveTag = new Dictionary<long, LiveTag>();
        /// <summary>
        /// 请求频道直播列表的周期
        /// </summary>
        readonly long cDisTime = 2;
        ObservableCollection<LiveTag> _vLiveUi = new ObservableCollection<LiveTag>();
        /// <summary>
        /// Bound live list, filled in descending attendee order by ReqLivingInfoByChannel and paged
        /// from vLive by IncreaseLive.
        /// </summary>
        public ObservableCollection<LiveTag> vLiveUi
        {
            get { return _vLiveUi; }
            set { Set("vLiveUi", ref _vLiveUi, value); }
        }
        List<ZENTERIX.GuardPresenterInfo> _vGuardPresenter = new List<ZENTERIX.GuardPresenterInfo>();
        /// <summary>
        /// Always replaced with a new list rather than changed in place, because only a new
        /// reference makes Set raise PropertyChanged for a plain List.
        /// </summary>
        public List<ZENTERIX.GuardPresenterInfo> vGuardPresenter
        {
            get { return _vGuardPresenter; }
            set
            {
                this.Set(nameof(this.vGuardPresenter), ref _vGuardPresenter, value);
            }
        }

        /// <summary>
        /// Read from the net hub once while the instance is built; every later login check goes
        /// through this captured reference.
        /// </summary>
        LoginProxy loginProxy = NetImpl.loginProxy;
        bool _bLogin = false;
        public bool bLogin
        {
            get
            {
                return _bLogin;
            }
            set
            {
                Set("bLogin", ref _bLogin, value);
            }
        }

        /// <summary>
        /// Compared with the requested tid in ReqGetChannelInfo to set bIsLoginChannle.
        /// </summary>
        public long lLoginChannelTid;

        bool _bIsLoginChannle = true;
        public bool bIsLoginChannle
        {
            get
            {
                return _bIsLoginChannle;
            }
            set
            {
                Set("bIsLoginChannle", ref _bIsLoginChannle, value);
            }
        }

        /// <summary>
        /// Set to the presenter uid from a getLivingInfo reply in ReqChannelLiving when that reply
        /// carries a notice.
        /// </summary>
        public long FirstEnterPid
        {
            get; internal set;
        }

        /// <summary>
        /// 无主播，无活动显示
        /// </summary>
        Visibility _bShowInfoView;
        /// <summary>
        /// Changed only through ShowInfoView on the UI thread; the field starts at Visibility's
        /// default value, Visible, until the first register message decides.
        /// </summary>
        public Visibility bShowInfoView
        {
            get { return _bShowInfoView; }
            set { Set("bShowInfoView", ref _bShowInfoView, value); }
        }
        /// <summary>
        /// One-shot timer: the constructor starts it for 5 seconds and its tick handler stops it
        /// before asking for the guard list.
        /// </summary>
        DispatcherTimer delayTimer;

        ZENTERIX.EGuildPos _UserGHType;
        /// <summary>
        /// Set from the guild card reply and reset to EGuildPos_NONE on unregister and on logout.
        /// </summary>
        public ZENTERIX.EGuildPos UserGHType
        {
            get { return _UserGHType; }
            set { Set("UserGHType", ref _UserGHType, value); }
        }

        /// <summary>
        /// Shared by the pool-thread poll in update, by the channel-switch checks and by some
        /// UI-thread collection rebuilds, so a UI block taking it waits while a poll body runs.
        /// </summary>
        object objLock = new object();
        /// <summary>
        /// Created once inside update; a System.Timers.Timer raises Elapsed on a pool thread, which
        /// calls update(false).
        /// </summary>
        System.Timers.Timer winTimer;
        /// <summary>
        /// Viewer channel ids used by the periodic poll; anchor registrations leave them unchanged.
        /// </summary>
        long lTid;
        long lSid;

        private YYVM()
        {
            try
            {
                // Runs before the handlers are registered so bLogin reflects the current login
                // state at once; the outer try swallows any failure, which would leave later
                // registrations undone.
                InitLogin();

                CommImpl.Register(typeof(TafRegister), pk =>
                {
                    try
                    {
                        if (pk is TafRegister cmd)
                        {
                            // An unregister clears the mic list, guild position and lPid on the UI
                            // thread and hides the info view, then returns without sending any
                            // request.
                            if (!cmd.bRegister)
                            {
                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    try
                                    {
                                        vMais.Clear();
                                        UserGHType = ZENTERIX.EGuildPos.EGuildPos_NONE;
                                        // lPid is cleared asynchronously on the UI thread, so a
                                        // ReqGetGuildCard that runs before this block may still
                                        // see the old id.
                                        lPid = 0;
                                    }
                                    catch { }
                                });

                                ShowInfoView(false);
                                return;
                            }

                            // The bus callback returns at once; the rest runs on a pool thread
                            // after a 500 ms pause, so later messages may be handled before this
                            // work finishes.
                            ThreadPool.QueueUserWorkItem(state =>
                            {
                                Thread.Sleep(500);

                                bIsAnchor = cmd.bAnchor;
                                lPid = cmd.lPid;

                                // A viewer registration stores its message and the poll ids; an
                                // anchor registration stores only the mic ids, so living info and
                                // channel info keep polling the last viewer channel while the
                                // presenter list uses lMaixuTid and lMaixuSid.
                                if (!cmd.bAnchor)
                                {
                                    tafRegister = cmd;
                                    lUiSid = cmd.lSid;
                                    lTid = cmd.lTid;
                                    lSid = cmd.lSid;
                                }
                                else
                                {
                                    lMaixuTid = cmd.lTid;
                                    lMaixuSid = cmd.lSid;
                                }

                                // Forcing restarts the minute timer and requests the presenter
                                // list (when living) and the channel info at once instead of
                                // waiting for a later pass.
                                update(true);

                                if (NetImpl.loginProxy.LoginArgs.bLogin)
                                {
                                    // Uses tafRegister, which after an anchor registration still
                                    // holds the previous viewer ids, or zeros if none came yet.
                                    ReqUserBar(tafRegister.lTid, tafRegister.lSid);
                                }

                                // The info view shows only for a viewer with non-zero tid and pid;
                                // for example, tid 5 with pid 0 hides it, and any anchor
                                // registration hides it too.
                                if (cmd.lTid == 0 || cmd.lPid == 0)
                                {
                                    ShowInfoView(false);
                                }
                                else
                                {
                                    ShowInfoView(!bIsAnchor);
                                }

                                if (cmd.lTid != 0 && loginProxy.LoginArgs.lUid != 0)
                                {
                                    GetDynamicConfig(loginProxy.LoginArgs.lUid, cmd.lTid, cmd.lSid);
                                }

                                // Reads the lPid set above, so the guild card request goes out
                                // only when the message carried a positive pid.
                                ReqGetGuildCard();
                            });
                        }
                    }
                    catch { }
                });
                CommImpl.Register(typeof(GetDynamicConfig), (o) =>
                {
                    if (o is GetDynamicConfig getLivingInfo)
                    {
                        GetDynamicConfig(getLivingInfo.lUid, getLivingInfo.lTid, getLivingInfo.lSid);
                    }
                });

                CommImpl.Register(typeof(LiveInfoNotice), o =>
                {
                    if (o is LiveInfoNotice cmd)
                    {
                        // A presenter list is requested only on a change into the living state,
                        // from the mic ids for an anchor and the viewer ids otherwise.
                        if (bIsLiving != cmd.IsLiving)
                        {
                            if (cmd.IsLiving)
                            {
                                if (bIsAnchor)
                                {
                                    ReqGetPresenterList(lMaixuTid, lMaixuSid);
                                }
                                else
                                {
                                    ReqGetPresenterList(lTid, lSid);
                                }
                            }
                        }

                        // Assigned after the comparison above, so that check always compares
                        // against the state from the previous notice.
                        bIsLiving = cmd.IsLiving;

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                lock (objLock)
                                {
                                    if (bIsLiving)
                                    {
                                        // While living, the list holds just the notice's presenter
                                        // at index 1 until a full presenter list reply or an 8007
                                        // push replaces it.
                                        MaiTag tag = new MaiTag();
                                        tag.lUid = cmd.lPid;
                                        tag.sNick = cmd.sNick;
                                        tag.iIndex = 1;
                                        vMais.Clear();
                                        vMais.Add(tag);
                                    }
                                    else
                                    {
                                        vMais.Clear();
                                    }
                                }
                            }
                            catch { }
                        });
                    }
                });

                CommImpl.Register(typeof(AnchorLiving), (obj) =>
                {
                    try
                    {
                        var cmd = obj as AnchorLiving;
                        if (cmd != null)
                        {
                            // bLeftVisible is set to the opposite of bAnchorLiving, on whatever
                            // thread delivered the message.
                            if (cmd.bAnchorLiving)
                            {
                                //关闭公聊
                                this.bLeftVisible = false;
                            }
                            else
                            {
                                //开启公聊
                                this.bLeftVisible = true;
                            }
                        }
                    }
                    catch { }
                });


                // A second login subscription (InitLogin adds another); this one ignores the
                // notice type and asks for the user bar whenever both stored ids are non-zero.
                NetImpl.loginProxy.EventLogin += (s, e) =>
                {
                    try
                    {
                        if (tafRegister.lTid != 0 && tafRegister.lSid != 0)
                        {
                            ReqUserBar(tafRegister.lTid, tafRegister.lSid);
                        }
                    }
                    catch { }
                };

                NetImpl.EventArgsPush += (s, e) =>
                {
                    try
                    {
                        // Pushes are told apart by lUri; each branch decodes e.vData with its own
                        // JCE type, and an unknown lUri is ignored.
                        if (e.lUri == 8007)
                        {
                            // 直播中的嘉宾列表更新
                            var ji = new JceInputStream(e.vData.ToArray());
                            ZENTERIX.PresenterListChangeNotice cn = new ZENTERIX.PresenterListChangeNotice();
                            cn.ReadFrom(ji);
                            // The new mic list is built on the push thread and numbered from 1;
                            // only the swap into vMais runs on the UI thread.
                            var vTemp = new ObservableCollection<MaiTag>();

                            int index = 1;
                            foreach (var item in cn.vUserProfile)
                            {
                                var vm = new MaiTag();
                                vm.lUid = item.tUserBase.lUid;
                                vm.sNick = item.tUserBase.sNickName;
                                vm.iIndex = index++;
                                vTemp.Add(vm);
                            }
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    this.vMais.Clear();
                                    foreach (var item in vTemp)
                                    {
                                        vMais.Add(item);
                                    }
                                    // Recorded so that update's non-forced refresh counts its time
                                    // from this push as well as from presenter list replies.
                                    lastUpdatePresenterListTick = DateTime.Now.Ticks;
                                }
                                catch { }
                            });
                        }
                        else if (e.lUri == 6051)
                        {
                            var ji = new JceInputStream(e.vData.ToArray());
                            ZENTERIX.UserBarRsp cn = new ZENTERIX.UserBarRsp();
                            cn.ReadFrom(ji);
                            // Writes PersonInfo on the push thread without marshaling to the UI
                            // thread.
                            PersonInfo.sNick = cn.sNickName;
                            PersonInfo.iUserLevel = cn.iUserLevel;
                            PersonInfo.iNobleLevel = cn.tInfo.iNobleLevel;
                            PersonInfo.iGuardLevel = cn.iGuardLv;
                        }
                        else if (e.lUri == 1020001)
                        {
                            // This push only triggers a fresh guard list request, which itself
                            // returns early when the user is not logged in.
                            ReqGuardPresenterList();
                        }
                        else if (e.lUri == 8001)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    // Scans the mic list for the logged-in uid; when it is found
                                    // and is not the first entry, one ModPresenterListReq with
                                    // iModType 2 names it as invitee and the first entry as
                                    // presenter.
                                    foreach (var item in vMais)
                                    {
                                        if (NetImpl.loginProxy.LoginArgs.lUid == item.lUid)
                                        {
                                            if (vMais[0].lUid != item.lUid)
                                            {
                                                ZENTERIX.ModPresenterListReq req = new ZENTERIX.ModPresenterListReq();
                                                req.tId = new ZENTERIX.UserId();
                                                NetImpl.loginProxy.FillUserId(req.tId);
                                                req.iModType = 2;
                                                req.lInviteeUid = item.lUid;
                                                req.lPresenterUid = vMais[0].lUid;

                                                TafReq tafReq = new TafReq();
                                                tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "modPresenterList");
                                                NetImpl.NetRequest(tafReq);
                                                // The break stops after one request, and the list is
                                                // cleared afterwards whether or not any request was
                                                // sent.
                                                break;
                                            }
                                        }
                                    }
                                    vMais.Clear();
                                }
                                catch { }
                            });
                        }

                    }
                    catch { }
                };

                // A DispatcherTimer ticks on the dispatcher of the thread that built the instance,
                // so the guard list request starts on that thread 5 seconds after construction.
                delayTimer = new DispatcherTimer();
                delayTimer.Interval = TimeSpan.FromSeconds(5);
                delayTimer.Tick += DelayTimer_Tick;
                delayTimer.Start();
            }
            catch { }
        }

        void GetDynamicConfig(long uid, long tid, long sid)
        {
        }
        void DelayTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopping first makes the timer fire once; ReqGuardPresenterList returns early
                // when not logged in.
                delayTimer.Stop();
                ReqGuardPresenterList();
            }
            catch (Exception) { }
        }
        void update(bool bForce)
        {
            // The whole pass runs on a pool thread under objLock, so a timer pass and a forced
            // pass never overlap, and lLastTime is read and written only inside the lock.
            ThreadPool.QueueUserWorkItem(state1 =>
            {
                lock (objLock)
                {
                    // The timer is created once, on the first call; later calls reuse it, and each
                    // Elapsed queues update(false).
                    if (winTimer == null)
                    {
                        winTimer = new System.Timers.Timer();
                        winTimer.Interval = 60000;//Minute
                        winTimer.AutoReset = true;
                        winTimer.Start();
                        winTimer.Elapsed += (s, e) =>
                        {
                            this.update(false);
                        };
                    }
                    if (bForce)
                    {
                        // Stop then Start restarts the interval, so the next automatic pass is a
                        // full minute after a forced one.
                        winTimer.Stop();
                        winTimer.Start();
                    }


                    // 获取登录的信息
                    if ((DateTime.Now.Ticks - lLastTime) / 10000000 > cDisTime || lLastTime == 0)
                    {
                        // Reached on the first pass or when more than cDisTime whole seconds
                        // passed since lLastTime; ticks are 100 ns, so 25,000,000 ticks (2.5 s)
                        // divided by 10,000,000 gives 2, which is not above 2, and that call is
                        // skipped.
                        ReqLivingInfoByChannel(lTid, lSid);
                        if (bIsLiving)//是否正在直播
                        {
                            // While living, an anchor refreshes from the mic ids and a viewer from
                            // the poll ids; lastUpdatePresenterListTick is moved by presenter
                            // replies and 8007 pushes.
                            if (bIsAnchor)
                            {
                                if (bForce ||
                                (DateTime.Now.Ticks - lastUpdatePresenterListTick) / 10000000 > winTimer.Interval)
                                {
                                    ReqGetPresenterList(lMaixuTid, lMaixuSid);
                                }
                            }
                            else
                            {
                                if (bForce ||
                                (DateTime.Now.Ticks - lastUpdatePresenterListTick) / 10000000 > winTimer.Interval)
                                {
                                    ReqGetPresenterList(lTid, lSid);
                                }
                            }
                        }
                        // iTickCount is compared before it is incremented, so counting from 0 the
                        // test first passes when it holds 61, on the 62nd non-forced pass; a
                        // forced pass or that pass requests channel info and resets it.
                        if (bForce || iTickCount++ > 60)
                        {
                            ReqGetChannelInfo(lTid);
                            iTickCount = 0;
                        }
                        // Set after the requests are sent, not when their replies arrive, so a
                        // slow reply does not delay the next pass.
                        lLastTime = DateTime.Now.Ticks;
                    }
                }
            });
        }
        int iTickCount = 0;

        /// <summary>
        /// Builds one Metric with empty dimension lists and a timestamp in whole UTC seconds since
        /// 1970, wraps it in a MetricSet for the current user and hands the serialized bytes to
        /// ReportQuality; every failure is swallowed.
        /// </summary>
        void _report(int iSuccess, int iRetCode, string MetricName)
        {
            try
            {
                List<ZENTERIX.Dimension> dim = new List<ZENTERIX.Dimension>();
                List<ZENTERIX.Dimension> exLog = new List<ZENTERIX.Dimension>();
                ZENTERIX.Metric metric = new ZENTERIX.Metric()
                {
                    sMetricName = MetricName,
                    vDimension = dim,
                    iTS = (DateTime.Now.ToUniversalTime().Ticks - new DateTime(1970, 1, 1).Ticks) / 10000000,
                    iSuccess = iSuccess,
                    iRetCode = iRetCode,
                    fValue = 0,
                    vExLog = exLog,
                };
                ZENTERIX.MetricSet report = new ZENTERIX.MetricSet();
                report.tId = new ZENTERIX.UserId();
                NetImpl.loginProxy.FillUserId(report.tId);
                // When FillUserId leaves the uid at zero, a fixed uid is put in so the report
                // still has an id.
                if (report.tId.lUid == 0)
                {
                    report.tId.lUid = 1351867019;
                }
                report.vMetric = new List<ZENTERIX.Metric>
            {
                metric
            };
                List<byte> bs = WupHelper.RespToBytes(report).ToList();
                if (bs != null)
                {
                    NetImpl.ReportQuality(bs);
                }
            }
            catch { }
        }
        public void _reportVersion()
        {
            string version = Assembly.GetEntryAssembly().GetName().Version.ToString();
            string[] s = version.Split('.');
            version = "";
            for (int i = 0; i < s.Length; i++)
            {
                version += s[i].Length < 2 ? ("0" + s[i]) : s[i];
            }
            // An all-zero version trims to an empty string and a very long one exceeds int;
            // int.Parse then throws, which the login handler's catch absorbs, so no version metric
            // is sent.
            version = version.TrimStart('0');
            _report(1, int.Parse(version), "pc.hyyytemplate.version.service");
        }
        /// <summary>
        /// Reads bLogin from LoginArgs only here, and the handler below does not update it; a guard
        /// list is requested at once when already logged in.
        /// </summary>
        public void InitLogin()
        {
            try
            {
                if (loginProxy.LoginArgs != null)
                {
                    bLogin = loginProxy.LoginArgs.bLogin;
                }

                if (bLogin)
                {
                    ReqGuardPresenterList();
                }

                loginProxy.EventLogin += (s, e) =>
                {
                    try
                    {
                        if (e == null)
                        {
                            return;
                        }

                        // On success the guard list and the guild card are requested; the guild
                        // card goes out only when lPid is already positive.
                        if (e.NoticeType == LoginNotice.LoginNoticeType.kLoginTypeSuccessed)
                        {
                            ReqGuardPresenterList();
                            ReqGetGuildCard();
                        }
                        else if (e.NoticeType == LoginNotice.LoginNoticeType.kLoginTypeOut)
                        {
                            // 登录框退出登录或被挤掉线，清空相关UI数据
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    // On logout a new empty list is assigned so the binding sees a
                                    // change, and the guild position returns to none.
                                    vGuardPresenter = new List<ZENTERIX.GuardPresenterInfo>();
                                    UserGHType = ZENTERIX.EGuildPos.EGuildPos_NONE;
                                }
                                catch (Exception) { }
                            });
                        }

                        // Every non-null notice reports the version and then one load-module
                        // metric, with iSuccess picked by whether the notice type is the failure
                        // type.
                        _reportVersion();
                        if (e.NoticeType == LoginNotice.LoginNoticeType.kLoginTypeFailed)
                        {
                            _report(1, 0, "pc.hynewtemplate.loadmodule.service");
                        }
                        else
                        {
                            _report(0, 0, "pc.hynewtemplate.loadmodule.service");
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                };
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Moves at most 10 more items from vLive into vLiveUi, starting after what is shown; for
        /// example, 35 items with 20 shown adds items 20 to 29.
        /// </summary>
        public void IncreaseLive()
        {
            try
            {
                if (vLive.Count > vLiveUi.Count)
                {
                    List<LiveTag> vtemp = new List<LiveTag>();
                    for (int i = vLiveUi.Count; i < vLive.Count; i++)
                    {
                        if (vtemp.Count >= 10)
                        {
                            break;
                        }
                        vtemp.Add(vLive[i]);
                    }
                    // The slice is taken from the count seen now and added later on the UI thread.
                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            foreach (var vm in vtemp)
                            {
                                vLiveUi.Add(vm);
                            }
                        }
                        catch { }
                    });
                }
            }
            catch { }
        }

        /// <summary>
        /// Pages up to 20 further sub-channels into vChannelUi; for example, 75 known with 50 shown
        /// adds items 50 to 69.
        /// </summary>
        public void IncreaseChannel()
        {
            try
            {
                if (vChannelInfo.Count > vChannelUi.Count)
                {
                    var vtemp = new List<ChannelTag>();
                    for (int i = vChannelUi.Count; i < vChannelInfo.Count; i++)
                    {
                        if (vtemp.Count >= 20)
                        {
                            break;
                        }
                        vtemp.Add(vChannelInfo[i]);
                    }

                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                    {
                        try
                        {
                            foreach (var vm in vtemp)
                            {
                                vChannelUi.Add(vm);
                            }
                        }
                        catch { }
                    });
                }

            }
            catch { }
        }

        /// <summary>
        /// Tid of the last living-info request, used to spot a channel switch so the old live list
        /// is cleared.
        /// </summary>
        long lLastLivingListTid;
        /// <summary>
        /// Lives from the last good reply keyed by presenter uid, used only to detect whether a new
        /// reply changed anything.
        /// </summary>
        Dictionary<long, LiveTag> vChanellLivingList = new Dictionary<long, LiveTag>();

        /// <summary>
        /// 根据频道id等信息查询直播频道
        /// </summary>
        /// <param name="lTid"></param>
        /// <param name="lSid"></param>
        public void ReqLivingInfoByChannel(long lTid, long lSid)
        {
            try
            {
                // A zero tid sends nothing, so polls before the first viewer registration do
                // nothing here.
                if (lTid == 0)
                {
                    return;
                }
                ZENTERIX.GetLivingInfoByChannelReq req = new ZENTERIX.GetLivingInfoByChannelReq();
                req.tId = new ZENTERIX.UserId();
                NetImpl.loginProxy.FillUserId(req.tId);
                req.lTopSid = lTid;
                req.lSubSid = lSid;

                lock (objLock)
                {
                    // On a channel switch the shown list and the change map are cleared on the UI
                    // thread before the new reply arrives.
                    if (lLastLivingListTid != lTid)
                    {
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                vLiveUi.Clear();
                                vChanellLivingList.Clear();
                            }
                            catch { }
                        });
                    }
                }
                lLastLivingListTid = lTid;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "getLivingInfoByChannel");

                tafReq.act = (pk) =>
                {
                    try
                    {
                        var resp = WupHelper.PacketToResp<ZENTERIX.GetLivingInfoByChannelRsp>(pk);
                        bool change = false;
                        if (resp != null)
                        {
                            // A good reply resets the retry counter that the null-reply branch
                            // below uses.
                            iTryReqLivingInfoByChannelCount = 0;
                            ObservableCollection<LiveTag> liveTagTeamp = new ObservableCollection<LiveTag>();
                            Dictionary<long, LiveTag> tempLiveDic = new Dictionary<long, LiveTag>();
                            foreach (var item in resp.vGameLiveInfo)
                            {
                                LiveTag liveTag = new LiveTag();
                                liveTag.iAttendeeCount = item.iAttendeeCount;
                                liveTag.lUid = item.lUid;
                                liveTag.lChannelId = item.lChannelId;
                                liveTag.lSubchannel = item.lSubchannel;
                                liveTag.sNick = item.sNick;
                                liveTag.sLiveDesc = item.sLiveDesc;
                                liveTag.sGameName = item.sGameName;
                                liveTag.sVideoCaptureUrl = item.sVideoCaptureUrl;

                                liveTagTeamp.Add(liveTag);

                                bool isSame = vChanellLivingList.ContainsKey(item.lUid);
                                // Dictionary.Add throws when one reply repeats a uid; the outer
                                // catch then drops the whole reply without touching the UI.
                                tempLiveDic.Add(item.lUid, liveTag);
                                if (!isSame)
                                {
                                    change = true;
                                }
                            }

                            // Sorted by attendee count, highest first; items with equal counts
                            // keep server order.
                            liveTagTeamp = new ObservableCollection<LiveTag>(liveTagTeamp
                                                                             .OrderByDescending(item =>
                                                                                                item.iAttendeeCount));

                            // A change is also found when a previous uid has gone or its attendee
                            // count moved; for example {A:10, B:5} followed by {A:10, B:6} counts
                            // as a change.
                            foreach (var item in vChanellLivingList)
                            {
                                if (!tempLiveDic.ContainsKey(item.Key) ||
                                    item.Value.iAttendeeCount != tempLiveDic[item.Key].iAttendeeCount)
                                {
                                    change = true;
                                }
                            }

                            // The map is replaced even when nothing changed, so the next reply is
                            // compared with this one.
                            vChanellLivingList = tempLiveDic;
                            if (change)
                            {
                                lock (objLock)
                                {
                                    DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                    {
                                        try
                                        {
                                            if (vLiveUi != liveTagTeamp)
                                            {
                                                //这里是当bing数据后才更新数据
                                                vLiveUi.Clear();
                                                foreach (var vm in liveTagTeamp)
                                                {
                                                    vLiveUi.Add(vm);
                                                }
                                            }
                                        }
                                        catch { }
                                    });
                                }
                            }

                        }
                        else
                        {
                            // A null reply retries after 1 s on the callback thread; the counter
                            // counts across calls and is reset only by a good reply, so after
                            // three failures no further retry happens until one succeeds.
                            if (iTryReqLivingInfoByChannelCount++ < 3)
                            {
                                Thread.Sleep(1000);
                                ReqLivingInfoByChannel(lTid, lSid);
                            }
                        }
                    }
                    catch { }
                };
                NetImpl.NetRequest(tafReq);
            }
            catch { }
        }
        int iTryReqLivingInfoByChannelCount;

        /// <summary>
        /// Same pattern as the living-info request: a good reply rebuilds vMais with 1-based
        /// indices on the UI thread and stamps lastUpdatePresenterListTick, while a null reply
        /// retries up to three times with a 3 s pause.
        /// </summary>
        public void ReqGetPresenterList(long lTid, long lSid)
        {
            try
            {
                if (lTid == 0)
                {
                    return;
                }
                ZENTERIX.GetPresenterListReq req = new ZENTERIX.GetPresenterListReq();
                req.tId = new ZENTERIX.UserId();
                NetImpl.loginProxy.FillUserId(req.tId);
                req.lChannelId = lTid;
                req.lSubchannelId = lSid;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "getPresenterList");

                tafReq.eReqMode = TafReq.ReqModeTag.ReqMode_Default;

                tafReq.act = (pk) =>
                {
                    var resp = WupHelper.PacketToResp<ZENTERIX.GetPresenterListRsp>(pk);

                    if (resp != null)
                    {
                        iTryReqGetPresenterListCount = 0;
                        ObservableCollection<MaiTag> vTemp = new ObservableCollection<MaiTag>();
                        int index = 1;
                        foreach (var item in resp.vUserProfile)
                        {
                            var vm = new MaiTag();
                            vm.lUid = item.tUserBase.lUid;
                            vm.sNick = item.tUserBase.sNickName;
                            vm.iIndex = index++;
                            vTemp.Add(vm);
                        }

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                vMais.Clear();


                                foreach (var item in vTemp)
                                {
                                    vMais.Add(item);
                                }

                                lastUpdatePresenterListTick = DateTime.Now.Ticks;

                            }
                            catch { }
                        });
                    }
                    else
                    {
                        if (iTryReqGetPresenterListCount++ < 3)
                        {
                            Thread.Sleep(3 * 1000);
                            ReqGetPresenterList(lTid, lSid);
                        }
                    }
                };
                NetImpl.NetRequest(tafReq);
            }
            catch { }
        }
        int iTryReqGetPresenterListCount;
        /// <summary>
        /// Tick count of the last poll pass, with zero meaning no pass yet so the first call always
        /// polls.
        /// </summary>
        public long lLastTime;
        /// <summary>
        /// Presenter uid from the last register message; ReqGetGuildCard needs it to be positive.
        /// </summary>
        long lPid;

        /// <summary>
        /// Kept from LiveInfoNotice and read by update and by the notice handler to detect the
        /// change into living.
        /// </summary>
        bool bIsLiving;
        bool bIsAnchor;

        /// <summary>
        /// Mic ids used for the presenter list while the user registered as anchor.
        /// </summary>
        long lMaixuTid;
        long lMaixuSid;
		
		long lastUpdatePresenterListTick;

        /// <summary>
        /// Tid of the last channel-info request; a different tid clears vChannelUi before the
        /// reply.
        /// </summary>
        long lLastChannelListTid;
		
		public void ReqGetChannelInfo(long lTid)
		{
            // Zero tid is ignored before any lock or request.
            if (lTid == 0)
            {
                return;
            }
			try
            {
				lock(objLock)
				{
					if (lLastChannelListTid != lTid)
					{
						DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                vChannelUi.Clear();
                            }
                            catch { }
                        });
					}
				}	
				
				// Marks whether the requested tid is the one in lLoginChannelTid, and updates on
				// every request.
				bIsLoginChannle = lLoginChannelTid == lTid;
				lLastChannelListTid = lTid;		
				
				ZENTERIX.GetSubChannelInfoReq req = new ZENTERIX.GetSubChannelInfoReq();
				req.tId = new ZENTERIX.UserId();
				NetImpl.loginProxy.FillUserId(req.tId);
				req.lTid = lTid;

				TafReq tafReq = new TafReq();
				// TempObj carries the requested tid to act2, where it is turned back into a long
				// through ToString and long.Parse.
				tafReq.TempObj = lTid;
				tafReq.Pack = WupHelper.MakeupPacket(req, "huyauserui", "getSubChannelInfo");				
				tafReq.act2 = (pk,obj) =>
				{
                    var resp = WupHelper.PacketToResp<ZENTERIX.GetSubChannelInfoRsp>(pk);

                    if (resp != null)
                    {
                        iTryReqGetChannelInfoCount = 0;
                        var id = long.Parse(obj.ToString());
                        lOldTid = id;
                        vChannelInfo = new List<ChannelTag>();
                        foreach (var item in resp.vInfos)
                        {
                            // Keeps only entries whose father id is the requested tid, so deeper
                            // children are dropped.
                            if (item.lFatherId == id)
                            {
                                var tag = new ChannelTag();
                                tag.lTid = id;
                                tag.lSTid = item.lSTid;
                                tag.lSid = item.lSid;
                                tag.lPid = item.lPid;
                                tag.sChannel = item.sName;
                                tag.sNick = item.sPName;
                                tag.bIsZenterix = item.lTemplateId == 0x4000003;
                                tag.bIsLive = item.iLive == 1 ? true : false;
                                tag.bIsPwd = item.iHavePW == 1 ? true : false;
                                tag.sLogo = item.sLogo;
                                vChannelInfo.Add(tag);
                            }
                        }
                        var vTemp = new ObservableCollection<ChannelTag>();
                        // Only the first 50 are shown at once; IncreaseChannel pages in the rest.
                        var count = 50;
                        for(var i = 0; i < vChannelInfo.Count && i < count; i++)
                        {                                
							vTemp.Add(vChannelInfo[i]);					
                        }

                        bool change = false;							
                        // With the same count, each new tag must match some shown tag on tid, pid,
                        // sid, live flag and nick; order alone is no change, while a single
                        // flipped live flag or a different count is.
                        if (vTemp.Count == vChannelList.Count)
                        {
                            foreach (var item in vTemp)
                            {
                                bool isSame = false;
                                foreach (var shownTag in vChannelList)
                                {
                                    if (item.lTid == shownTag.lTid &&
                                        item.lPid == shownTag.lPid &&
                                        item.lSid == shownTag.lSid &&
                                        item.bIsLive == shownTag.bIsLive &&
                                        item.sNick == shownTag.sNick)
                                    {
                                        isSame = true;
                                    }
                                }
                                if (!isSame)
                                {
                                    change = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            change = true;
                        }
                        // The snapshot is replaced even without a change so the next reply is
                        // compared with it.
                        vChannelList = vTemp;
						
						if (change)
						{						
								// The UI block reads vChannelList when it runs, so it shows the
								// newest snapshot even if another reply replaced it meanwhile.
								DispatcherHelper.CheckBeginInvokeOnUI(()=>{
								try
								{
									lock (objLock)
									{                                        
                                        vChannelUi.Clear();
                                        foreach (var vm in vChannelList)
										{
											vChannelUi.Add(vm);
										}
									}
								}
								catch { }
							});
						}
						
                        ActionChannelName?.Invoke(resp.sName, resp.sLogo, resp.lSTid, resp.iPtSign);
                    }
                    else
                    {
                        // A null reply retries after 3 s with the same tid; the shared counter is
                        // reset only by a good reply.
                        if (iTryReqGetChannelInfoCount++ < 3)
                        {
                            Thread.Sleep(3 * 1000);
                            ReqGetChannelInfo(lTid);
                        }
                    }
            };
				NetImpl.NetRequest(tafReq);
			}
			catch{}
		}
		
		

        int iTryReqGetChannelInfoCount = 0;
        /// <summary>
        /// Last list of up to 50 tags sent to the UI, used only for change detection.
        /// </summary>
        ObservableCollection<ChannelTag> vChannelList = new ObservableCollection<ChannelTag>();

        /// <summary>
        /// The reply callback is empty; PersonInfo is filled only by the lUri 6051 push handler.
        /// </summary>
        public void ReqUserBar(long lTid, long lSid)
        {
            try
            {
                ZENTERIX.UserBarReq req = new ZENTERIX.UserBarReq();
                req.tId = new ZENTERIX.UserId();
                NetImpl.loginProxy.FillUserId(req.tId);
                req.lTid = lTid;
                req.lSid = lSid;

                TafReq tafReq = new TafReq();
                tafReq.eReqMode = TafReq.ReqModeTag.ReqMode_Default;
                tafReq.Pack = WupHelper.MakeupPacket(req, "ActivityUIServer", "getUserBar");
                tafReq.act = (pk) => { };
                NetImpl.NetRequest(tafReq);
            }
            catch { }
        }

        /// <summary>
        /// Always posts a PlayVideo for the given ids once a reply arrives; lPid and FirstEnterPid
        /// are set only when the reply carries a notice.
        /// </summary>
        public void ReqChannelLiving(long lTid, long lSid)
        {
            try
            {
                ZENTERIX.GetLivingInfoReq req = new ZENTERIX.GetLivingInfoReq();
                req.tId = new ZENTERIX.UserId();
                NetImpl.loginProxy.FillUserId(req.tId);
                req.lTopSid = lTid;
                req.lSubSid = lSid;
                req.lPresenterUid = 0;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "getLivingInfo");
                tafReq.act += (pk) =>
                {
                    try
                    {
                        var resp = WupHelper.PacketToResp<ZENTERIX.GetLivingInfoRsp>(pk);
                        PlayVideo cmdVideo = new PlayVideo();
                        cmdVideo.lTid = lTid;
                        cmdVideo.lSid = lSid;
                        if (resp != null && resp.tNotice != null)
                        {
                            FirstEnterPid = resp.tNotice.lPresenterUid;
                            cmdVideo.lPid = resp.tNotice.lPresenterUid;
                        }
                        CommImpl.PostMessage(cmdVideo);
                    }
                    catch { }
                };
                NetImpl.NetRequest(tafReq);
            }
            catch { }
        }

        public void ReqGuardPresenterList()
        {
            try
            {
                // Sends nothing unless logged in, so the timer, pushes and login handlers can all
                // call it freely.
                if (loginProxy == null || loginProxy.LoginArgs == null || !loginProxy.LoginArgs.bLogin)
                {
                    return;
                }
                ZENTERIX.GetUserAllGuardianReq req = new ZENTERIX.GetUserAllGuardianReq();
                req.tId = new ZENTERIX.UserId();
                loginProxy.FillUserId(req.tId);

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "liveui", "GetUserAllGuardian");
                tafReq.act += (pk) =>
                {
                    try
                    {
                        var resp = WupHelper.PacketToResp<ZENTERIX.GetUserAllGuardianRsp>(pk);
                        if (resp == null)
                        {
                            return;
                        }
                        var vTemp = new List<ZENTERIX.GuardPresenterInfo>();
                        // Keeps at most the first 20 guardian entries from the reply.
                        for (int i = 0; i < resp.vPresenterInfo.Count && i < 20; i++)
                        {
                            vTemp.Add(resp.vPresenterInfo[i]);
                        }
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // Assigned on the UI thread as a new list so Set raises
                            // PropertyChanged.
                            vGuardPresenter = vTemp;
                        });
                    }
                    catch (Exception) { }
                };
                NetImpl.NetRequest(tafReq);

                // The log message is posted right after the request is sent, not when its reply
                // arrives.
                TafLog log = new TafLog(string.Format("user:{0} had reqGuardPresenterList In YYVM", loginProxy.LoginArgs.lUid), false);
                CommImpl.PostMessage(log);
            }
            catch (Exception) { }
        }

        void ShowInfoView(bool visible)
        {
            try
            {
                // The visibility change is always marshaled to the UI thread, so callers on pool
                // threads can use it.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    try
                    {
                        bShowInfoView = visible ? Visibility.Visible : Visibility.Collapsed;
                    }
                    catch (Exception) { }
                });
            }
            catch (Exception) { }
        }

        void ReqGetGuildCard()
        {
            try
            {
                // Needs a positive lPid from a register message; the reply goes to
                // OnReqGetGuildCardAction.
                if (loginProxy == null || lPid <= 0)
                {
                    return;
                }
                ZENTERIX.GetGuildCardReq req = new ZENTERIX.GetGuildCardReq();
                req.tId = new ZENTERIX.UserId();
                loginProxy.FillUserId(req.tId);
                req.lPid = lPid;
                // The card is asked for the uid FillUserId just put in.
                req.lUid = req.tId.lUid;

                TafReq tafReq = new TafReq();
                tafReq.Pack = WupHelper.MakeupPacket(req, "guildui", "getGuildCard");
                tafReq.act += OnReqGetGuildCardAction;
                NetImpl.NetRequest(tafReq);

                TafLog log = new TafLog(string.Format("请求工会身份发送 userID = {0}，lpid = {1}", req.tId.lUid, lPid), false);
                CommImpl.PostMessage(log);
            }
            catch (Exception) { }
        }

        void OnReqGetGuildCardAction(UniPacket packet)
        {
            try
            {
                if (packet == null || loginProxy == null || loginProxy.LoginArgs == null)
                {
                    return;
                }
                var resp = WupHelper.PacketToResp<ZENTERIX.GetGuildCardRsp>(packet);
                // Replies whose card uid is not the logged-in uid are ignored, such as one
                // arriving after the account changed.
                if (resp == null || resp.tCard == null || loginProxy.LoginArgs.lUid != resp.tCard.lUid)
                {
                    return;
                }
                // Set on the callback thread from the card's iPos cast to EGuildPos.
                UserGHType = (ZENTERIX.EGuildPos)resp.tCard.iPos;

                TafLog log = new TafLog(string.Format("请求工会身份返回 userID = {0}, pos={1}", resp.tCard.lUid, resp.tCard.iPos), false);
                CommImpl.PostMessage(log);
            }
            catch (Exception) { }
        }

        #region interface

        /// <summary>
        /// 切换频道左侧可见命令.
        /// </summary>
        private RelayCommand _leftVisibleCmd;
        /// <summary>
        /// 切换直播列表可见命令.
        /// </summary>
        private RelayCommand<object> _switchTabCmd;

        ///<summary>
        ///点击直播按钮，观看该直播
        ///</summary>
        private RelayCommand<object> _liveCmd;

        private RelayCommand<object> _channelCmd;




        /// <summary>
        /// 切换频道左侧可见命令.
        /// </summary>
        public RelayCommand LeftVisibleCmd
        {
            get
            {
                // Built once on first read and reused; each run flips bLeftVisible.
                return this._leftVisibleCmd
                        ?? (this._leftVisibleCmd = new RelayCommand(
                            () =>
                            {
                                try
                                {
                                    this.bLeftVisible = !this.bLeftVisible;
                                }
                                catch { }
                            }));
            }
        }

        /// <summary>
        /// 用于处理直播列表显式与否
        /// </summary>
        public RelayCommand<object> SwitchTabCmd
        {
            get
            {
                // Parses the parameter's text with bool.Parse, so "True" or "false" work; null or
                // other text throws, is caught and leaves bLiveVisible unchanged.
                return this._switchTabCmd
                        ?? (this._switchTabCmd = new RelayCommand<object>(
                            (obj) =>
                            {
                                try
                                {
                                    //直播列表可见
                                    if (bool.Parse(obj.ToString()))
                                    {
                                        this.bLiveVisible = true;

                                    }
                                    //直播列表不可见
                                    else
                                    {
                                        this.bLiveVisible = false;
                                    }
                                }
                                catch { }
                            }));
            }
        }

        /// <summary>
        /// 点击直播按钮，观看该直播
        /// </summary>
        public RelayCommand<object> LiveCmd
        {
            get
            {
                return this._liveCmd
                        ?? (this._liveCmd = new RelayCommand<object>(
                            (obj) =>
                            {
                                try
                                {
                                    if (obj is LiveTag tag)
                                    {
                                        bool IsLiving = false;
                                        // IsLiving changes only if the callback runs before
                                        // CommImpl.Request returns, because the check below reads
                                        // it right after the call.
                                        PresenterLiveStateReq cmd = new PresenterLiveStateReq();

                                        cmd.act += (liveState) =>
                                        {
                                            //正在直播
                                            if (liveState != null)
                                            {
                                                IsLiving = liveState.IsLiving;
                                            }
                                        };
                                        CommImpl.Request(cmd);

                                        //未在直播
                                        if (!IsLiving)
                                        {
                                            // When not living, the watch messages go out first,
                                            // then a PlayVideo for the tag's presenter, channel
                                            // and sub-channel, and lUiSid follows the sub-channel.
                                            CommImpl.PostMessage(new AnchorGoWatch());

                                            CommImpl.PostMessage(new GoWatch());
                                            var tagTemp = obj as LiveTag;
                                            PlayVideo cmdVideo = new PlayVideo();
                                            cmdVideo.lPid = tagTemp.lUid;
                                            cmdVideo.lTid = tagTemp.lChannelId;
                                            cmdVideo.lSid = tagTemp.lSubchannel;
                                            CommImpl.PostMessage(cmdVideo);
                                            lUiSid = tagTemp.lSubchannel;


                                        }
                                        else
                                        {
                                            // While living, a box with a single OK button is shown
                                            // and nothing is switched.
                                            MessageBoxReq req = new MessageBoxReq();


                                            req.MsgText = "您正在直播中，请停止直播后再跳其他频道。";
                                            req.OkContent = "确定";
                                            req.CancelVisible = false;
                                            CommImpl.PostMessage(req);
                                        }
                                    }
                                }
                                catch { }
                            }));
            }
        }

        public RelayCommand<object> ChannelCmd
        {
            get
            {
                return this._channelCmd
                        ?? (this._channelCmd = new RelayCommand<object>(
                            (obj) =>
                            {
                                try
                                {
                                }
                                catch { }
                            }));
            }
        }

        #endregion
    }
}
