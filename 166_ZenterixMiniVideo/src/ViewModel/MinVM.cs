/*
 * Drives the mini video window through a lazily created singleton. On construction it registers
 * handlers for the enter-mini-room and exit-mini-room local events. It also loads the saved window
 * size and position on a background thread and passes them to the window through the
 * ActChangeMiniWinSize and ActChangeMiniWinLocation callbacks. Both handlers first leave the room
 * recorded in lPid and sPassword; the enter handler then joins the new room, records it and shows
 * the window, while the exit handler hides it. Relay commands bound by the view minimize, pin,
 * close and maximize the window, and the finalizer writes size and position back through XmlFunc.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MsgBus;
using LocalComm = global::MsgBus.LocalComm;
using LocalCenter = global::MsgBus.LocalCenter;
using Zenterix.PlayerModel;
using NetImpl = Zenterix.MessageBus.NetImpl;
using System.Timers;
using GalaSoft.MvvmLight.Threading;
using System.Threading;
using Zenterix.MiniVideo.xml;
using Zenterix.MiniVideo.LocalProtocol;
using Wup.Jce;

namespace Zenterix.MiniVideo.ViewModel
{
    public class MinVM : ViewModelBase
    {
        //单例模式类
        private static MinVM _instance = null;
        //锁定对象 lock(LockInstance) 
        private static readonly Object LockInstance = new Object();
        /// <summary>
        /// The timer fires 2500 ms after a room is entered. OnCheckTimer collapses the bar and
        /// stops the timer, so despite AutoReset it fires once per Start. Its Elapsed handler runs
        /// on a thread-pool thread, not the UI thread.
        /// </summary>
        System.Timers.Timer _timerEnterCheck = new System.Timers.Timer(2500);
        
        /// <summary>
        /// These values are used until a saved size is read; 480 by 300 matches
        /// LocalMinWindowSize's own defaults.
        /// </summary>
        private double _minWinDefaultWidth = 480;
        private double _minWinDefaultHeight = 300;
        /// <summary>
        /// -9999 is below zero, so unless a saved position replaces it, ReadMinPositionConfig moves
        /// the window to the bottom-right corner of the work area.
        /// </summary>
        private double _minWinDefaultLeft = -9999;
        private double _minWinDefaultTop = -9999;

        private Visibility _barVisibility = Visibility.Collapsed;

        private string _sGameLiveDesc = "";

        XmlFunc xmlFunc;
        /// <summary>
        /// ReadMinPositionConfig calls this with (left, top) and ReadMinSizeConfig calls the next
        /// one with (width, height). Both run on the loader thread started in the constructor, and
        /// a null action is skipped.
        /// </summary>
        public Action<double, double> ActChangeMiniWinLocation;
        public Action<double, double> ActChangeMiniWinSize;
        /// <summary>
        /// Unlike the bound properties further down, these four size and position properties raise
        /// no change notification.
        /// </summary>
        public double MinWinDefaultWidth
        {
            get { return _minWinDefaultWidth; }
            set { _minWinDefaultWidth = value; }
        }

        public double MinWinDefaultHeight
        {
            get { return _minWinDefaultHeight; }
            set { _minWinDefaultHeight = value; }
        }

        public double MinWinDefaultLeft
        {
            get { return _minWinDefaultLeft; }
            set { _minWinDefaultLeft = value; }
        }

        public double MinWinDefaultTop
        {
            get { return _minWinDefaultTop; }
            set { _minWinDefaultTop = value; }
        }

        public Visibility BarVisibility
        {
            get { return _barVisibility; }
            set { Set(ref _barVisibility, value); }
        }

        private bool _bMinModeTopMost = false;
        /// <summary>
        /// Mirrors the mini window's Topmost flag; MinModeTopMostCmd sets it together with both
        /// windows.
        /// </summary>
        public bool bMinModeTopMost
        {
            get { return _bMinModeTopMost; }
            set { Set(ref _bMinModeTopMost, value); }
        }
        private bool _bDraging = false;
        public bool bDraging
        {
            get { return _bDraging; }
            set { Set(ref _bDraging, value); }
        }
        private bool _bMinModeMaxBtnVisible = true;
        /// <summary>
        /// False while the tool window is maximized; MinModeFullScreenCmd and MinModeCloseCmd keep
        /// it in step with the window state.
        /// </summary>
        public bool bMinModeMaxBtnVisible
        {
            get { return _bMinModeMaxBtnVisible; }
            set { Set(ref _bMinModeMaxBtnVisible, value); }
        }
        public string sGameLiveDesc
        {
            get { return _sGameLiveDesc; }
            set { Set(ref _sGameLiveDesc, value); }
        }
        /// <summary>
        /// Room id whose groups are currently joined, or 0 after leaving. Together with sPassword
        /// it rebuilds the schat and slive group names that must be left before another room is
        /// joined.
        /// </summary>
        public long lPid { get; set; }
        private string sPassword = "";

        /// <summary>
        /// Double-checked locking: the unlocked null test avoids taking the lock on every call. The
        /// second test inside the lock stops two threads that both saw null from each building an
        /// instance, which would register the event handlers twice.
        /// </summary>
        public static MinVM Instance()
        {
            if (_instance == null)
            {
                lock (LockInstance)
                {
                    if (_instance == null)
                    {
                        _instance = new MinVM();
                    }
                }
            }
            return _instance;
        }
        #region 构造析构
        /// <summary>
        /// The handlers are registered first, then the timer is wired, and xmlFunc is created
        /// before the loader thread starts, because both Read methods use xmlFunc.
        /// </summary>
        private MinVM()
        {
            InitLocalComm();
            _timerEnterCheck.AutoReset = true;
            _timerEnterCheck.Elapsed += OnCheckTimer;

            xmlFunc = new XmlFunc();
            // Size is read before position because ReadMinPositionConfig uses MinWinDefaultWidth
            // and MinWinDefaultHeight to place a window whose saved spot is out of range.
            Thread thr = new Thread(() =>
            {
                ReadMinSizeConfig();
                ReadMinPositionConfig();
            });
            thr.Start();
        }
        /// <summary>
        /// Runs on the finalizer thread when the singleton is collected. Exceptions are caught
        /// because one escaping a finalizer would end the process.
        /// </summary>
        ~MinVM()
        {
            try
            {
                SaveMinSizeConfig();
                SaveMinPostionConfig();
            }
            catch (Exception e) { Console.WriteLine(e); }
        }
        #endregion
        /// <summary>
        /// Keeps the 480 by 300 defaults, without invoking the callback, when the file is missing
        /// or unreadable or when the saved size is under 480 wide or 270 high.
        /// </summary>
        internal void ReadMinSizeConfig()
        {
            try
            {
                if (!xmlFunc.InitializeMinWinSizeSetting())
                {
                    Console.WriteLine("InitializeSearchSetting fail");
                    return;
                }

                // Example: a saved 640 by 260 is rejected because 260 < 270, so the window stays
                // 480 by 300.
                if (xmlFunc.minWndSize.defaultWidth < 480 || xmlFunc.minWndSize.defaultHeight < 270) { return; }

                MinWinDefaultWidth = xmlFunc.minWndSize.defaultWidth;
                MinWinDefaultHeight = xmlFunc.minWndSize.defaultHeight;
                ActChangeMiniWinSize?.Invoke(MinWinDefaultWidth, MinWinDefaultHeight);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Unlike the size read, a failed load still falls through to the bounds check and the
        /// callback, so the current or default values are validated and applied.
        /// </summary>
        internal void ReadMinPositionConfig()
        {
            try
            {
                if (!xmlFunc.InitializeMinWinPositionSetting())
                {
                    Console.WriteLine("InitializeMinWinPositionSetting fail");
                }
                else
                {
                    MinWinDefaultLeft = xmlFunc.minWndPosition.defaultLeft;
                    MinWinDefaultTop = xmlFunc.minWndPosition.defaultTop;
                }

                // WorkArea excludes the taskbar. A coordinate is kept only if it is from 0 up to
                // 20 less than the work-area extent. Example: with a 1920-wide area and a 480-wide
                // window, a saved left of 1910 exceeds 1900 and becomes 1920 - 480 - 2 = 1438.
                double fWidth = SystemParameters.WorkArea.Width;
                double fHeight = SystemParameters.WorkArea.Height;
                int iTest = 20;
                if (MinWinDefaultLeft < 0 || MinWinDefaultLeft > (fWidth - iTest))
                {
                    MinWinDefaultLeft = SystemParameters.WorkArea.Width - MinWinDefaultWidth - 2;
                }
                if (MinWinDefaultTop < 0 || MinWinDefaultTop > (fHeight - iTest))
                {
                    MinWinDefaultTop = SystemParameters.WorkArea.Height - MinWinDefaultHeight - 2;
                }

                ActChangeMiniWinLocation?.Invoke(MinWinDefaultLeft, MinWinDefaultTop);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Skips sizes that ReadMinSizeConfig would reject anyway (under 480 by 270), so such a
        /// size never overwrites a stored one.
        /// </summary>
        internal void SaveMinSizeConfig()
        {
            try
            {
                if (MinWinDefaultHeight < 270 || MinWinDefaultWidth < 480)
                {
                    return;
                }

                if (null == xmlFunc)
                {
                    return;
                }

                // The size is encoded as Jce bytes and then as Base64, so it fits as text inside
                // an XML element; InitializeMinWinSizeSetting reverses both steps.
                JceOutputStream _outputStream = new JceOutputStream();
                LocalMinWindowSize tx = new LocalMinWindowSize();
                tx.defaultHeight = MinWinDefaultHeight;
                tx.defaultWidth = MinWinDefaultWidth;
                tx.WriteTo(_outputStream);
                string sSetting = Convert.ToBase64String(_outputStream.toByteArray());
                xmlFunc.SaveMiniSizeToXmlFile(sSetting);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Saves the position with no range check, including the -9999 default, which the next read
        /// turns back into the bottom-right placement.
        /// </summary>
        internal void SaveMinPostionConfig()
        {
            try
            {
                if (null == xmlFunc)
                {
                    return;
                }

                JceOutputStream _outputStream = new JceOutputStream();
                LocalMinWindowPosition tx = new LocalMinWindowPosition();
                tx.defaultLeft = MinWinDefaultLeft;
                tx.defaultTop = MinWinDefaultTop;
                tx.WriteTo(_outputStream);
                string sSetting = Convert.ToBase64String(_outputStream.toByteArray());
                xmlFunc.SaveMiniPositionToXmlFile(sSetting);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        /// <summary>
        /// 初始化进出小视频模式的进出房间消息处理
        /// </summary>
        private void InitLocalComm()
        {
            // Both handlers begin by leaving whatever room lPid and sPassword describe, so
            // entering a new room while one is joined unregisters the old one first.
            try
            {
                /*注册退出房间消息*/
                LocalCommImpl.Instance().Register(LocalCommDefine.LC_Event_ExitMinRoom, (LocalCommDefine uri, object obj) =>
                {
                    try
                    {
                        // A null payload or one of the wrong type is ignored, and no state
                        // changes.
                        var eventMsg = obj as LocalComm.ExitMinRoom;
                        if (null == eventMsg)
                        {
                            return;
                        }
                        // Unregisters live and chat (room 0, false) and the user event, then
                        // leaves the P2P groups for lPid, which must still hold the old room id at
                        // this point.
                        NetImpl.Impl.WsRegLiveAndChat(0, false, null);
                        NetImpl.Impl.WsUserEvent(0, 0, 0, false, "");
                        VideoImpl.WsExitAllP2PGroup(lPid);

                        // Password groups are joined only when a password is set, so they are left
                        // only then. The names must match the ones built at join time exactly.
                        if(!string.IsNullOrEmpty(sPassword))
                        {
                            string userGroup = string.Format("schat:{0}-{1}", lPid, sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(userGroup, false);
                            userGroup = string.Format("slive:{0}-{1}", lPid, sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(userGroup, false);
                        }

                        // Cleared after leaving, so a second exit, or the next enter, finds
                        // nothing to unregister.
                        lPid = 0;
                        sPassword = "";

                        if(eventMsg.bStopPlay)
                        {
                            VideoImpl.StopVideo();
                        }                           
                        
                        VideoImpl.CheckBarrageForMiniWin();

                        // CheckBeginInvokeOnUI runs the window calls directly when already on the
                        // UI thread and queues them to the dispatcher otherwise, so this handler
                        // can be called from any thread.
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                MiniImpl.Wnd().ExitMinMode();
                                MiniImpl.Wnd().Hide();
                            }
                            catch { }
                        });
 
                        // This is set after the UI work is queued, so the flag can turn false
                        // before the window has actually hidden.
                        CenterInfo.Instance().bMinVideoMode = false;
                    }
                    catch
                    {

                    }
                });

                /*注册进小视频模式进入房间*/
                LocalCommImpl.Instance().Register(LocalCommDefine.LC_Event_EnterMinRoom, (LocalCommDefine uri, object obj) =>
                {
                    try
                    {
                        var minRoom = obj as LocalComm.EnterMinRoom;
                        if (null == minRoom)
                        {
                            return;
                        }

                        NetImpl.Impl.WsRegLiveAndChat(0, false, null);
                        NetImpl.Impl.WsUserEvent(0, 0, 0, false, "");
                        VideoImpl.WsExitAllP2PGroup(lPid);

                        if (!string.IsNullOrEmpty(sPassword))
                        {
                            string userGroup = string.Format("schat:{0}-{1}", lPid, sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(userGroup, false);
                            userGroup = string.Format("slive:{0}-{1}", lPid, sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(userGroup, false);
                        }

                        lPid = 0;
                        sPassword = "";

                        // Mini mode is flagged before living info is checked. If no
                        // GetLivingInfoRsp is cached, the flag stays true while the window is not
                        // shown and no new groups are joined.
                        CenterInfo.Instance().bMinVideoMode = true;
                        ZENTERIX.GetLivingInfoRsp livingInfo = CenterInfo.Instance().LivingInfoRsp as ZENTERIX.GetLivingInfoRsp;
                        if (null == livingInfo)
                        {
                            return;
                        }
                        // Starting the timer here makes OnCheckTimer collapse the bar 2.5 seconds
                        // after entering.
                        sGameLiveDesc = livingInfo.tNotice.sLiveDesc;
                        _timerEnterCheck.Start();
                        VideoImpl.CheckBarrageForMiniWin();
                        DispatcherHelper.CheckBeginInvokeOnUI(() =>
                        {
                            try
                            {
                                MiniImpl.Wnd().EnterMinMode();

                                // For a live room, any playing video is stopped before the stream
                                // from the cached notice starts.
                                if(minRoom.bLiving)
                                {
                                    VideoImpl.StopVideo();
                                    VideoImpl.DoLivingStream(livingInfo.tNotice, livingInfo.tStreamSettingNotice);
                                }
                                // Both the mini window and its tool window are restored to Normal,
                                // undoing a minimize by MinModeHideWindowCmd.
                                MiniImpl.Wnd().WindowState = WindowState.Normal;
                                if (MiniImpl.Wnd().GetMinToolWin() != null)
                                {
                                    MiniImpl.Wnd().GetMinToolWin().WindowState = WindowState.Normal;
                                }
                                MiniImpl.Wnd().Show();
                                MiniImpl.Wnd().Activate();
                            }
                            catch { }
                        });

                        /*注册聊天和直播信息*/
                        NetImpl.Impl.WsRegLiveAndChat(minRoom.lPid, true, VideoImpl.DoOnGroupRegist);

                        // lPid and sPassword are recorded only after joining, so the next enter or
                        // exit leaves exactly these groups. Example: lPid 1001 with password abc
                        // joins schat:1001-abc and slive:1001-abc.
                        sPassword = CenterInfo.Instance().sRoomPassword;
                        lPid = minRoom.lPid;

                        if (!string.IsNullOrEmpty(sPassword))
                        {
                            string userGroup = string.Format("schat:{0}-{1}", lPid, sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(userGroup, true);

                            userGroup = string.Format("slive:{0}-{1}", lPid, sPassword);
                            NetImpl.Impl.WsRegGlobalGroup(userGroup, true);
                        }
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {

            }
        }

        /// <summary>
        /// Cancels a pending bar collapse; a timer that is already stopped is left alone.
        /// </summary>
        public void StopCheckTimer()
        {
            if (_timerEnterCheck.Enabled)
            {
                _timerEnterCheck.Stop();
            }
        }

        /// <summary>
        /// Runs on a timer thread: it collapses the bar if visible and then stops the timer so
        /// AutoReset does not fire it again every 2.5 s.
        /// </summary>
        public void OnCheckTimer(Object source, ElapsedEventArgs e)
        {
            try
            {
                if (BarVisibility == Visibility.Visible)
                {
                    BarVisibility = Visibility.Collapsed;
                }

                if (_timerEnterCheck.Enabled)
                {
                    _timerEnterCheck.Stop();
                }
            }
            catch (Exception)
            {
            }
        }

        private RelayCommand<object> _minModeHideWindowcmd;
        public RelayCommand<object> MinModeHideWindowCmd
        {
            get
            {
                // Created on first get and cached, so every binding gets the same command
                // instance.
                return _minModeHideWindowcmd ?? (_minModeHideWindowcmd = new RelayCommand<object>(o =>
                {
                    try
                    {
                        // The parameter must be text that parses to 0; any other number does
                        // nothing, and a null or non-numeric value throws into the empty catch.
                        if(int.Parse(o.ToString()) == 0)
                        {
                            MiniImpl.Wnd().GetMinToolWin().WindowState = WindowState.Minimized;
                            MiniImpl.Wnd().WindowState = WindowState.Minimized;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }));
            }
        }

        private RelayCommand _minModeTopMostCmd;
        public RelayCommand MinModeTopMostCmd
        {
            get
            {
                return _minModeTopMostCmd ?? (_minModeTopMostCmd = new RelayCommand(() =>
                {
                    // Flips Topmost based on the mini window's current value, keeping the window,
                    // its tool window and bMinModeTopMost equal.
                    try
                    {
                        //切换TopMost
                        if (MiniImpl.Wnd().Topmost)
                        {
                            MiniImpl.Wnd().Topmost = false;
                            MiniImpl.Wnd().GetMinToolWin().Topmost = false;
                            bMinModeTopMost = false;

                        }
                        else
                        {
                            MiniImpl.Wnd().Topmost = true;
                            MiniImpl.Wnd().GetMinToolWin().Topmost = true;
                            bMinModeTopMost = true;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }));
            }
        }

        private RelayCommand _minModeCloseCmd;
        public RelayCommand MinModeCloseCmd
        {
            get
            {
                return _minModeCloseCmd ?? (_minModeCloseCmd = new RelayCommand(() =>
                {
                    try
                    {
                        // A maximized tool window is restored, with the maximize button shown
                        // again, before leaving, so the windows are in Normal state next time.
                        if ((null != MiniImpl.Wnd().GetMinToolWin()) && (MiniImpl.Wnd().GetMinToolWin().WindowState == WindowState.Maximized))
                        {
                            bMinModeMaxBtnVisible = true;
                            MiniImpl.Wnd().GetMinToolWin().WindowState = WindowState.Normal;
                            MiniImpl.Wnd().WindowState = WindowState.Normal;
                        }
                        // Closing does not hide anything here; it posts LC_Msg_EnterVideoMin with
                        // bEnter false.
                        LocalCenter.NotifyVideoMin info = new LocalCenter.NotifyVideoMin();
                        info.bEnter = false;
                        CenterInfo.Instance().PostMessage(LocalCenterDefine.LC_Msg_EnterVideoMin, info);
                    }
                    catch (Exception)
                    {

                    }
                }));
            }
        }
        private RelayCommand _minModeFullScreenCmd;
        public RelayCommand MinModeFullScreenCmd
        {
            get
            {
                return _minModeFullScreenCmd ?? (_minModeFullScreenCmd = new RelayCommand(() =>
                {
                    try
                    {
                        // Switches based on the tool window's state: Normal goes to Maximized and
                        // hides the maximize button, and any other state, Minimized included, goes
                        // back to Normal.
                        if(MiniImpl.Wnd().GetMinToolWin().WindowState == WindowState.Normal)
                        {
                            bMinModeMaxBtnVisible = false;
                            MiniImpl.Wnd().WindowState = WindowState.Maximized;
                            MiniImpl.Wnd().GetMinToolWin().WindowState = WindowState.Maximized;
                        }
                        else
                        {
                            bMinModeMaxBtnVisible = true;
                            MiniImpl.Wnd().GetMinToolWin().WindowState = WindowState.Normal;
                            MiniImpl.Wnd().WindowState = WindowState.Normal;
                        }                  
                    }
                    catch (Exception)
                    {

                    }
                }));
            }
        }
    }
}
