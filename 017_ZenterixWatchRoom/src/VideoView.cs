/*
 * Hosts the video layer as one shared instance and keeps a separate ToolWnd overlay window aligned
 * with its VideoLayout area. Video stream messages from the UI dispatcher start or stop playback
 * through VServer, gated by bRecvUPLiving. Load, size, visibility and host-window move events all
 * lead to PositionToolWnd, which copies VideoLayout's screen rectangle onto the overlay. When the
 * video moves into a detached window, SetToolWindowWnd makes the overlay resizable, and the
 * overlay's own move and resize events are then copied back onto that window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using ZENTERIX;

using BelvaTra.Dispatcher;
using BelvaTra.UILibrary.Wnd.Utils;

using Zenterix.MsgBus;
using Zenterix.MsgBus.UPLiving;
using static Zenterix.PlayerModel.VideoServer;

using Zenterix.PlayerModel.ViewModel;

namespace Zenterix.WatchRoom
{
    /// <summary>
    /// VideoView 视频层
    /// </summary>
    public partial class VideoView
    {
        /// <summary>
        /// 单例实例
        /// </summary>
        private static VideoView _view = new VideoView();
        /// <summary>
        /// Static initializers run in declaration order, so _view is built before this field copies
        /// it; both then refer to the one instance, and swapping the two lines would leave
        /// ViewInstance null.
        /// </summary>
        public static VideoView ViewInstance = _view;

        #region Value

        /// <summary>
        /// CG机制 是否接收UPLiving消息
        /// </summary>
        public bool bRecvUPLiving { get; set; }

        /// <summary>
        /// 提示层
        /// </summary>
        private ToolWnd toolWnd = null;
        /// <summary>
        /// Detached window last passed to SetToolWindowWnd; null while the video sits in the main
        /// frame.
        /// </summary>
        private Window miniWnd = null; // 抽离后window
        /// <summary>
        /// Set in ShowToolWnd from Window.GetWindow(this) and used to give the overlay back its
        /// owner when leaving detached mode.
        /// </summary>
        private Window watchFrameWnd = null; // 主看播窗体
        #endregion

        #region Init
        /// <summary>
        /// 初始化
        /// </summary>
        private VideoView()
        {
            this.InitializeComponent();
            // InitActions runs after InitializeComponent, so named elements such as VideoLayout
            // exist before any message can reach the handler.
            this.InitActions();
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        private void InitActions()
        {
            try
            {
                // The condition lambda reads bRecvUPLiving each time it is evaluated, so
                // WatchLayout can switch this view on or off per room by setting the property,
                // without registering again.
                UIDispatcher.Instance.Register(typeof(InvokeVideoStream).ToString(), HanldeInvokeVideoStreamMsg, () => { return bRecvUPLiving; });
            }
            catch (Exception)
            {
            }
        }
        #endregion

        private void HanldeInvokeVideoStreamMsg(object obj)
        {
            try
            {
                InvokeVideoStream objVideo = obj as InvokeVideoStream;
                if (objVideo != null)
                {
                    // On enter, objLivingInfo must be a GetLivingInfoRsp; any other type makes the
                    // cast throw, and the catch below ends the call before bRecvPush is set.
                    if (objVideo.bEnter)
                    {
                        GetLivingInfoRsp objLivingInfo = (GetLivingInfoRsp)objVideo.objLivingInfo;

                        // The video surface is created inside VideoLayout only when the mini
                        // player flag is off; either way the stream is started with the living
                        // state and both notices from the response.
                        if (!PlayerVM.Vm.bMiniPlayer)
                        {
                            VServer.CreateVideo(this.VideoLayout);
                            PositionToolWnd();
                        }
                        VServer.DoLiveStream(objLivingInfo.bIsLiving, objLivingInfo.tNotice, objLivingInfo.tStreamSettingNotice);
                    }
                    else
                    {
                        VServer.DoStop();
                    }
                    PlayerVM.Vm.bRecvPush = objVideo.bEnter;
                }
            }
            catch (Exception)
            {
            }
        }

        #region 窗口定位及关系
        /// <summary>
        /// 弹出提示层
        /// </summary>
        private void ShowToolWnd()
        {
            // The overlay is created once and reused; later calls only show it again and refresh
            // its owner and position.
            if (null == this.toolWnd)
            {
                this.toolWnd = new ToolWnd();
            }
            if (null != this.toolWnd)
            {
                this.watchFrameWnd = Window.GetWindow(this);
                this.toolWnd.Owner = this.watchFrameWnd;
                this.toolWnd.Show();
                PositionToolWnd();
            }
        }

        /// <summary>
        /// 定位提示层的窗口
        /// </summary>
        private void PositionToolWnd()
        {
            // Nothing moves while this view or the overlay is hidden; OnIsVisibleChanged calls
            // back here once it is shown again.
            if (Visibility.Visible != this.Visibility)
            {
                return;
            }
            if (null == this.toolWnd || Visibility.Visible != this.toolWnd.Visibility)
            {
                return;
            }

            // PointToScreen throws an InvalidOperationException for a visual not connected to a
            // presentation source, so an unattached VideoLayout is skipped.
            if (null == PresentationSource.FromVisual(this.VideoLayout))
            {
                return;
            }

            this.toolWnd.Width = this.VideoLayout.ActualWidth;
            this.toolWnd.Height = this.VideoLayout.ActualHeight;
            // PointToScreen returns screen pixels, which are divided by SystemHelper.dWndDIP to
            // get Left and Top; for example a value of 1.5 turns a corner at (300, 150) pixels
            // into Left 200, Top 100, while width and height come straight from ActualWidth and
            // ActualHeight.
            this.toolWnd.Left = this.VideoLayout.PointToScreen(new Point(0.0d, 0.0d)).X / SystemHelper.dWndDIP;
            this.toolWnd.Top = this.VideoLayout.PointToScreen(new Point(0.0d, 0.0d)).Y / SystemHelper.dWndDIP;
        }

        /// <summary>
        /// 窗口可见性变更回调
        /// </summary>
        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, so its text is True or False and parses back to the
                // same value; showing the overlay is followed by repositioning because moves were
                // ignored while it was hidden.
                if (bool.Parse(e.NewValue.ToString()))
                {
                    this.toolWnd?.Show();
                    PositionToolWnd();
                }
                else
                {
                    this.toolWnd?.Hide();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 窗口大小变更回调
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            PositionToolWnd();
        }

        /// <summary>
        /// 当自身加载完毕
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (null == this.toolWnd)
                {
                    // Guarded by the null check on toolWnd, so later Loaded events neither add a
                    // second LocationChanged handler nor create another overlay; if GetWindow
                    // returns null the exception is caught and toolWnd stays null, so the next
                    // load tries again.
                    Window window = Window.GetWindow(this);
                    window.LocationChanged += this.Wnd_LocationChanged;
                    ShowToolWnd();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 主窗口位置变更
        /// </summary>
        private void Wnd_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                PositionToolWnd();
                return;
            }
            catch (Exception)
            {
            }
            return;
        }

        /// <summary>
        /// [P] 设置提示层的母窗口关系
        /// </summary>
        internal void SetToolWindowWnd(Window wnd, bool bUpdateOwner)
        {
            try
            {
                // miniWnd is stored first so the two sync handlers below see the new target; null
                // switches the overlay back to the fixed, normal mode over the main frame.
                this.miniWnd = wnd;
                if (null == wnd)
                {
                    if (null != this.toolWnd)
                    {
                        this.toolWnd.SwitchMode(ToolWnd.ToolWndMode.NORMAL);
                        this.toolWnd.MinHeight = 0;
                        this.toolWnd.MinWidth = 0;
                        this.toolWnd.ResizeMode = ResizeMode.NoResize;
                        // Removing the handlers stops overlay moves and resizes from being copied
                        // onto a window no longer in use.
                        this.toolWnd.LocationChanged -= this.ToolWnd_LocationChanged;
                        this.toolWnd.SizeChanged -= this.ToolWnd_SizeChanged;
                        if (bUpdateOwner)
                        {
                            this.toolWnd.Owner = this.watchFrameWnd;
                        }
                        this.toolWnd.ShowExpandPropertyBar(true);
                    }
                }
                else
                {
                    if (null != this.toolWnd)
                    {
                        // The mode follows the window type: FullWnd gives FULL_SCREEN, MiniWnd
                        // gives MINI_SCREEN, any other window NORMAL.
                        if (wnd is FullWnd)
                        {
                            this.toolWnd.SwitchMode(ToolWnd.ToolWndMode.FULL_SCREEN);
                        }
                        else if (wnd is MiniWnd)
                        {
                            this.toolWnd.SwitchMode(ToolWnd.ToolWndMode.MINI_SCREEN);
                        }
                        else
                        {
                            this.toolWnd.SwitchMode(ToolWnd.ToolWndMode.NORMAL);
                        }
                        // In detached mode the overlay itself can be resized, down to 480 by 270,
                        // and its move and size events drive the detached window through the two
                        // handlers below.
                        this.toolWnd.MinHeight = 270;
                        this.toolWnd.MinWidth = 480;
                        this.toolWnd.ResizeMode = ResizeMode.CanResize;
                        this.toolWnd.LocationChanged += this.ToolWnd_LocationChanged;
                        this.toolWnd.SizeChanged += this.ToolWnd_SizeChanged;
                        if (bUpdateOwner)
                        {
                            this.toolWnd.Owner = wnd;
                        }
                        this.toolWnd.ShowExpandPropertyBar(false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 提示框大小变更事件（resize模式） -》同步至miniWnd
        /// </summary>
        private void ToolWnd_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (null == this.miniWnd || null == this.toolWnd)
                {
                    return;
                }

                // Size and position are copied only while this view is visible, whereas
                // ToolWnd_LocationChanged copies position with no visibility check.
                if (this.Visibility == System.Windows.Visibility.Visible)
                {
                    this.miniWnd.Left = this.toolWnd.Left;
                    this.miniWnd.Top = this.toolWnd.Top;

                    this.miniWnd.Width = this.toolWnd.Width;
                    this.miniWnd.Height = this.toolWnd.Height;
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// 提示框坐标变更事件（resize模式）-》同步至miniWnd
        /// </summary>
        private void ToolWnd_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                if (null == this.miniWnd || null == this.toolWnd)
                {
                    return;
                }

                this.miniWnd.Left = this.toolWnd.Left;
                this.miniWnd.Top = this.toolWnd.Top;
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region 外围
        /// <summary>
        /// 通知子模块视频源订阅关系发生变更 欲开弹幕时，请先确认视频挂载层状态正常
        /// </summary>
        public void CheckBarrageOnVideoModelChanage()
        {
            try
            {
                PlayerVM.Vm.CheckBarrageOnVideoModelChanage();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 显示面板
        /// </summary>
        /// <param name="bShow">是否显示</param>
        public void ShowMiniWinTopBar(bool bShow)
        {
            try
            {
                VServer.SetMiniWindowTopBarVisible(bShow);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 加载小窗顶栏
        /// </summary>
        public void LoadMiniWndTopBar()
        {
            try
            {
                // Does nothing until OnLoaded has created the overlay, since toolWnd is null
                // before that.
                toolWnd?.LoadMiniWindowTopBar();
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
