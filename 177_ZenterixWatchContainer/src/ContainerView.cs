/*
 * Hosts a live-room page. A WPF Grid builds the video view when it loads and registers push
 * handlers, keyed by numeric uri, with a shared dispatcher. A one-shot background timer then fills
 * in the info, recharge, gift and interactive panels and opens a companion tool window. That
 * window is kept laid over the video area by re-arranging it whenever the view's size or
 * visibility changes or the owner window moves. NetServerFunc is a single lazily created object
 * holding a map from uri to handler lists behind a reader-writer lock: register and unregister
 * edit the map under the write lock, and OnEventArgsPush, once InitPush hooks it, calls the
 * handlers for an incoming uri under the read lock.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Zenterix.LiveInfoContainer;
using Zenterix.WatchFrame.PropertyView;
using Zenterix.WatchFrame.InteractiveView;
using Impl = Zenterix.WatchFrame.InteractiveView.Impl;
using Zenterix.RoomRankView;
using Zenterix.WatchContainer.ViewModel;

namespace Zenterix.WatchContainer
{
    public partial class ContainerView : Grid
    {
        /// <summary>
        /// Null until the first timer tick creates it, which is why every handler that touches it
        /// checks for null first.
        /// </summary>
        ToolWindow            toolWin;
        /// <summary>
        /// One-shot timer: the tick stops it. At Background priority the 80 ms delay lets
        /// higher-priority dispatcher work, such as layout and rendering, run before the panels are
        /// built.
        /// </summary>
        DispatcherTimer       loadTimer = new DispatcherTimer(DispatcherPriority.Background) { Interval = TimeSpan.FromMilliseconds(80) };

        public ContainerView()
        {
            InitializeComponent();
            Loaded += OnLoaded;
            Unloaded += OnUnloaded; 
            IsVisibleChanged += ContainerView_IsVisibleChanged;           
            SizeChanged += ContainerView_SizeChanged;           
            // The view shares the single WatchVM instance as its DataContext, and local comm is
            // initialised on it each time a ContainerView is constructed.
            DataContext = Zenterix.WatchContainer.ViewModel.WatchVM.Instance();
            Zenterix.WatchContainer.ViewModel.WatchVM.Instance().InitLocalComm();            
            loadTimer.Tick += OnLoadTimerTick;
            Zenterix.PlayerModel.VideoImpl.VideoInstance();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Mirrors OnLoaded. The same two registration lists are removed and the timer is
                // stopped so a pending tick cannot build panels after unload. The tool window is
                // hidden rather than closed, so a later Loaded and tick can show it again.
                NetServerFunc.Instance().UnRegisterByUri(Zenterix.PlayerModel.VideoImpl.GetRegisterList());
                NetServerFunc.Instance().UnRegisterByUri(WatchVM.GetRegisterList());

                loadTimer.Stop();

                if (toolWin != null)
                {
                    toolWin.Hide();
                }
            }
            catch (Exception)
            {

            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // OnLoaded can run again after an unload; re-registering is harmless because
                // RegisterByUri skips a delegate already stored under the same uri.
                Zenterix.PlayerModel.VideoImpl.CreateVideoView(VideoLayout);
                NetServerFunc.Instance().RegisterByUri(Zenterix.PlayerModel.VideoImpl.GetRegisterList());
                NetServerFunc.Instance().RegisterByUri(WatchVM.GetRegisterList());

                // Starting only when idle avoids restarting a pending countdown; on a repeated
                // load the tick's IsParent check keeps the info panels from being rebuilt.
                if (!loadTimer.IsEnabled)
                {
                    loadTimer.Start();
                }
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdReport.ReportEvent() { sEventKey = "Show/Audience/LiveRoomPage" });
            }
            catch (Exception)
            {

            }
        }

        #region 事件处理

        private void ContainerView_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {                
                // NewValue is a boxed bool, so ToString gives "True" or "False" and Parse turns it
                // back into the flag.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    if (toolWin != null)
                    {
                        toolWin.Show();
                        // Show must come first, because ArrangeToolWin returns early unless the
                        // window's Visibility is Visible.
                        ArrangeToolWin();
                    }
                }
                else
                {
                    if (toolWin != null)
                    {
                        toolWin.Hide();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnLoadTimerTick(object sender, EventArgs e)
        {
            try
            {
                // Stopped first so each Start yields exactly one tick, even if the code below
                // throws.
                loadTimer.Stop();

                // A parent already set on InfoLayout marks that the four panels were built,
                // whereas the interactive and super-effect views are created on every tick.
                if (!LiveInfoImpl.IsParent(InfoLayout))
                {
                    LiveInfoImpl.CreateView(InfoLayout);
                    LiveInfoImpl.CreateRechargeView(RechargeLayout);
                    LiveInfoImpl.CreateBtmBarView(btmBar, 0);
                    PropImpl.CreatePropView(GiftLayout);
                }
                Impl.CreateView(interView);
                Impl.CreateSuperEffectView(gdSuperBigGiftEffect);

                // The owner's LocationChanged subscription is made only together with creation, so
                // it is added once and moving the host window re-positions the overlay.
                if (toolWin == null)
                {
                    toolWin = new ToolWindow();
                    var window = Window.GetWindow(this);
                    toolWin.Owner = window;
                    window.LocationChanged += Win_LocationChanged;
                }
                if (toolWin != null)
                {
                    // The shared CenterInfo is pointed at the same tool window on every tick.
                    global::MsgBus.CenterInfo.Instance().toolWindow = toolWin;
                    toolWin.Show();
                    ArrangeToolWin();                    
                }
            }
            catch (Exception)
            {
                
            }
        }

        private void ContainerView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                ArrangeToolWin();
            }
            catch
            {

            }
        }

        void Win_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                ArrangeToolWin();
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region 属性绑定
        private void OnGridMouseEnter(object sender, MouseEventArgs e)
        {
            try
            {
                // The shrink-button flag on the view model follows the mouse: true on enter, false
                // on leave.
                WatchVM.Instance().bShrinkButtonVisible = true;
            }
            catch (Exception)
            {
            }
        }

        private void OnGridMouseLeave(object sender, MouseEventArgs e)
        {
            try
            {
                WatchVM.Instance().bShrinkButtonVisible = false;
            }
            catch (Exception)
            {
            }
        }

        private void ArrangeToolWin()
        {
            try
            {
                // Nothing is laid out while the window is missing or hidden; the visibility
                // handler re-arranges right after showing it.
                if (toolWin == null || toolWin.Visibility != Visibility.Visible)
                {
                    return;
                }

                // The overlay copies the video area's size. Its position comes from PointToScreen
                // of the area's top-left corner, which yields device pixels, divided by cWndDip;
                // for example, cWndDip 1.5 and screen X 300 give Left 200.
                toolWin.Width = VideoLayout.ActualWidth;
                toolWin.Height = VideoLayout.ActualHeight;
                toolWin.Left = VideoLayout.PointToScreen(new Point(0, 0)).X / global::MsgBus.CenterInfo.Instance().cWndDip;
                toolWin.Top = VideoLayout.PointToScreen(new Point(0, 0)).Y / global::MsgBus.CenterInfo.Instance().cWndDip;                
            }
            catch (Exception)
            {
            }
        }


        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                ArrangeToolWin();
            }
            catch
            {
            }
        }

        private void OnChatVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // On every show the announce and rank views are created and the rank handlers
                // registered; on hide only the handlers are removed, so rank pushes flow only
                // while chat is visible.
                if (bool.Parse(e.NewValue.ToString()))
                {                    
                    LiveInfoImpl.CreateAnnounceView(announceContainer);
                    Zenterix.RoomRankView.RoomRankImpl.CreateRankView(this.rankLayout);
                    NetServerFunc.Instance().RegisterByUri(RoomRankImpl.GetRegisterList());
                }
                else
                {
                    NetServerFunc.Instance().UnRegisterByUri(RoomRankImpl.GetRegisterList());
                }
            }
            catch
            {
            }
        }
        private void OnInfoVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            bool.Parse(e.NewValue.ToString());
        }
        #endregion        
    };

    /// <summary>
    /// Process-wide registry routing pushed payloads to handlers by uri.
    /// </summary>
    internal class NetServerFunc
    {
        private static NetServerFunc _instance = null;

        private NetServerFunc() { }

        public static NetServerFunc Instance()
        {
            // Created on the first call and returned on every later one.
            return _instance == null ? (_instance = new NetServerFunc()) : _instance;
        }

        /// <summary>
        /// Maps uri to its handlers. Each list holds distinct delegates, and UnRegisterByUri drops
        /// a key once its list is empty.
        /// </summary>
        private Dictionary<long, List<Action<long, List<byte>>>> vTafPushDict = new Dictionary<long, List<Action<long, List<byte>>>>();

        /// <summary>
        /// Both edit methods take the write lock and dispatch takes the read lock, each waiting at
        /// most 1000 ms. On timeout an edit does nothing at all, while dispatch logs the failure.
        /// </summary>
        private ReaderWriterLockSlim lockRegDict = new ReaderWriterLockSlim();

        internal void InitPush()
        {
            try
            {
                // Routes incoming pushes into OnEventArgsPush, which is the only reader of the
                // map.
                Zenterix.MessageBus.NetImpl.Impl.SetArgsPush(this.OnEventArgsPush);
            }
            catch
            {
            }
        }

        /// <summary>
        /// 注册taf push 推送接口
        /// </summary>
        /// <param name="vDictActs"></param>
        internal void RegisterByUri(Dictionary<long, Action<long, List<byte>>> vDictActs)
        {
            try
            {
                if (lockRegDict.TryEnterWriteLock(1000))
                {
                    try
                    {
                        foreach (KeyValuePair<long, Action<long, List<byte>>> kvSel in vDictActs)
                        {
                            // Delegate == compares target and method, so the same method on the
                            // same instance counts as a duplicate; registering one list twice
                            // still leaves one entry per uri.
                            if (vTafPushDict.ContainsKey(kvSel.Key))
                            {
                                bool bFind = false;
                                foreach (Action<long, List<byte>> actionSel in vTafPushDict[kvSel.Key])
                                {
                                    if (kvSel.Value == actionSel)
                                    {
                                        bFind = true;
                                        break;
                                    }
                                }

                                if (!bFind)
                                {
                                    vTafPushDict[kvSel.Key].Add(kvSel.Value);
                                }
                            }
                            else
                            {
                                // A new uri starts a fresh list containing just this handler.
                                List<Action<long, List<byte>>> vActions = new List<Action<long, List<byte>>>();
                                vActions.Add(kvSel.Value);
                                vTafPushDict.Add(kvSel.Key, vActions);
                            }
                        }
                    }
                    finally
                    {
                        lockRegDict.ExitWriteLock();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 反注册taf push 推送接口
        /// </summary>
        /// <param name="vDictActs"></param>
        internal void UnRegisterByUri(Dictionary<long, Action<long, List<byte>>> vDictActs)
        {
            try
            {
                if (lockRegDict.TryEnterWriteLock(1000))
                {
                    try
                    {
                        foreach (KeyValuePair<long, Action<long, List<byte>>> kvSel in vDictActs)
                        {
                            if (vTafPushDict.ContainsKey(kvSel.Key))
                            {
                                // Removing inside the foreach works only because break ends the
                                // enumeration immediately afterwards.
                                foreach (Action<long, List<byte>> actionSel in vTafPushDict[kvSel.Key])
                                {
                                    if (kvSel.Value == actionSel)
                                    {
                                        vTafPushDict[kvSel.Key].Remove(kvSel.Value);
                                        break;
                                    }
                                }

                                // A key whose last handler was removed is deleted, so dispatch
                                // never sees an empty list for it.
                                if (vTafPushDict[kvSel.Key].Count == 0)
                                {
                                    vTafPushDict.Remove(kvSel.Key);
                                }
                            }
                        }
                    }
                    finally
                    {
                        lockRegDict.ExitWriteLock();
                    }
                }
            }
            catch
            {
            }
        }

        private void OnEventArgsPush(object sender, Zenterix.MessageBus.CmdNet.PushArgs e)
        {
            string sLog = "";
            try
            {
                // Pushes with uri 0 or null data are dropped without logging.
                if (e.lUri != 0 && e.vData != null)
                {
                    if (lockRegDict.TryEnterReadLock(1000))
                    {
                        try
                        {
                            if (vTafPushDict.ContainsKey(e.lUri) && vTafPushDict[e.lUri] != null)
                            {
                                // Handlers run synchronously on the pushing thread while the read
                                // lock is held; each one's exception is caught and appended so the
                                // remaining handlers still run.
                                foreach (Action<long, List<byte>> actSel in vTafPushDict[e.lUri])
                                {
                                    if (actSel != null)
                                    {
                                        try
                                        {
                                            actSel(e.lUri, e.vData);
                                        }
                                        catch (Exception ex)
                                        {
                                            sLog = sLog + " exception:" + ex.Message;
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            lockRegDict.ExitReadLock();
                        }
                    }
                    else
                    {
                        // A lock timeout is recorded with the uri so the lost push shows in the
                        // log.
                        sLog = string.Format("enter lock fail uri={0}", e.lUri);
                    }
                }
            }
            catch (Exception ex)
            {
                sLog = sLog + " exception:" + ex.Message;
            }

            // At most one TafLog is posted per push, and only when something was recorded.
            if (sLog.Length > 0)
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new Zenterix.MessageBus.CmdLog.TafLog(sLog, false));
            }
        }
    }
}
