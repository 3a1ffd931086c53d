/*
 * Keeps an anchor view, driven through AnchorMgrHelper, sized and positioned to match this control
 * inside the main client window. DoStartAnchor, run from StartPage when logged in or from the
 * Repeat button, passes the main window handle, physical-pixel size, DPI scale and screen origin,
 * then hooks the window's move, state and DPI events once. Those handlers and SizeChanged
 * recompute RootGrid's scaled size and screen origin and post them again, while visibility, login
 * and minimize state choose show or hide messages. AnchorModeVM.Instance is shared: it is the
 * DataContext, holds a reference to this control and carries the login and show flags.
 */
using DaldeVio.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using BelvaTra.Login;
using BelvaTra.Report;
using BelvaTra.MsgBus;
using BelvaTra;
using BelvaTra.UI.Wnd;


namespace DaldeVio.Anchor
{
    /// <summary>
    /// AnchorLayout.xaml 的交互逻辑
    /// </summary>
    public partial class AnchorLayout : UserControl
    {
        /// <summary>
        /// Set after the first DoStartAnchor that reaches the subscriptions, so window handlers are
        /// attached once; repeat calls would otherwise stack duplicate handlers and post each move
        /// several times.
        /// </summary>
        bool m_bMoveInit = false;
        bool m_bIsVisible = false;
        
        /// <summary>
        /// Resize and move updates are posted only while this is 0.
        /// </summary>
        int m_iSizeCount = 0;
        /// <summary>
        /// Last posted size in physical pixels: RootGrid's size in device-independent units times
        /// _dpiScale, e.g. 800 x 450 at scale 1.5 gives 1200 x 675.
        /// </summary>
        double m_dw = 0;
        double m_dh = 0;
        private double _dpiScale = 1;
        public AnchorLayout()
        {
            DataContext = AnchorModeVM.Instance;
            InitializeComponent();

            try
            {
                AnchorModeVM.Instance.m_layout = this;
            }
            catch (Exception ex)
            { 
                LogHelper.LogError(ex.Message);
            }
        }

        private void Anchor_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, so its text "True" or "False" parses back; the result
                // also feeds the shared bShowAnchor flag that MainWnd_StateChanged checks.
                Boolean.TryParse(e.NewValue.ToString(), out m_bIsVisible);
                AnchorModeVM.Instance.bShowAnchor = m_bIsVisible;
                // Show only when visible and logged in; any other combination posts a hide.
                if (m_bIsVisible && AnchorModeVM.Instance.bIsLogin)
                {
                    AnchorMgrHelper.Instance.PostShowMessage(true);
                }
                else
                {
                    AnchorMgrHelper.Instance.PostShowMessage(false);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        //开始加载fx界面
        public void StartPage()
        {
            try
            {
                if (AnchorModeVM.Instance.bIsLogin)
                {
                    DoStartAnchor();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public void DoStartAnchor()
        {
            try
            {
                // Without the main window there is no handle or container to measure, so nothing
                // is started.
                if(MainVM.Instance.HyClientMainWindow == null)
                {
                    LogHelper.LogError("HyClientMainWindow is null.");
                    return;
                }

                Grid gridLayContainer = MainVM.Instance.HyClientMainWindow.MainLayoutContainer;
                // Scale is read from the main layout container, not from this control;
                // WndOnDpiChanged refreshes it later.
                _dpiScale = DPIHelper.GetDpiFromVisual(gridLayContainer);
                m_dw = RootGrid.ActualWidth * _dpiScale;
                m_dh = RootGrid.ActualHeight * _dpiScale;
                Window hyClientWindow = Window.GetWindow(gridLayContainer);
               
                // PointToScreen yields device-pixel screen coordinates, the same unit as the
                // scaled size.
                var topleftPoint = gridLayContainer.PointToScreen(new Point(0, 0));
                double x = topleftPoint.X;
                double y = topleftPoint.Y;
                
                // StartAnchor receives the main window's native handle, scaled size, scale, origin
                // and current visibility; size and origin are posted again by PostWndMessage
                // below.
                AnchorMgrHelper.Instance.StartAnchor(new WindowInteropHelper(hyClientWindow).Handle, m_dw, m_dh, _dpiScale, x, y, hyClientWindow.IsVisible);
                if (!m_bMoveInit)
                {
                    m_bMoveInit = true;
                    hyClientWindow.LocationChanged += AnchorLayout_LocationChanged;
                    hyClientWindow.StateChanged += MainWnd_StateChanged;
                    hyClientWindow.DpiChanged += WndOnDpiChanged;
                }
                LogHelper.LogInfo($"DoStartAnchor MoveWindow, left={x}, top={y}, width={m_dw}, height={m_dh}, dpiScale={_dpiScale}");
                AnchorMgrHelper.Instance.PostWndMessage(m_dw, m_dh, x, y);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
        private void WndOnDpiChanged(object sender, DpiChangedEventArgs e)
        {
            if (e.NewDpi.PixelsPerDip == e.OldDpi.PixelsPerDip)
            {
                return;
            }

            //这里必须等dpi更新，取this.CurrentDpiScale值才有效
            var nowScale = DPIHelper.GetDpiFromVisual(this);
            // Compared within 0.001 to ignore floating-point noise; a real change such as 1.25 to
            // 1.5 passes and is stored.
            if (Math.Abs(nowScale - _dpiScale) < 0.001)
            {
                return;
            }
            _dpiScale = nowScale;

            // Position comes from RootGrid itself here, whereas DoStartAnchor uses the main layout
            // container's origin.
            var pt = RootGrid.PointToScreen(new Point(0, 0));
            m_dw = RootGrid.ActualWidth * _dpiScale;
            m_dh = RootGrid.ActualHeight * _dpiScale;
            LogHelper.LogInfo($"DpiChanged MoveWindow, left={pt.X}, top={pt.Y}, width={m_dw}, height={m_dh}, dpiScale={_dpiScale}");
            AnchorMgrHelper.Instance.PostWndMessage(m_dw, m_dh, pt.X, pt.Y);
        }
        private void MainWnd_StateChanged(object sender, EventArgs e)
        {
            // Acts only while the anchor should be shown; minimizing hides it and any other state,
            // normal or maximized, shows it again without rechecking login.
            if (sender is Window wnd && AnchorModeVM.Instance.bShowAnchor)
            {
                if (wnd.WindowState == WindowState.Minimized) //不显示
                {
                    AnchorMgrHelper.Instance.PostShowMessage(false);
                }
                else //显示
                {
                    AnchorMgrHelper.Instance.PostShowMessage(true);
                }
            }
        }

        public void UnloadAnchor()
        {
            AnchorMgrHelper.Instance.StopAnchor();
        }

        private void AnchorLayout_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                if (MainVM.Instance.bAudience)
                {
                    return;
                }

                // Size and origin are both recomputed from RootGrid so the posted rectangle
                // follows this control, using the scale last stored in _dpiScale.
                if(m_iSizeCount == 0)
                {
                    m_dw = RootGrid.ActualWidth * _dpiScale; ;
                    m_dh = RootGrid.ActualHeight * _dpiScale; ;
                    var p = this.RootGrid.PointToScreen(new Point(0, 0));
                    LogHelper.LogInfo($"AnchorLayout_SizeChanged MoveWindow, left={p.X}, top={p.Y}, width={m_dw}, height={m_dh}, dpiScale={_dpiScale}");
                    AnchorMgrHelper.Instance.PostWndMessage(m_dw, m_dh, p.X, p.Y);
                }
                
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void AnchorLayout_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                if (MainVM.Instance.bAudience)
                {
                    return;
                }

                if (m_iSizeCount == 0)
                {
                    m_dw = RootGrid.ActualWidth * _dpiScale; ;
                    m_dh = RootGrid.ActualHeight * _dpiScale; ;
                    // A window move shifts RootGrid's screen origin, so the new point is posted
                    // together with the recomputed size.
                    var p = this.RootGrid.PointToScreen(new Point(0, 0));
                    LogHelper.LogInfo($"AnchorLayout_LocationChanged MoveWindow, left={p.X}, top={p.Y}, width={m_dw}, height={m_dh}, dpiScale={_dpiScale}");
                    AnchorMgrHelper.Instance.PostWndMessage(m_dw, m_dh, p.X, p.Y);
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }


        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                LoginService.Instance.Login(FXService.Instance.GetTopWnd()); // 未登录进入，走轻应用登陆
            }
            catch
            {
            }
        }

        private void Repeat_Click(object sender, RoutedEventArgs e)
        {
            // Reruns the full start sequence; m_bMoveInit keeps the window handlers from being
            // attached twice.
            DoStartAnchor();
        }
    }
}
