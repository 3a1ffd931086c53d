/*
 * Hosts the watch page: it binds the WatchViewModel singleton as DataContext, wires the view
 * model's playback, barrage and mode-switch delegates to the player control, and loads sub-views
 * from DLLs in the "Local" folder by reflection. The constructor sets the delegates first, then
 * loads components, then creates a ToolWindow overlay. Loaded attaches to the host window, shows
 * the overlay and sizes it over avLayout2. Later moves and size changes re-run ArrangeCtrl. The
 * player control and barrage view move between this page, the overlay and a mini window according
 * to vm.playingMode. The overlay is also handed out to any sender of VideoWndReq on the message
 * bus.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Reflection;

using Zenterix.Utility.DebugInfo;
using Zenterix.WatchFrame.ViewModel;
using Zenterix.WatchFrame.Model;
using Zenterix.WatchFrame.Ui;
using System.Windows.Resources;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdWin;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.WatchFrame
{
    /// <summary>
    /// WatchFrame.xaml 的逻辑
    /// </summary>
    public partial class WatchFrame : Page
    {
        /// <summary>
        /// Static, so it is shared by every page instance; it guards the check-and-load of the
        /// social module.
        /// </summary>
        private static readonly object objLock = new object();
        WatchViewModel vm;
        ToolWindow toolWin;
        FrameworkElement _infoView = null;        //信息区对象
        FrameworkElement _propertyView = null;    //道具界面对象

        FrameworkElement _rechargeView = null;    //充值对象
        FrameworkElement _barrageView = null; //弹幕界面
        FrameworkElement _jiaoyouView = null; //交友界面
        /// <summary>
        /// Read by the mode switch to decide whether the barrage view must move along with the
        /// video.
        /// </summary>
        bool bBarrageVisible = false; //上次弹幕可见性
        /// <summary>
        /// Loaded can fire again when the page is reloaded; this keeps LocationChanged from being
        /// subscribed more than once.
        /// </summary>
        private bool IsInited;

        public WatchFrame()
        {
            InitializeComponent();

            this.UseLayoutRounding = true;

            vm = WatchViewModel.Instance();
            // All bindings in the XAML read the same singleton state that the other views change.
            this.DataContext = vm;

            try
            {
                this.Loaded += new RoutedEventHandler(WatchFrame_Loaded);
                this.Unloaded += new RoutedEventHandler(WatchFrame_Unloaded);

                this.IsVisibleChanged += WatchFrame_IsVisibleChanged;
                
                // The delegates read the toolWin field when they run, not when they are built, so
                // creating it afterwards is fine; their null checks cover calls made before then.
                _initAction();
                _loadComponent();

                // Created here but shown only on Loaded, once it has an owner.
                toolWin = new ToolWindow();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moving the host window moves avLayout2 on screen, so the overlay must follow.
        /// </summary>
        private void W_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                ArrangeCtrl();
            }
            catch (Exception)
            {
            }
        }

        void WatchFrame_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
               
                if(!IsInited)
                {
                    var w = Window.GetWindow(this);
                    w.LocationChanged += W_LocationChanged;
                    // Stores the host window on the view model for other code to use.
                    vm.MainWin = w;
                    IsInited = true;
                }

                if (toolWin != null)
                {
                    // The owner is reassigned on every Loaded; an owned WPF window stays above its
                    // owner and minimizes with it.
                    toolWin.Owner = Window.GetWindow(this);
                    toolWin.Show();
                }

                // ArrangeCtrl returns early unless the overlay is visible, so it must run after
                // Show.
                ArrangeCtrl();
                _loadInteractiveViewAssembly();
            }
            catch (Exception)
            {
            }
        }

        void WatchFrame_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //保持音频播放
                if (vm.playingMode != WatchViewModel.VideoPlayMode.Mode_Min)
                    vm.StopVideoPlay();

            }
            catch (Exception)
            {
            }
        }

        private void WatchFrame_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The overlay follows the page's visibility; a null toolWin throws here and the
                // catch swallows it.
                if (!(bool)e.NewValue)
                {
                    toolWin.Hide();
                }
                else
                {
                    toolWin.Show();
                }
            }
            catch (Exception)
            {
            }
        }

        #region private

        private void _initAction()
        {
            try
            {
                //初始化播放画面切换回调函数
                vm.PlayMediaAction = (videoInfo, streamInfo) =>
                {
                     PlayProxyCtrl.Play(videoInfo, streamInfo);
                };               

                //视频播放操作
                vm.StopMediaAction = () =>
                {
                    PlayProxyCtrl.Stop();
                };

                vm.PauseMediaAction = () =>
                {
                    PlayProxyCtrl.Pause();
                };

                vm.VolumeMediaAction = (i) =>
                {
                    PlayProxyCtrl.NoticeVolume(i);
                };

                vm.IsHevcAction = () => { return PlayProxyCtrl.IsSurpportHecv(); };   
                
                //弹幕显示操作
                vm.BarrageAction = (bVisible,viewMode,transMode,fontSizeMod) =>
                {
                    try
                    {
                        // The barrage view is loaded lazily on first use.
                        if (_barrageView == null)
                            _loadBarrageComponet();

                        var msg = new BarrageVisibleNotice();
                        // Saved so a later mode switch knows whether to carry the barrage across.
                        bBarrageVisible = bVisible;

                        string postEvent;

                        // Hiding removes the view from both hosts whatever the mode.
                        if (!bVisible)
                        {
                            if (vm.MinWin != null)
                                vm.MinWin.RemoveBarrage(_barrageView);
                            if (toolWin != null)
                                toolWin.RemoveBarrage(_barrageView);
                            postEvent = "Audience/LiveRoom/CloseBarrage";
                        }
                        else
                        {
                            postEvent = "Audience/LiveRoom/OpenBarrage";
                            // A WPF element can have only one parent, so the view is removed from
                            // one host before it is added to the other: the overlay in normal
                            // mode, MinWin in mini mode.
                            if (vm.playingMode == WatchViewModel.VideoPlayMode.Mode_Normal)
                            {
                                if (vm.MinWin != null)
                                    vm.MinWin.RemoveBarrage(_barrageView);
                                if (toolWin != null)
                                    toolWin.AddBarrage(_barrageView);

                                msg.bIsMiniMode = false;
                            }
                            else if (vm.playingMode == WatchViewModel.VideoPlayMode.Mode_Min)
                            {
                                if (toolWin != null)
                                    toolWin.RemoveBarrage(_barrageView);
                                if (vm.MinWin != null)
                                    vm.MinWin.AddBarrage(_barrageView);

                                msg.bIsMiniMode = true;
                            }
                        }
                        
                        // The notice is posted in every case; bIsMiniMode keeps its default when
                        // the barrage is hidden or in any other mode.
                        msg.bVisible = bVisible;
                        msg.iBarrageViewMode = viewMode;
                        msg.iBarrageTransparencyMode = transMode;
                        msg.iFontSizeMode = fontSizeMod;

                        MessageBus.CommImpl.Impl.PostMessage(msg);

                        // Posts a click event under the open or close key chosen above.
                        MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent()
                        {
                            sEventKey = postEvent
                        });
                    }
                    catch(Exception)
                    {
                    }
                };

                // Only forwards the new settings; unlike BarrageAction it does not move the view
                // or post a click event.
                vm.BarrageViewModeAction = (visible, viewMode, tranMode, fontSizeMode) =>
                {
                    try
                    {
                        if (_barrageView == null)
                            _loadBarrageComponet();

                        var msg = new BarrageViewNotice();
                        msg.bVisible = visible;
                        msg.iBarrageViewMode = viewMode;
                        msg.iBarrageTransparencyMode = tranMode;
                        msg.iFontSizeMode = fontSizeMode;

                        MessageBus.CommImpl.Impl.PostMessage(msg);
                    }
                    catch
                    {}
                };

                //全屏播放操作
                vm.VideoModeAction = () =>
                {
                    try
                    {
                        // Toggles between normal and mini mode; any other mode does nothing.
                        if (vm.playingMode == WatchViewModel.VideoPlayMode.Mode_Normal)
                        {
                            if (vm.MinWin == null)
                            {
                                vm.MinWin = new MinVideoWindow();
                            }

                            // Detached from avLayout2 before MinWin adopts it, because of the
                            // single-parent rule.
                            avLayout2.Children.Remove(PlayProxyCtrl);

                            if (vm.MinWin != null)
                                vm.MinWin.AddVideoLayout(PlayProxyCtrl);

                            if (vm.MinWin != null)
                                vm.MinWin.SetDefaultSize(vm.MinWinDefaultWidth, vm.MinWinDefaultHeight);

                            if (vm.MinWin != null)
                                vm.MinWin.SetDefaultPosition(vm.MinWinDefaultLeft, vm.MinWinDefaultTop);

                            if (vm.MinWin != null)
                                vm.MinWin.Show();

                            // Only on the first mini open that was started from the web does the
                            // topmost command run once; afterwards the flag is cleared.
                            if(vm.IsFirstTimeToOpenMini && vm.IsStartMiniByWeb)
                            {
                                vm.IsFirstTimeToOpenMini = false;
                                vm.MinModeTopMostCmd.Execute(0);
                            }
                            else
                            {
                                //强制在最前端
                                if (vm.MinWin.Topmost != true)
                                {
                                    // Setting Topmost to true and then false raises the window
                                    // above the others without leaving it permanently topmost.
                                    vm.MinWin.Topmost = true;
                                    vm.MinWin.Topmost = false;
                                }
                            }
                            

                            // The mode changes only after the window is shown; the barrage move
                            // and later toggles depend on it.
                            vm.playingMode = WatchViewModel.VideoPlayMode.Mode_Min;

                            if (bBarrageVisible == true)
                            {
                                if (toolWin != null)
                                    toolWin.RemoveBarrage(_barrageView);
                                if (vm.MinWin != null)
                                    vm.MinWin.AddBarrage(_barrageView);
                            }


                            // The background flag copies IsLiving at switch time and is not
                            // updated afterwards here.
                            vm.showMiniModeBackGround = vm.IsLiving;


                            MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent()
                            {
                                sEventKey = "Audience/LiveRoom/Miniscreen"
                            });

                        }
                        else if (vm.playingMode == WatchViewModel.VideoPlayMode.Mode_Min)
                        {
                            vm.MinWin.RemoveVideoLayout(PlayProxyCtrl);

                            // Returns the player control to the page before MinWin is destroyed.
                            avLayout2.Children.Add(PlayProxyCtrl);

                            if (bBarrageVisible == true)
                            {
                                if (vm.MinWin != null)
                                    vm.MinWin.RemoveBarrage(_barrageView);
                                if (toolWin != null)
                                    toolWin.AddBarrage(_barrageView);
                            }

                            // MinWin is closed and cleared, so the next switch builds a fresh
                            // window with the default size and position.
                            if (vm.MinWin != null)
                            {
                                vm.MinWin.Hide();
                                vm.MinWin.Close();
                                vm.MinWin = null;
                            }

                            vm.playingMode = WatchViewModel.VideoPlayMode.Mode_Normal;
                            vm.showMiniModeBackGround = false;
                        }
                    }
                    catch (Exception)
                    {
                    }
                };


                // Answers a VideoWndReq by calling the request's callback with the overlay window;
                // other message types are ignored.
                CommImpl.Impl.RegisterFunc(typeof(VideoWndReq), obj =>
                {
                    try
                    {
                        VideoWndReq req = obj as VideoWndReq;

                        if (null == req)
                        {
                            return;
                        }

                        VideoWndRsp rsp = new VideoWndRsp();

                        //ToolWindow
                        rsp.VideoWnd = toolWin;

                        req.act?.Invoke(rsp);
                    }
                    catch (Exception)
                    {
                    }
                });
                //加载交友模块
                vm.LoadJiaoYouAction = () => {
                    try
                    {
                        _loadJiaoYouCommpent();
                    }
                    catch
                    { }
                };
                // Same load, but the given object is posted to the bus after the module's views
                // are in place.
                vm.LoadJiaoYouActionWithParam = (obj) =>
                {
                    try
                    {
                        _loadJiaoYouCommpent(obj);
                    }
                    catch
                    { }
                };
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A change in the player's size changes avLayout2, so the overlay is resized.
        /// </summary>
        private void OnVlcSizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                ArrangeCtrl();
            }
            catch (Exception)
            {
            }
        }  

        public void ArrangeCtrl()
        {
            try
            {
                // Also skips while the overlay is hidden, which avoids measuring an unused window.
                if(toolWin == null || toolWin.Visibility != Visibility.Visible)
                {
                    return;
                }

                // If the window is not a top-level window, this returns null.This value may be null in other unique cases. 
                if (PresentationSource.FromVisual(avLayout2) == null)
                {
                    return;
                }

                // The overlay matches the video area's size in WPF units.
                toolWin.Width = avLayout2.ActualWidth;
                toolWin.Height = avLayout2.ActualHeight;

                // PointToScreen returns device pixels, and dividing by dDpiScale converts them to
                // WPF units for Left and Top, e.g. a screen X of 300 with a scale of 1.5 gives
                // Left 200.
                toolWin.Left = avLayout2.PointToScreen(new Point(0, 0)).X / NoTitleWindowBase.dDpiScale;
                toolWin.Top = avLayout2.PointToScreen(new Point(0, 0)).Y / NoTitleWindowBase.dDpiScale;

                // Lets the activity buttons reposition themselves against the new location.
                activityBtnsLayout.LocationChange();
            }
            catch (Exception)
            {
            }
        }

        //加载所需的子模块
        private void _loadComponent()
        {
            //加载道具序列模块
            _loadPropertyViewAssembly();

            //加载信息序列模块
            _loadInformationViewAssembly();

            //加载互动模块
            _loadInteractiveViewAssembly();

            //加载充值模块
            _loadRechargeComponent();
        }

        //加载信息序列模块
        private void _loadInformationViewAssembly()
        {
            try
            {
                // Guard against a second view being added on repeat calls.
                if (_infoView != null)
                    return;
                Assembly objAssembly; ;
                Type[] typeAssemblyObjects;

                // Finds the first type named "Impl" in any namespace and calls its static,
                // parameterless CreateView; any failure is swallowed and leaves _infoView null, so
                // a later call tries again.
                objAssembly = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.WatchFrame.InformationView.dll"));
                typeAssemblyObjects = objAssembly.GetTypes();

                foreach (var item in typeAssemblyObjects)
                {
                    if (item.Name == "Impl")
                    {
                        MethodInfo method = item.GetMethod("CreateView");
                        _infoView = method.Invoke(null, null) as FrameworkElement;

                        infoLayout.Children.Add(_infoView);
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        //加载互动模块
        private void _loadInteractiveViewAssembly()
        {
            return;
        }

        

        //加载道具序列模块
        private void _loadPropertyViewAssembly()
        {
            try
            {
                if (_propertyView != null)
                    return;

                Assembly objAssembly; ;
                Type[] typeAssemblyObjects;

                // Same reflection pattern as the information view, but the result goes into
                // propLayout.
                objAssembly = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.WatchFrame.PropertyView.dll"));
                typeAssemblyObjects = objAssembly.GetTypes();

                foreach (var item in typeAssemblyObjects)
                {
                    if (item.Name == "Impl")
                    {
                        MethodInfo method = item.GetMethod("CreateView");
                        _propertyView = method.Invoke(null, null) as FrameworkElement;

                        propLayout.Children.Add(_propertyView);
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        //加载充值模块
        private void _loadRechargeComponent()
        {
            try
            {
                if (_rechargeView != null)
                    return;

                Assembly objAssembly; ;
                Type[] typeAssemblyObjects;

                // Same pattern for the recharge view; unlike the other loaders, failures here are
                // written to DebugView.
                objAssembly = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.WatchFrame.Recharge.dll"));
                typeAssemblyObjects = objAssembly.GetTypes();

                foreach (var item in typeAssemblyObjects)
                {
                    if (item.Name == "Impl")
                    {
                        MethodInfo method = item.GetMethod("CreateView");
                        _rechargeView = method.Invoke(null, null) as FrameworkElement;

                        rechargeLayout.Children.Add(_rechargeView);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                DebugView.WriteLine(ex.Message);
            }
        }

        //加载弹幕模块
        private FrameworkElement _loadBarrageComponet()
        {
            try
            {
                // Only creates the view; callers place it in the overlay or MinWin, and
                // SetBarrageParame runs once the view exists.
                if (_barrageView == null)
                {
                    Assembly objAssembly; ;
                    Type[] typeAssemblyObjects;

                    objAssembly = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.ViewFrame.BarrageView.dll"));
                    typeAssemblyObjects = objAssembly.GetTypes();

                    foreach (var item in typeAssemblyObjects)
                    {
                        if (item.Name == "Impl")
                        {
                            MethodInfo method = item.GetMethod("CreateView");
                            _barrageView = method.Invoke(null, null) as FrameworkElement;

                            WatchViewModel.Instance().SetBarrageParame();
                            break;
                        }
                    }
                }

                // Returns the cached view, or null on failure; the callers here use the field
                // rather than this value.
                return _barrageView;
            }
            catch (Exception)
            {
            }

            return null;
        }

        //加载交友模块
        private void _loadJiaoYouCommpent(object param = null)
        {
            try
            {
                // CheckBeginInvokeOnUI runs the lambda at once on the UI thread, or queues it
                // there otherwise, so the load may finish after this method returns.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    lock (objLock)
                    {
                        // This return exits only the lambda; a module that is already loaded is
                        // never loaded twice.
                        if (_jiaoyouView != null)
                            return;

                        CommImpl.Impl.PostMessage(new MessageBus.CmdLog.TafLog("加载交友模块", false));

                        Assembly objAssembly;
                        Type[] typeAssemblyObjects;

                        objAssembly = Assembly.LoadFile(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Local", "Zenterix.JiaoYou.dll"));
                        typeAssemblyObjects = objAssembly.GetTypes();

                        foreach (var item in typeAssemblyObjects)
                        {
                            // Matched by full type name, unlike the other loaders, which match the
                            // short name "Impl".
                            if (item.FullName == "Zenterix.JiaoYou.JiaoYouImpl")
                            {
                                MethodInfo method = item.GetMethod("CreateView");
                                _jiaoyouView = method.Invoke(null, null) as FrameworkElement;

                                JiaoYouLayout.Children.Add(_jiaoyouView);

                                // A second view from CreateAnchorView is placed in JiaoYouLayout2
                                // alongside the main one.
                                MethodInfo method2 = item.GetMethod("CreateAnchorView");
                                FrameworkElement _jiaoyouView2 = method2.Invoke(null, null) as FrameworkElement;
                                JiaoYouLayout2.Children.Add(_jiaoyouView2);

                                // True only when the main view was created.
                                vm.bIsLoadJiaoModule = (_jiaoyouView == null ? false : true);

                                // Posted only after both views are in their layouts.
                                if(param != null)
                                    CommImpl.Impl.PostMessage(param);

                                break;
                            }
                        }
                    }
                });

               
             }
            catch
            {
            }
        }

        #endregion

        private void Page_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Marking F5 handled stops the key from reaching the hosting frame's refresh
                // handling.
                if (e.Key == Key.F5)
                {
                    e.Handled = true;
                }
            }
            catch (Exception) { }
        }

        private void BtnNoble_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button only posts a ShowNobel message to the bus; whatever handles that
                // message does the rest.
                var msg = new MessageBus.CmdRenew.ShowNobel();
                CommImpl.Impl.PostMessage(msg);
            }
            catch
            {

            }
        }
    }

}
