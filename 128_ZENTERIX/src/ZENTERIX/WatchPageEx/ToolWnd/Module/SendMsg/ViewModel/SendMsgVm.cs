/*
 * Singleton view model behind the full-screen chat input. The constructor subscribes to
 * login-state notices on the message bus, which keep bLogin current, and queues the chat view
 * plugin to load once in the background. DoFullScreenSendMsg gates a send on login, non-blank text
 * and a client-side rate limit, then posts a sendMessage request. Its reply, in
 * OnSendMessageFinish, either shows a tip or hands the returned notice to the chat view plugin.
 * Tips hide themselves after five seconds, and two 100 ms timers advance the rate-limit counters;
 * System.Timers.Timer raises Elapsed on thread-pool threads, so these fields are also touched off
 * the caller's thread.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using ZENTERIX;
using BelvaTra;
using BelvaTra.Login;
using BelvaTra.MsgBus;
using BelvaTra.Net;
using BelvaTra.Plugin;
using BelvaTra.Plugin.Interface;
using BelvaTra.Report;
using BelvaTra.UI;
using BelvaTra.UI.Controls.Buttons;
using Zenterix.WatchPageEx.ViewModel;
using Wup;
using Timer = System.Timers.Timer;

namespace Zenterix.WatchPageEx.ToolWnd.Module.SendMsg.ViewModel
{
    public class SendMsgVm : ViewModelBase
    {
        private static readonly Lazy<SendMsgVm> LazyInstance = new Lazy<SendMsgVm>(() => new SendMsgVm());
        public static SendMsgVm Instance => LazyInstance.Value;

        public SendMsgVm()
        {
            InitMsgBusImpl();
            // Starting the load as a task lets construction return before the plugin is loaded;
            // until then _chatViewPlugin is null and send replies are not forwarded to it.
            Task.Factory.StartNew(LoadChatViewModule, CancellationToken.None, TaskCreationOptions.None, Scheduler.TaskService.OneTask);
        }

        private void InitMsgBusImpl()
        {
            if (_busImpl == null)
            {
                _busImpl = new MsgBusImpl();
                // The notice's full type name serves as the bus address, and OnInvokeBusRecv
                // matches against the same string.
                _busImpl.vRegisters.Add(typeof(LoginStateChangeNotcie).ToString());
                MsgService.Register(_busImpl);
                _busImpl.InvokeBusRecv += OnInvokeBusRecv;
            }
        }

        private void LoadChatViewModule()
        {
            try
            {
                // The lock and null check keep the plugin from being loaded twice if this runs
                // again.
                lock (_pluginLock)
                {
                    if (_chatViewPlugin == null)
                    {
                        _chatViewPlugin = PluginService.Instance.LoadPlugin("Zenterix.ChatView.dll");
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message ?? "");
            }
        }

        #region Public Property

        /// <summary>
        /// Tracks login as reported by bus notices; sending itself checks FXService directly.
        /// </summary>
        public bool bLogin
        {
            get => _bLogin;
            set => Set(ref _bLogin, value);
        }

        public bool bShowFullScreenSpeakForbidTips
        {
            get => _bShowFullScreenSpeakForbidTips;
            set => Set(ref _bShowFullScreenSpeakForbidTips, value);
        }

        public string sFullScreenSpeakForbidTips
        {
            get => _sFullScreenSpeakForbidTips;
            set => Set(ref _sFullScreenSpeakForbidTips, value);
        }

        public bool bTextboxFocused
        {
            get => _bTextboxFocused;
            set => Set(ref _bTextboxFocused, value);
        }

        #endregion

        private void OnInvokeBusRecv(string uri, List<byte> data, IMsgBus sender, bool bcross, Dictionary<string, object> objMap)
        {
            try
            {
                if (uri == typeof(LoginStateChangeNotcie).ToString())
                {
                    // A notice that deserializes to null leaves bLogin unchanged.
                    var bloginNotice = WupHelper.ByteToResp<LoginStateChangeNotcie>(data.ToArray());
                    if (bloginNotice != null)
                    {
                        bLogin = bloginNotice.bLogined;
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #region 发送消息
        private readonly object _pluginLock = new object();


        /// <summary>
        /// Baseline rate-limit values, copied into the working values below on every check. A gap
        /// of 6 seconds resets the count, and 6 quick sends start a 20-second ban.
        /// </summary>
        private float TWO_TIMES_SPEAK_NORMAL = 6.0f;
        private float BAN_SPEAK_TIME_NORMAL = 20.0f;
        private int MAX_SPEAK_TIMES_NORMAL = 6;

        private float TWO_TIMES_SPEAK = 6.0f;
        private float BAN_SPEAK_TIME = 20.0f;
        private int MAX_SPEAK_TIMES = 6;

        /// <summary>
        /// Rate-limit state. bCanSpeak is false during a ban, CurSpeakTimes counts sends made less
        /// than TWO_TIMES_SPEAK seconds apart, and the two float counters are seconds advanced by
        /// 0.1 per 100 ms timer tick.
        /// </summary>
        private bool bCanSpeak = true;
        private int CurSpeakTimes = 0;
        private float CurBanTime = 0;
        private float CurTimeAfterLastSpeak = 0;

        private bool _bLogin = false;
        private Timer _afterLastSpeakTimer;
        private Timer _banTimeTimer;
        private Timer _fullScreenSpeakForbidTipsTimer;
        private bool _bShowFullScreenSpeakForbidTips = false;
        private string _sFullScreenSpeakForbidTips = "你已被禁止发言！";
        private bool _bTextboxFocused;
        private IModulePlugin _chatViewPlugin;
        private MsgBusImpl _busImpl;

        private void ResetSpeakInfo()
        {
            bCanSpeak = true;
            CurSpeakTimes = 0;
            CurBanTime = 0;
            CurTimeAfterLastSpeak = 0;
        }

        /// <summary>
        /// Returns true when the message was sent or the login window was opened instead; on false,
        /// a tip explaining why is shown for five seconds. A null content throws on Trim, which is
        /// caught and logged, returning false without a tip.
        /// </summary>
        public bool DoFullScreenSendMsg(string content)
        {
            bool result = false;
            string tips = "";
            try
            {
                if (!FXService.Instance.bLogined)
                {
                    // Counts as success so no tip is shown, but the message itself is dropped.
                    LoginService.Instance.Login(FXService.Instance.GetTopWnd());
                    result = true;
                }
                else
                {
                    string sText = content.Trim();
                    if (sText.Length <= 0)
                    {
                        tips = "不能发送空消息！";
                    }
                    else if (!FXService.Instance.bLogined)
                    {
                        tips = "还没有登录";
                    }
                    else if (!IsCanSpeakOfFrequently())
                    {
                        // Reached only for non-empty text after IsCanSpeakOfFrequently refused
                        // this send; blank messages never touch the rate-limit counters.
                        tips = GetSpeakFrequentlyForbidText();
                    }
                    else
                    {
                        InvokeSpeakContent(sText);
                        result = true;
                    }
                }
                if (!result)
                {
                    ShowFullScreenSpeakForbidTips(true, tips);
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            return result;
        }

        private string GetSpeakFrequentlyForbidText()
        {
            // Example: 5.3 seconds into a 20-second ban gives (int)(20 - 5.3 + 1) = 15 seconds.
            int iNeedWaitSeconds = (int)(BAN_SPEAK_TIME - CurBanTime + 1);
            return "说得太快啦，休息" + iNeedWaitSeconds.ToString() + "秒吧~";
        }

        private void InvokeSpeakContent(string sText)
        {
            try
            {
                var req = new SendMessageReq();
                req.tUserId = FXService.Instance.UserId(true);
                req.lPid = WatchVM.Instance.lCurPid;
                req.sContent = sText;
                req.tBulletFormat = new BulletFormat();
                req.tBulletFormat.iFontColor = WatchVM.Instance.iBulletColor;

                var tafReq = new TafReq();
                // Packs the request for the liveui service's sendMessage call; the reply arrives
                // later in OnSendMessageFinish, not here.
                tafReq.reqPack = WupHelper.MakeupPacket(req, "liveui", "sendMessage");
                tafReq.OnCallRsp = OnSendMessageFinish;
                tafReq.eReqMode = ReqMode.ERM_NOT_CACHE;
                NetService.Instance.Req(tafReq);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        private void OnSendMessageFinish(TafRsp obj)
        {
            try
            {
                // A non-zero transport code is only logged, and the user sees no tip for it.
                if (obj.retCode != 0)
                {
                    LogHelper.LogError(string.Format("sendMessage error, code:{0}", obj.retCode));
                    return;
                }

                var rsp = WupHelper.PacketToResp<SendMessageRsp>(obj.rspPack);
                // Checked in this order: status 905 shows the fixed phone-binding tip, otherwise a
                // server toast is shown, otherwise a returned notice is forwarded. Only the notice
                // branch reports the click event.
                if (rsp.iStatus == 905)
                {
                    ShowFullScreenSpeakForbidTips(true, "发言需要绑定手机哦~");
                }
                else if (!string.IsNullOrEmpty(rsp.sToast))
                {
                    ShowFullScreenSpeakForbidTips(true, rsp.sToast);
                }
                else if (rsp.tNotice != null)
                {
                    var dic = new Dictionary<string, object>();
                    // Keyed by the notice's full type name, the same addressing the bus uses for
                    // its messages.
                    dic.Add(rsp.tNotice.GetType().ToString(), rsp.tNotice);
                    _chatViewPlugin?.SetBusData(dic);
                    var list = new List<Tuple<string, string>>
                    {
                        new Tuple<string, string>("ayyuid", WatchVM.Instance.lCurPid.ToString()),
                        new Tuple<string, string>("gameId", WatchVM.Instance.iCurGameid.ToString()),
                        new Tuple<string, string>("send_location", "1")
                    };
                    WelriTo.ReportEventWithPropParam("click/zhibo/sendwords", "用户公屏输入框发送", list, "直播间", "");
                }

                LogHelper.LogInfo("send msg finish code:" + obj.retCode);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Showing needs a non-empty message; a show call with an empty message falls to the hide
        /// branch. Each show restarts the five-second countdown, so a new tip gets the full time
        /// even if an older one was still visible.
        /// </summary>
        public void ShowFullScreenSpeakForbidTips(bool show, string msg = "")
        {
            try
            {
                if (show && msg.Length > 0)
                {
                    bShowFullScreenSpeakForbidTips = true;
                    sFullScreenSpeakForbidTips = msg;
                    if (_fullScreenSpeakForbidTipsTimer == null)
                    {
                        _fullScreenSpeakForbidTipsTimer = new Timer();
                        _fullScreenSpeakForbidTipsTimer.Interval = 1000 * 5;
                        _fullScreenSpeakForbidTipsTimer.Elapsed += (sender, args) =>
                        {
                            // Hiding also stops the timer, so it fires once per show despite Timer
                            // repeating by default.
                            ShowFullScreenSpeakForbidTips(false);
                        };
                    }

                    if (_fullScreenSpeakForbidTipsTimer.Enabled)
                    {
                        _fullScreenSpeakForbidTipsTimer.Stop();
                    }
                    _fullScreenSpeakForbidTipsTimer.Start();
                }
                else
                {
                    _fullScreenSpeakForbidTipsTimer?.Stop();
                    bShowFullScreenSpeakForbidTips = false;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// 时间间隔统计发言时间
        /// </summary>
        /// <returns></returns>
        private bool IsCanSpeakOfFrequently()
        {
            // Counts this send and returns whether it may go out. Example with sends 1 second
            // apart: the counter goes from 1 to 6, and the sixth send still returns true but sets
            // the ban. The seventh is then refused until BanTimeTimer_Tick clears it about 20
            // seconds later. A gap of at least 6 seconds since the last allowed send resets the
            // counter to 1.
            try
            {
                if (bCanSpeak == false)
                {
                    return false;
                }
                // Working values are reset to the baselines each time, so any change to them lasts
                // only until the next check.
                TWO_TIMES_SPEAK = TWO_TIMES_SPEAK_NORMAL;
                BAN_SPEAK_TIME = BAN_SPEAK_TIME_NORMAL;
                MAX_SPEAK_TIMES = MAX_SPEAK_TIMES_NORMAL;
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
                        if (_banTimeTimer == null)
                        {
                            _banTimeTimer = new Timer();
                            _banTimeTimer.Interval = 100;
                            _banTimeTimer.Elapsed += new ElapsedEventHandler(BanTimeTimer_Tick);
                        }
                        _banTimeTimer.Start();
                    }
                }
                // Each allowed send restarts the gap measurement from zero; the timer keeps
                // ticking until the gap passes TWO_TIMES_SPEAK.
                CurTimeAfterLastSpeak = 0;
                if (_afterLastSpeakTimer == null)
                {
                    _afterLastSpeakTimer = new Timer();
                    _afterLastSpeakTimer.Interval = 100;
                    _afterLastSpeakTimer.Elapsed += new ElapsedEventHandler(AfterLastSpeakTimer_Tick);
                }
                _afterLastSpeakTimer.Start();
                return true;
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }

            // Reached only after an exception, which blocks the send.
            return false;
        }

        private void BanTimeTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                CurBanTime += 0.1f;
                // At 0.1 per tick this passes 20 after about 200 ticks; the reset then clears the
                // ban, the counter and the gap.
                if (CurBanTime > BAN_SPEAK_TIME)
                {
                    ResetSpeakInfo();
                    _banTimeTimer.Stop();
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }

        private void AfterLastSpeakTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                CurTimeAfterLastSpeak += 0.1f;
                // Stopping just past the threshold leaves the gap at about 6.1, which is enough
                // for the next send to reset the count to 1.
                if (CurTimeAfterLastSpeak > TWO_TIMES_SPEAK)
                {
                    _afterLastSpeakTimer.Stop();
                }
            }
            catch (Exception exp)
            {
                LogHelper.LogError(exp.Message);
            }
        }


        #endregion

    }
}
