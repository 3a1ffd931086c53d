/*
 * Acts as the main window's bindable state and as the hub that turns message-bus commands into
 * window actions. The constructor registers one handler per command type with CommImpl.Impl, and
 * the handlers that touch MainWin or BorderWindow do so through the UI dispatcher. Full screen,
 * maximize, minimize, hide and exit, the chat area margin and the title-bar start-live button are
 * all driven from those handlers. A five-second timer started in the constructor fetches audience
 * experiment data and the button's dynamic config, and presenter experiment data arriving by
 * message is merged with the audience set into ExperimentChangedNotice. Almost every handler
 * swallows its own exceptions, so a failure silently ends just that handler.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Timers;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.CmdNet;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Zenterix.MessageBus.CmdPage.Notice;
using GalaSoft.MvvmLight.Threading;
using Zenterix.MessageBus.CmdPage;
using Zenterix.MessageBus.CmdLog;
using Zenterix.MessageBus.CmdPresenter;
using EldaRix;
using static Zenterix.JalteNix.ViewModel.YYVM;

namespace EldaRix.ViewModel
{
    /// <summary>
    /// This class contains properties that the main View can data bind to.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// System.Timers timer that raises Elapsed on a thread-pool thread, not the UI thread; the
        /// elapsed handler stops it first, so it fires once 5000 ms after construction even though
        /// Elapsed would otherwise repeat.
        /// </summary>
        private Timer DelayReqExperiment;
        /// <summary>
        /// Last title-button value read from dynamic config by GetNewTemplateTitleLiveBtnVisible;
        /// it stays false until a config reply arrives, and it is combined with IsAnchorPage
        /// whenever either one changes.
        /// </summary>
        private bool StartLiveBtnCfg = false;
        /// <summary>
        /// Set to true by the GoAnchor handler and to false by GoWatch; while it is true the title
        /// start-live button is hidden whatever the config says.
        /// </summary>
        private bool IsAnchorPage = false;

        /// <summary>
        /// Assigned from outside; the handlers dereference both windows, mostly without null
        /// checks, so a handler that runs before they are set throws inside its own try block and
        /// does nothing.
        /// </summary>
        public MainWindow MainWin { get; set; }
        public BorderWindow BorderWindow { get; set; }

        /// <summary>
        /// Taken only inside the maximize handler, which already runs on the UI thread through the
        /// dispatcher.
        /// </summary>
        private object lockObj = new object();

        /// <summary>
        /// Border thickness saved when full screen is entered and put back when it is left, so
        /// leaving full screen returns to whatever border was showing before, normal or maximized.
        /// </summary>
        private Thickness OldThickness = MainViewModel.NormalScrennThickness;
        public Thickness BorderThicknessValue
        {
            get { return _borderThicknessValue; }
            set { Set(() => BorderThicknessValue, ref _borderThicknessValue, value); }
        }
        /// <summary>
        /// Starts at the normal border (1,0,1,1); the maximize handler switches it between this and
        /// FullScrennThickness (0 on every side).
        /// </summary>
        private Thickness _borderThicknessValue = MainViewModel.NormalScrennThickness;

        public Thickness ChatViewMargin
        {
            get { return _chatViewMargin; }
            set { Set(() => ChatViewMargin, ref _chatViewMargin, value); }
        }
        /// <summary>
        /// Starts at the audience margin; the AnchorLiving, AnchorExpandNotice and
        /// InteractiveChangeNotice handlers replace it as a whole value, because Thickness is a
        /// struct and changing a field of a copy would not raise a change notification.
        /// </summary>
        private Thickness _chatViewMargin = MainViewModel.AudiThick;

        public bool TitleStartLiveBtnVisible
        {
            get { return _titleStartLiveBtnVisible; }
            set { Set(() => TitleStartLiveBtnVisible, ref _titleStartLiveBtnVisible, value); }
        }
        /// <summary>
        /// Bound visibility of the title start-live button, written only by
        /// UpdateTilteLiveBtnVisibility.
        /// </summary>
        private bool _titleStartLiveBtnVisible = false;

        private static MainViewModel _vm;
        /// <summary>
        /// Creates the instance on the first call and returns that same one afterwards; the
        /// constructor is public as well, and every construction registers its own full set of bus
        /// handlers.
        /// </summary>
        public static MainViewModel Instance()
        {
            return _vm ?? (_vm = new MainViewModel());
        }

        /// <summary>
        /// Last audience experiment set received; it starts empty, so the first non-empty reply
        /// always counts as changed because the counts differ.
        /// </summary>
        private Dictionary<string, string> AudExpInfo = new Dictionary<string, string>();
        /// <summary>
        /// Last presenter experiment set received by message; while it is empty, the merge returns
        /// the audience set unchanged.
        /// </summary>
        private Dictionary<string, string> PresenterExpInfo = new Dictionary<string, string>();

        /// <summary>
        /// Value handed to every GetStartLiveFrom requester; it stays 2 unless another class
        /// assigns it.
        /// </summary>
        public int GoAnchorFrom = 2;
        public MainViewModel()
        {
            try
            {
                // Full screen maximizes MainWin and drops the border to zero, keeping the previous
                // thickness in OldThickness; leaving restores that thickness and calls
                // UpdateMainWindowsPostion so the window is placed again after returning to
                // Normal.
                CommImpl.Impl.Register(typeof(WinFullScreenNotice), obj =>
                {
                    try
                    {
                        WinFullScreenNotice cmd = obj as WinFullScreenNotice;
                        if (cmd == null)
                            return;

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            if (cmd.bFullScreen)
                            {
                                MainWin.WindowState = WindowState.Maximized;//全屏消息
                                OldThickness = BorderThicknessValue;
                                BorderThicknessValue = FullScrennThickness;
                                bFullScreen = true;
                            }
                            else
                            {
                                MainWin.WindowState = WindowState.Normal;
                                BorderThicknessValue = OldThickness;

                                bFullScreen = false;
                                MainWin.UpdateMainWindowsPostion();
                            }
                        });
                    }
                    catch (System.Exception)
                    {
            
                    }
                });

                // Maximizing acts on BorderWindow, not MainWin; afterwards bMaximization is read
                // back from the real window state rather than from the request, so the bound flag
                // matches what the window actually did.
                CommImpl.Impl.Register(typeof(WinMaximizationNotice), obj =>
                {
                    try
                    {
                        WinMaximizationNotice cmd = obj as WinMaximizationNotice;
                        if (cmd != null)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                lock (lockObj)
                                {
                                    if (cmd.bMaximization)
                                    {
                                        BorderWindow.WindowState = WindowState.Maximized;
                                        BorderThicknessValue = FullScrennThickness;
                                    }
                                    else
                                    {
                                        BorderWindow.WindowState = WindowState.Normal;
                                        BorderThicknessValue = NormalScrennThickness;
                                    }

                                    bMaximization = ((BorderWindow.WindowState == WindowState.Maximized) ? true : false);
                                }
                            });
                        }
                    }
                    catch (System.Exception)
                    {

                    }
                });

                // A missing window or a message of another type returns before anything else
                // happens.
                CommImpl.Impl.Register(typeof(WinMinimizationNotice), obj =>
                {
                    try
                    {
                        if (!(obj is WinMinimizationNotice) || MainWin == null || BorderWindow == null)
                            return;

                        // MinMode is captured by both the reply callback and the UI delegate, so
                        // the UI delegate reads whatever the reply wrote before it runs; with no
                        // reply, 0 stays and the window is minimized rather than hidden.
                        int MinMode = 0;
                        WinMinModeReq req = new WinMinModeReq();
                        req.act += delegate (WinMinModeRsp rsp)
                        {
                            if (rsp == null)
                                return;

                            WinMinModeRsp rsp1 = rsp as WinMinModeRsp;
                            if (rsp1 != null)
                                MinMode = rsp1.MinMode;
                        };
                        CommImpl.Impl.Request(req);

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // Mode 0 minimizes BorderWindow and hides MainWin; any other mode
                            // hides both, so no minimize animation plays on the border window.
                            if (MinMode == 0)//最小化
                            {
                                this.BorderWindow.WindowState = WindowState.Minimized;
                                MainWin.Hide();
                            }
                            else//关闭
                            {
                                this.BorderWindow.Hide();//关闭不产生boder关闭动画
                                MainWin.Hide();
                            }
                        });
                    }
                    catch (System.Exception)
                    {

                    }
                });

                // Reads the close mode and the live state through two requests, then picks between
                // asking for confirmation, exiting the process or only hiding both windows.
                CommImpl.Impl.Register(typeof(WinCloseNotice), obj =>
                {
                    try
                    {
                        WinCloseNotice cmd = obj as WinCloseNotice;
                        if (cmd == null)
                            return;

                        // Stays 0 unless the reply sets it; 0 means the process exits after
                        // hiding, and any other value keeps it running with the windows hidden.
                        int CloseMode = 0;
                        WinCloseModeReq req = new WinCloseModeReq();
                        req.act += delegate (WinCloseModeRsp rsp)
                        {
                            if (rsp == null)
                                return;

                            WinCloseModeRsp rsp1 = rsp as WinCloseModeRsp;
                            if (rsp1 != null)
                                CloseMode = rsp1.CloseMode;
                        };
                        CommImpl.Impl.Request(req);

                        // A missing or unusable reply leaves IsLiving false, which takes the
                        // non-live path and can end the process.
                        bool IsLiving = false;
                        PresenterLiveStateReq config = new PresenterLiveStateReq();
                        config.act += new System.Action<PresenterLiveStateRsp>(
                            reply =>
                            {
                                PresenterLiveStateRsp rsp = reply as PresenterLiveStateRsp;
                                if (rsp != null)
                                    IsLiving = rsp.IsLiving;
                            });
                        CommImpl.Impl.Request(config);

                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            // While live, nothing closes right away: a message box asks the user
                            // to confirm stopping the broadcast and leaving, and all the work
                            // happens only in its answer callback.
                            if (IsLiving)
                            {
                                MessageBoxReq msg = new MessageBoxReq();
                                msg.MsgText = "您正在直播中，确定要停止直播并退出？";
                                msg.OkContent = "确定退出";

                                msg.act += new System.Action<object>(
                                    answer =>
                                    {
                                        if (answer == null) return;
                                        // The answer is converted from its text form, so "True"
                                        // continues and "False" returns; text that is not a
                                        // boolean throws inside the callback and stops there.
                                        if (!System.Convert.ToBoolean(answer.ToString())) return;

                                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                        {
                                            try
                                            {
                                                MainWin.Hide();
                                                BorderWindow.Hide();
                                            }
                                            catch (System.Exception)
                                            {

                                            }
                                        });

                                        // After confirmation the parent window is told to detach
                                        // the watch process and then to unload the module, and
                                        // only after that is PresenterStopLive posted; the process
                                        // is not exited on this path.
                                        IndependentModule.Instance().sendMsgToParentWnd(new BriraVia.DetachProcess(), BriraVia.Envent_Id.DETACH_WATCH_PROCESS);
                                        IndependentModule.Instance().sendMsgToParentWnd(new BriraVia.UnloadModule(), BriraVia.Envent_Id.UNLOAD_MODULE);

                                        //点击确定退出，发送停止直播请求
                                        CommImpl.Impl.PostMessage(new PresenterStopLive());
                                    });
                                CommImpl.Impl.PostMessage(msg);
                            }
                            else
                            {
                                // The non-live path always sends an unload with iCode 0 to the
                                // parent before it looks at forceClose or CloseMode.
                                BriraVia.UnloadModule unload = new BriraVia.UnloadModule();
                                unload.iCode = 0;
                                IndependentModule.Instance().sendMsgToParentWnd(unload, BriraVia.Envent_Id.UNLOAD_MODULE);

                                // forceClose exits the process no matter what CloseMode is; it is
                                // checked only here, so on the live path it has no effect.
                                if (cmd.forceClose)
                                {
                                    MainWin.Hide();
                                    BorderWindow.Hide();

                                    Environment.Exit(0);
                                    return;
                                }

                                if (CloseMode == 0)
                                {
                                    MainWin.Hide();
                                    BorderWindow.Hide();

                                    Environment.Exit(0);
                                }
                                else
                                {
                                    // The hide-only path checks both windows for null, unlike the
                                    // exit paths above it.
                                    if (MainWin != null && BorderWindow != null)
                                    {
                                        MainWin.Hide();
                                        BorderWindow.Hide();
                                    }
                                }
                            }
                        });

                    }
                    catch (System.Exception)
                    {

                    }
                });

                // Switching to the watch page clears IsAnchorPage, so the title button falls back
                // to the config value.
                CommImpl.Impl.Register(typeof(GoWatch), obj =>
                {
                    try
                    {
                        IsAnchorPage = false;
                        UpdateTilteLiveBtnVisibility(IsAnchorPage, StartLiveBtnCfg);
                        // bHandle is read right after Request returns, so only a reply delivered
                        // during that call can stop the right pane from being shown; when there is
                        // no such reply, bRightVisible is set to true.
                        bool bHandle = false;
                        var s = new WinMiniModeReq();
                        s.act = new Action<WinMiniModeRsp>((WinMiniModeRsp args) =>
                        {
                            if (args.IsMiniMode == true)
                                bHandle = true;
                        });
                        CommImpl.Impl.Request(s);
                        if (bHandle == false)
                            bRightVisible = true;

                        string info = string.Format("IsAnchorPage={0}, config={1}", IsAnchorPage, StartLiveBtnCfg);
                        CommImpl.Impl.PostMessage(new TafLog(info, false));
                    }
                    catch { }
                });

                // bRightVisible is set on the calling thread, and the UI delegate reads it again
                // when it runs to pick the margin: a live anchor gets PresentThick (bottom 28) and
                // anything else gets AudiThick (bottom 10).
                CommImpl.Impl.Register(typeof(AnchorLiving), obj =>
                {
                    try
                    {
                        AnchorLiving a = obj as AnchorLiving;
                        if (a == null)
                            return;

                        bRightVisible = a.bAnchorLiving;
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                if (bRightVisible)
                                    ChatViewMargin = PresentThick;
                                else
                                    ChatViewMargin = AudiThick;
                            }
                            catch (System.Exception)
                            {

                            }
                        });
                    }
                    catch { }
                });

                // Only a request to show chat changes anything; when ShowChat is false,
                // bRightVisible becomes false but the margin keeps its current value.
                CommImpl.Impl.Register(typeof(AnchorExpandNotice), obj =>
                {
                    try
                    {
                        AnchorExpandNotice a = obj as AnchorExpandNotice;
                        if (a == null)
                            return;

                        bRightVisible = a.ShowChat;
                        if (bRightVisible)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    ChatViewMargin = PresentThick;
                                }
                                catch (System.Exception)
                                {

                                }
                            });
                        }
                    }
                    catch { }
                });

               
                // Stores the tid and the sid from registration; lStartSid later becomes the subid
                // part of the value built by GetPlaneTicket.
                CommImpl.Impl.Register(typeof(TafRegister), obj =>
                {
                    try
                    {
                        TafRegister reg = obj as TafRegister;
                        if (reg == null)
                            return;

                        lStartTid = reg.lTid;
                        lStartSid = reg.lSid;
                        string info = string.Format("IsAnchor={0},IsReg={1},tid={2},sid={3},uid={4}",
                            reg.bAnchor, reg.bRegister, reg.lTid, reg.lSid, reg.lUid);
                        CommImpl.Impl.PostMessage(new TafLog(info, false));
                    }
                    catch { }
                });

                // Uses the same live-state request as the close handler: the parent is told to
                // detach the watch process only while live, and is told to unload the module every
                // time.
                CommImpl.Impl.Register(typeof(UnloadYYTemplate), obj =>
                {
                    try
                    {
                        bool IsLiving = false;
                        PresenterLiveStateReq config = new PresenterLiveStateReq();
                        config.act += new System.Action<PresenterLiveStateRsp>(
                            reply =>
                            {
                                PresenterLiveStateRsp rsp = reply as PresenterLiveStateRsp;
                                if (rsp != null)
                                    IsLiving = rsp.IsLiving;
                            });
                        CommImpl.Impl.Request(config);

                        if (IsLiving)
                        {
                            IndependentModule.Instance().sendMsgToParentWnd(new BriraVia.DetachProcess(), BriraVia.Envent_Id.DETACH_WATCH_PROCESS);
                        }

                        IndependentModule.Instance().sendMsgToParentWnd(new BriraVia.UnloadModule(), BriraVia.Envent_Id.UNLOAD_MODULE);
                    }
                    catch { }
                });
                //显示主窗口
                CommImpl.Impl.Register(typeof(ShowMainWindow), obj =>
                {
                    try
                    {
                        if (obj is ShowMainWindow)
                        {
                            DispatcherHelper.CheckBeginInvokeOnUI(() =>
                            {
                                try
                                {
                                    MainWin?.DoShowWindow();
                                }
                                catch (System.Exception)
                                {
                                    
                                }
                            });
                           
                        }
                    }
                    catch 
                    {
                    }
                   
                });
                //是否显示右边的互动组件
                CommImpl.Impl.Register(typeof(InteractiveChangeNotice), obj =>
                {
                    try
                    {
                        var message = obj as InteractiveChangeNotice;
                        if (message != null)
                        {
                            if (message.InteractiveVisible)
                            {
                                // These are mutable static structs, so the new right margin
                                // applies to every instance and to every later assignment taken
                                // from them.
                                AudiThick.Right = 10;
                                PresentThick.Right = 10;

                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    try
                                    {
                                        Thickness newThic = new Thickness(
                                             ChatViewMargin.Left, ChatViewMargin.Top,
                                             10, ChatViewMargin.Bottom);
                                       
                                        ChatViewMargin = newThic;
                                    }
                                    catch (System.Exception)
                                    {

                                    }
                                });
                            }
                            else
                            {
                                AudiThick.Right = 0;
                                PresentThick.Right = 0;

                                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                                {
                                    try
                                    {
                                        Thickness newThic = new Thickness(ChatViewMargin.Left,
                                             ChatViewMargin.Top,
                                             0, ChatViewMargin.Bottom);
                                        ChatViewMargin = newThic;
                                    }
                                    catch (System.Exception)
                                    {

                                    }
                                });
                            }
                        }
                    }
                    catch
                    {
                    }
                });

                // Answers synchronously through the request's own callback; a request without a
                // callback is built but gets no reply.
                CommImpl.Impl.Register(typeof(GetPlaneTicketReq), obj =>
                {
                    try
                    {
                        GetPlaneTicketReq req = obj as GetPlaneTicketReq;
                        if (req == null)
                            return;

                        GetPlaneTicketRsp rsp = new GetPlaneTicketRsp();
                        rsp.sPlaneTicket = GetPlaneTicket();

                        if (req.act != null)
                            req.act(rsp);
                    }
                    catch
                    {}
                });

                // Forwards the presenter's experiment map to PresenterExpInfoArrived, which stores
                // it and republishes the merged set.
                CommImpl.Impl.Register(typeof(PresenterExperiment), obj =>
                {
                    try
                    {
                        PresenterExperiment req = obj as PresenterExperiment;
                        if (req == null)
                            return;

                        PresenterExpInfoArrived(req.PresenterExpInfo);
                    }
                    catch
                    { }
                });

                // Entering the anchor page hides the title start-live button whatever the config
                // says.
                CommImpl.Impl.Register(typeof(GoAnchor), obj =>
                {
                    try
                    {
                        IsAnchorPage = true;
                        UpdateTilteLiveBtnVisibility(IsAnchorPage, StartLiveBtnCfg);

                        string info = string.Format("IsAnchorPage={0}, config={1}", IsAnchorPage, StartLiveBtnCfg);
                        CommImpl.Impl.PostMessage(new TafLog(info, false));
                    }
                    catch (System.Exception)
                    {

                    }
                    
                });
                //获取从那个流程为入口启动
                CommImpl.Impl.Register(typeof(GetStartLiveFrom), obj =>
                {
                    try
                    {
                        GetStartLiveFrom req = obj as GetStartLiveFrom;
                        if (req == null)
                            return;

                        // The requester receives GoAnchorFrom as it is at the moment of the call.
                        if (req.act != null)
                            req.act(GoAnchorFrom);    
                    }
                    catch (System.Exception)
                    {

                    }
                });
               
                // A successful page subscription (state true) triggers one more title-button
                // config request, in addition to the one the timer makes, so the config can be
                // fetched more than once.
                CommImpl.Impl.Register(typeof(WsStateNotice), obj =>
                {
                    try
                    {
                        WsStateNotice notice = obj as WsStateNotice;
                        if (notice != null && notice.state)//页面发送sub成功，作为标题栏请求的启动点
                        {
                            GetTitleStartLiveBtnVisibility();
                           
                        }
                    }
                    catch (System.Exception)
                    {

                    }
                });

                // Delegate that delivers the channel name, logo, short id and sign flag; the id is
                // kept only when it is positive, and the flag is true only when ptsign is exactly
                // 1.
                VM.ActionChannelName = new Action<string, string, long, int>((name, logo, stid, ptsign) =>
                {
                    try
                    {
                        sChannelName = name;
                        if (stid > 0)
                            lShortId = stid;
                        bPtSign = (ptsign == 1) ? true : false;
                        // Window titles can only be changed on the UI thread, and the logo is
                        // assigned inside the same delegate, so it changes after the titles.
                        DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
                        {
                            try
                            {
                                BorderWindow.Title = sChannelName;

                                MainWin.Title = sChannelName;

                                sChannelLogo = logo;
                            }
                            catch
                            {

                            }
                        }));
                    }
                    catch
                    {
                    }
                });

                // A -ssid startup argument sets the short id before any channel data arrives; text
                // that cannot be parsed throws here and jumps to the outer catch, so the timer
                // below is never created or started.
                if (App.startupEventArgs.ContainsKey("-ssid"))
                    lShortId = Int64.Parse(App.getStartEventParamItem("-ssid"));

                // The null check guards against creating a second timer; Start begins the 5000 ms
                // one-shot wait.
                if (DelayReqExperiment == null)
                {
                    DelayReqExperiment = new Timer();
                    DelayReqExperiment.Interval = 5000;
                    DelayReqExperiment.Elapsed += new ElapsedEventHandler(DelayReqExperiment_Elapsed);
                }
                DelayReqExperiment.Start();
            }
            catch (System.Exception)
            {
            }

        }

        /// <summary>
        /// Stops the timer first so that it runs once, then asks for audience experiments with an
        /// empty condition and asks for the title-button config; both replies arrive through
        /// callbacks.
        /// </summary>
        private void DelayReqExperiment_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                DelayReqExperiment.Stop();

                var s = new ReqDynamicConfig();
                s.condition = new Dictionary<string, string>();
                s.experimentCallBack = new Action<Dictionary<string,string>>(OnAudienceExpInfoArrived);
                NetImpl.Impl.GetDynamicConfig(s);

                GetTitleStartLiveBtnVisibility();
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// The change check runs against the stored set before AudExpInfo is replaced, so the
        /// comparison is old against new; if the assignment came first, a change would never be
        /// seen.
        /// </summary>
        private void OnAudienceExpInfoArrived(Dictionary<string, string> exp)
        {
            try
            {
                if (exp == null)
                    return;

                string oldstr = GetExperimentInfoString(AudExpInfo);
                string newstr = GetExperimentInfoString(exp);
                string info = string.Format("old exp={0}, new exp={1}", oldstr, newstr);
                CommImpl.Impl.PostMessage(new TafLog(info, false));

                bool changed = IsExpInfoChanged(AudExpInfo, exp);
                info = string.Format("exp is {0} changed", changed);
                CommImpl.Impl.PostMessage(new TafLog(info, false));

                // AudienceExperiment is posted on every reply, and IsSendToPresenter carries
                // whether the set changed.
                AudienceExperiment e = new AudienceExperiment();
                e.IsSendToPresenter = changed;
                e.AudienceExpInfo = exp;
                CommImpl.Impl.PostMessage(e);

                AudExpInfo = exp;

                // ExperimentChangedNotice goes out only on a change; for example, the stored
                // {a:1,b:2} followed by a reply {a:1,b:2} logs "exp is False changed" and posts no
                // notice.
                if (changed)
                {
                    var total = BlendAudExpInfoWithPresenter(AudExpInfo, PresenterExpInfo);
                    if (total != null)
                    {
                        var str = GetExperimentInfoString(total);
                        CommImpl.Impl.PostMessage(new TafLog(string.Format("total exp={0}", str), false));

                        var notice = new ExperimentChangedNotice();
                        notice.info = total;
                        CommImpl.Impl.PostMessage(notice);
                    }
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// A null map returns before anything is stored; any other map replaces the presenter set
        /// and republishes the merge every time, with no change check of the kind the audience path
        /// makes.
        /// </summary>
        private void PresenterExpInfoArrived(Dictionary<string, string> pExpInfo)
        {
            try
            {
                if (pExpInfo == null)
                    return;

               
                PresenterExpInfo = pExpInfo;
                string str = GetExperimentInfoString(PresenterExpInfo);
                CommImpl.Impl.PostMessage(new TafLog(string.Format("presenter exp={0}", str), false));

                var total = BlendAudExpInfoWithPresenter(AudExpInfo, PresenterExpInfo);
                if (total != null)
                {
                    var s = GetExperimentInfoString(total);
                    CommImpl.Impl.PostMessage(new TafLog(string.Format("total exp={0}", s), false));

                    var notice = new ExperimentChangedNotice();
                    notice.info = total;
                    CommImpl.Impl.PostMessage(notice);
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Returns false when either map is null; otherwise it reports true on a different count, a
        /// missing key or a different value. With old {a:1,b:2} and new {a:1,b:3}, the counts
        /// match, key b is present, and "2" differs from "3", so it returns true.
        /// </summary>
        private bool IsExpInfoChanged(Dictionary<string, string> oldExp, Dictionary<string, string> newExp)
        {
            try
            {
                if (oldExp == null || newExp == null)
                    return false;

                // Checking the count first lets the loop go one way only: with equal counts, every
                // new key being present in the old map means the two key sets are the same.
                if (newExp.Count != oldExp.Count)//数量变化 
                    return true;

                foreach (KeyValuePair<string, string> kvNew in newExp)
                {
                    if (!oldExp.ContainsKey(kvNew.Key))	//key无匹配
                        return true;

                    if (oldExp[kvNew.Key] != newExp[kvNew.Key])	//value不同    
                        return true;   
                }

                return false;
            }
            catch (System.Exception)
            {

            }

            return false;
        }

        /// <summary>
        /// Copies the audience entries first and adds presenter entries only for keys not already
        /// present, so audience values win. Audience {a:1} with presenter {a:2,b:3} gives
        /// {a:1,b:3}. An empty or null presenter set returns the audience map itself, not a copy.
        /// </summary>
        private Dictionary<string, string> BlendAudExpInfoWithPresenter(Dictionary<string, string> audExp, Dictionary<string, string> preExp)
        {
            try
            {
                if (preExp == null || preExp.Count == 0)
                    return audExp;

                // Copying into a fresh dictionary keeps AudExpInfo from being modified; if the
                // copy throws, for example on a null audience map, the method returns null and the
                // callers post no notice.
                Dictionary<string, string> total = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> kvNew in audExp)
                {
                    total.Add(kvNew.Key, kvNew.Value);
                }

                foreach(KeyValuePair<string, string> kvNew in preExp)
                {
                    if (!total.ContainsKey(kvNew.Key))
                        total.Add(kvNew.Key, kvNew.Value);
                }

                return total;
            }
            catch (System.Exception)
            {

            }
            return null;
        }

        /// <summary>
        /// Builds log text as key.value pairs joined by commas; {a:1,b:2} becomes "a.1,b.2". A null
        /// or empty map gives "".
        /// </summary>
        private string GetExperimentInfoString(Dictionary<string, string> expInfo)
        {
            try
            {
                if (expInfo == null || expInfo.Count == 0)
                    return "";

                string s = "";
                foreach (KeyValuePair<string, string> kpv in expInfo)
                {

                    string seg = string.Format("{0}.{1},", kpv.Key, kpv.Value);
                    s += seg;
                }
                // TrimEnd strips every trailing comma, so a final value that itself ends in commas
                // loses those as well.
                s = s.TrimEnd(',');
                return s;
            }
            catch (System.Exception)
            {

            }
            return "";
        }

        /// <summary>
        /// Fills the two placeholders with the short id and the start sid; with lShortId 123 and
        /// lStartSid 456 the text gets sid=123 and subid=456, and an unset value shows as 0.
        /// </summary>
        private string GetPlaneTicket()
        {
            try
            {
                return string.Format("yy://pd-[sid={0}&subid={1}]", lShortId, lStartSid);
            }
            catch { }

            return "";
        }

        /// <summary>
        /// FullScrennThickness (0 on all sides) and NormalScrennThickness (1,0,1,1) are the two
        /// border values used by the full-screen and maximize handlers.
        /// </summary>
        private static Thickness FullScrennThickness = new Thickness(0);
        private static Thickness NormalScrennThickness = new Thickness(1, 0, 1, 1);
        //主播和观众手动设置不同参数
        static private Thickness AudiThick = new Thickness(0, 10, 10, 10);
        /// <summary>
        /// The presenter margin differs from the audience one only in its bottom, 28 against 10;
        /// the right side of both is rewritten at run time by InteractiveChangeNotice.
        /// </summary>
        static private Thickness PresentThick = new Thickness(0, 10, 10, 28);

        
        public bool bFullScreen
        {
            get { return _bFullScreen; }
            set
            {
                Set(() => bFullScreen, ref _bFullScreen, value);
            }
        }
        private bool _bFullScreen = false;

        /// <summary>
        /// The getter writes the backing field through the setter from BorderWindow's current
        /// state, so a binding read can raise PropertyChanged when the window was maximized or
        /// restored by other means; with no window, the stored value is returned.
        /// </summary>
        public bool bMaximization//窗口最大化状态与BorderWindow窗口状态绑定
        {
            get
            {
                if (BorderWindow != null)
                {
                    bMaximization = ((BorderWindow.WindowState == WindowState.Maximized) ? true : false);

                    return _bMaximization;
                }
                else
                    return _bMaximization;
            }
            set
            {
                Set(() => bMaximization, ref _bMaximization, value);
            }
        }
        private bool _bMaximization = false;

        public bool bRightVisible
        {
            get { return _bRightVisible; }
            set
            {
                Set(() => bRightVisible, ref _bRightVisible, value);
            }
        }
        /// <summary>
        /// Starts true, so the right pane shows until AnchorLiving, AnchorExpandNotice or GoWatch
        /// say otherwise.
        /// </summary>
        private bool _bRightVisible = true;

        /// <summary>
        /// 通道名
        /// </summary>
        public string sChannelName
        {
            get { return _sChannelName; }
            set
            {
                Set(() => sChannelName, ref _sChannelName, value);
            }
        }
        private string _sChannelName = "";

        public string sChannelLogo
        {
            get { return _sChannelLogo; }
            set
            {
                Set(() => sChannelLogo, ref _sChannelLogo, value);
            }
        }
        private string _sChannelLogo = "";

        public bool bPtSign
        {
            get { return _bPtSign; }
            set
            {
                Set(() => bPtSign, ref _bPtSign, value);
            }
        }
        private bool _bPtSign = false;

        /// <summary>
        /// Plain auto-property with no change notification, unlike the other ids; it is written by
        /// the TafRegister handler and read by GetPlaneTicket.
        /// </summary>
        public long lStartSid { get; set; }

        //短ID
        public long lShortId
        {
            get { return _lShortId; }
            set
            {
                Set(() => lShortId, ref _lShortId, value);
            }
        }
        private long _lShortId = 0;

        public long lStartTid
        {
            get { return _lStartTid; }
            set
            {
                Set(() => lStartTid, ref _lStartTid, value);
            }
        }
        private long _lStartTid = 0;

        /// <summary>
        /// Asks dynamic config with the single condition NewTemplateTitleLiveBtn=1; the reply goes
        /// to OnReqTitleLiveBtnVisibilityAction, and it can be called both from the timer and from
        /// a successful page subscription.
        /// </summary>
        private void GetTitleStartLiveBtnVisibility()
        {
            try
            {
                ReqDynamicConfig callBack = new ReqDynamicConfig();
                callBack.condition = new Dictionary<string, string>();
                callBack.condition.Add("NewTemplateTitleLiveBtn", "1");
                callBack.callBack += new System.Action<Dictionary<string, string>>(OnReqTitleLiveBtnVisibilityAction);
                NetImpl.Impl.GetDynamicConfig(callBack);
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Caches the config result before applying it, so a later GoWatch or GoAnchor can
        /// recompute the button without asking again; unlike the other handlers, a failure here is
        /// logged as an error message.
        /// </summary>
        private void OnReqTitleLiveBtnVisibilityAction(Dictionary<string,string> configs)
        {
            try
            {
                StartLiveBtnCfg = GetNewTemplateTitleLiveBtnVisible(configs);
                UpdateTilteLiveBtnVisibility(IsAnchorPage, StartLiveBtnCfg);

                string c = GetExperimentInfoString(configs);
                string info = string.Format("cfg={0},IsAnchorPage={1}, StartLiveBtnCfg={2}", c, IsAnchorPage, StartLiveBtnCfg);
                CommImpl.Impl.PostMessage(new TafLog(info, false));
            }
            catch (System.Exception ee)
            {
                TafLog s = new TafLog(ee.Message, true);
                CommImpl.Impl.PostMessage(s);
            }
        }

        /// <summary>
        /// The anchor page always hides the button; any other page shows it exactly when the config
        /// allows it.
        /// </summary>
        private void UpdateTilteLiveBtnVisibility(bool IsAnchor, bool dynamicCfg)
        {
            try
            {
                if (IsAnchor)
                    TitleStartLiveBtnVisible = false;
                else
                    TitleStartLiveBtnVisible = dynamicCfg;
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Reads only the NewTemplateTitleLiveBtnVisibility key; it returns true only for the exact
        /// value "1", and a null map, a missing key, an empty value, "0" or "true" all give false.
        /// </summary>
        private bool GetNewTemplateTitleLiveBtnVisible(Dictionary<string, string> configs )
        {
            try
            {
                if (configs == null || configs.Count == 0)
                    return false;

                if (!configs.ContainsKey("NewTemplateTitleLiveBtnVisibility"))
                    return false;

                string value = configs["NewTemplateTitleLiveBtnVisibility"];
                if (String.IsNullOrEmpty(value))
                    return false;

                return (value == "1") ? true : false;
            }
            catch (System.Exception)
            {

            }

            return false;
        }
    }
}
