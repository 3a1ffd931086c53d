/********************************************************************/
// CLR版本: 4.0.30319.42000
// 文件名称: ToolWindow.xaml.cs
// 所属项目: WatchPageEx
/********************************************************************/
using BelvaTra;
using BelvaTra.UI.Wnd;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shell;
using ObroLia;
using Zenterix.WatchPageEx.Advertise;
using Zenterix.WatchPageEx.ToolWnd;
using Zenterix.WatchPageEx.ToolWnd.Module.Barrage;
using Zenterix.WatchPageEx.ViewModel;
using VelreNex.WelriVo;

namespace Zenterix.WatchPageEx
{
    /// <summary>
    /// ToolWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ToolWindow : Window
    {
        /// <summary>
        /// Created on the first Loaded and placed in ToolWndContainer; null before that.
        /// </summary>
        private ToolUserControl _toolUseCtrl;
        /// <summary>
        /// Points to the most recently constructed ToolWindow, set in the constructor.
        /// </summary>
        public static ToolWindow Instance { get; set; }

        /// <summary>
        /// 当前系统是否支持DWM组件混合界面（是否vista以上系统）
        /// </summary>
        private readonly bool _dwmEnabled;
        /// <summary>
        /// Set by EnsureHandle in both constructor branches, so the Win32 handle exists before the
        /// window is first shown.
        /// </summary>
        private readonly IntPtr _hwnd; //窗体句柄

        /// <summary>
        /// 判断是否使用windows组件混合界面（是否vista以上系统）
        /// </summary>
        private bool _userChromeStyle;

        /// <summary>
        /// Created on the first ShowBarrageReport call and reused afterwards.
        /// </summary>
        private BarrageReportPopup _reportPopup;

        public ToolWindow()
        {
            // Double-click switching starts enabled; Window_MouseDoubleClick clears this flag and
            // restores it.
            _bCanDoubleClick = true;
            this.InitializeComponent();
            Instance = this;

            // 可以在使用这种方法时使用此属性支持交互式设计。指定窗口标题栏区域中有哪些点会被 WPF 视为非客户区。因此，指定窗口(Window)的窗口样式不可见的边框 (WS_CAPTION | WS_THICKFRAME)，仍然允许标准Win32 非客户端消息传递(WM_NCHITTEST、 WM_NCLBUTTONDOWN、 WM_NCLBUTTONUP 和 WM_NCRBUTTONUP) 发生。如果应用程序没有尝试显示窗口类型，这些消息将产生重大的性能优势。窗口所有接近的方式都会压缩以下接近。
            WindowChrome.SetWindowChrome(this, new WindowChrome { GlassFrameThickness = WindowChrome.GlassFrameCompleteThickness, CaptionHeight = 0 });

            //创建Window模版，保证ContrlPresenter的Background总是透明的（win7 非aero下主题会影响到ContrlPresenter的Background）
            var windTemp = new System.Windows.FrameworkElementFactory(typeof(Border));
            //为这个Border的Background属性设置绑定
            windTemp.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            //创建ContentPresenter
            var contPre = new System.Windows.FrameworkElementFactory(typeof(ContentPresenter));
            //为ContentPresenter设置ClipToBounds为TRUE，
            contPre.SetValue(ClipToBoundsProperty, true);
            //添加ContentPresenter为Border的子元素
            windTemp.AppendChild(contPre);
            //构建Window的Template
            var template = new System.Windows.Controls.ControlTemplate { TargetType = typeof(Window) };
            // The template draws only a Border carrying the window Background around a clipping
            // ContentPresenter, so theme chrome cannot change what shows behind the content.
            template.VisualTree = windTemp;
            //设置为Window的Template
            this.Template = template;

            // Composition state is read once. When it is on and Win32.IsWin7() is false, the
            // window uses a fully transparent background and the layered-style hook installed in
            // Loaded; otherwise it uses WPF per-pixel transparency.
            _dwmEnabled = Win32.Dwmapi.DwmIsCompositionEnabled();
            //在win7的aero主题下才启动dwm渐变以及子窗口同步功能
            if (!Win32.IsWin7() && _dwmEnabled)
            {
                _userChromeStyle = true;
                _hwnd = new System.Windows.Interop.WindowInteropHelper(this).EnsureHandle();
                Background = Brushes.Transparent;
            }
            else
            {
                _userChromeStyle = false;
                AllowsTransparency = true;
                // Alpha 1 rather than fully transparent keeps empty areas hit-testable under
                // AllowsTransparency, so clicks and double-clicks still reach the window.
                Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#01000000");
                _hwnd = new System.Windows.Interop.WindowInteropHelper(this).EnsureHandle();
            }
            // Location, size and state changes all lead to SendPostionToSeldaNo, which keeps the
            // advertise layer in step with this window.
            Loaded += ToolWindow_Loaded;
            LocationChanged += ToolWindow_LocationChanged;
            SizeChanged += ToolWindow_SizeChanged;
            StateChanged += ToolWindow_StateChanged;
            IsVisibleChanged += ToolWindow_IsVisibleChanged;
            PreviewKeyDown += ToolWindow_PreviewKeyDown;
        }

        private void ToolWindow_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // NewValue is a boxed bool, so ToString gives "True" or "False" and the parse
                // succeeds for this event.
                if(bool.TryParse(e.NewValue.ToString(), out bool isVisible))
                {
                    // Each time the window becomes visible it makes itself the owner of the top
                    // main window again; the check skips the assignment when the owner is already
                    // set.
                    if(isVisible && FXService.Instance.TopMainWnd.Owner != this)
                    {
                        FXService.Instance.TopMainWnd.Owner = this;

                    }
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        private void ToolWindow_StateChanged(object sender, EventArgs e)
        {
            SendPostionToSeldaNo();
        }

        private void ToolWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            SendPostionToSeldaNo();
        }

        private void ToolWindow_LocationChanged(object sender, EventArgs e)
        {
            SendPostionToSeldaNo();
        }

        /// <summary>
        /// Reports this window's client origin and size to AdvertiseVm. PointToScreen returns
        /// device pixels, so the origin is divided by the DPI factor, while ActualWidth and
        /// ActualHeight are passed unchanged. For example, a factor of 1.5 and a screen origin of
        /// (300, 150) send (200, 100). A minimized window is reported as not visible even though
        /// IsVisible stays true. Errors are logged, not thrown.
        /// </summary>
        private void SendPostionToSeldaNo()
        {
            try
            {
                bool visible = IsVisible;
                if (WindowState == WindowState.Minimized)
                {
                    visible = false;
                }
                double factor = 1, height = 1, width = 1;
                Point toolWinPoint = new Point(0, 0);
                factor = DPIHelper.GetDpiFromVisual(this);
                toolWinPoint = PointToScreen(new Point(0, 0));
                height = ActualHeight;
                width = ActualWidth;

                //发送坐标，尺寸位置更新给Adv
                AdvertiseVm.Instance.VideoPlayerLocationChanged(toolWinPoint.X / factor, toolWinPoint.Y / factor, width, height,
                    factor, visible);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        /// <summary>
        /// Mirrors the Win32 STYLESTRUCT layout of two 32-bit style values, so the lParam of
        /// WM_STYLECHANGING can be read and written back.
        /// </summary>
        private struct STYLESTRUCT
        {
            public int styleOld;
            public int styleNew;
        }

        private void ToolWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_userChromeStyle)
                {
                    // Installed only when _userChromeStyle is set. The hook adds WS_EX_LAYERED to
                    // every requested extended-style change, so no change can drop the layered
                    // flag; the struct is written back in place before the message is marked
                    // handled.
                    var source = PresentationSource.FromVisual(this) as HwndSource;
                    source?.AddHook((IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) =>
                    {
                        if (msg == 0x007c)//WM_STYLECHANGING
                        {
                            if (wParam.ToInt64() == -20L)//GWL_EXSTYLE
                            {
                                var styleStruct = (STYLESTRUCT)Marshal.PtrToStructure(lParam, typeof(STYLESTRUCT));

                                styleStruct.styleNew |= 0x00080000;//WS_EX_LAYERED

                                Marshal.StructureToPtr(styleStruct, lParam, false);

                                handled = true;
                            }
                        }
                        return IntPtr.Zero;

                    });
                }

                // Loaded can fire again if the window is reloaded; the null check keeps a single
                // ToolUserControl in the container.
                if (null == _toolUseCtrl)
                {
                    _toolUseCtrl = new ToolUserControl();
                    ToolWndContainer.Children.Add(_toolUseCtrl);
                }

                // Registered with WndPositionHelper only after the content control exists.
                WndPositionHelper.Instance.SetToolWnd(this);
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message);
            }
        }

        bool _bCanDoubleClick;
        /// <summary>
        /// Toggles full screen through WndPositionHelper. The flag blocks a second switch while the
        /// 250 ms delay runs, and finally re-enables switching after the delay or after an error.
        /// </summary>
        private async void Window_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (_bCanDoubleClick)
                {
                    _bCanDoubleClick = false;
                    WndPositionHelper.Instance.HandleFullScreenSwitch();
                    await Task.Delay(250); //防止双击过快，影响其他操作
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
            finally
            {
                _bCanDoubleClick = true;
            }
        }

        private void ToolWndContainer_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Converts the click from device-independent units to device pixels by multiplying
                // by the scale and truncating; at a scale of 1.25, (101, 40) becomes (126, 50).
                double scale = DPIHelper.GetDpiFromVisual(this);
                Point point = e.GetPosition(this);
                point.X = (int)(point.X * scale);
                point.Y = (int)(point.Y * scale);
                WatchVM.Instance.DoOnToolWndRightClick(point);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        internal void ShowBarrageReport(BarrageTipNotice cmd)
        {
            try
            {
                if (_reportPopup == null)
                {
                    _reportPopup = new BarrageReportPopup();
                }

                // PlacementTarget is set again on every call, so the reused popup stays anchored
                // to this window.
                _reportPopup.PlacementTarget = this;
                _reportPopup?.Show(cmd);
            }
            catch (Exception e)
            {
                LogHelper.LogError(e.Message);
            }
        }

        #region DragMove相关

        bool bDragMove = false;

        /// <summary>
        /// In mini mode, when not in mini full screen and a MiniWindow exists, pressing anywhere on
        /// the container drags the MiniWindow. Focus is then taken from the message input view and
        /// given to this window, so key presses reach ToolWindow_PreviewKeyDown.
        /// </summary>
        private void ToolWndContainer_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //迷你弹幕模式下直接拖动
            if (WatchVM.Instance.bMiniMode && !WatchVM.Instance.bMiniFullScreen &&
                null != WndPositionHelper.Instance.MiniWindow)
            {
                bDragMove = true;
                WndPositionHelper.Instance.MiniWindow.DragMove();
            }
            WatchVM.Instance.toolUserControl?.BottomControlBar?.RemoveMsgSendViewFocus();
            Keyboard.Focus(this);
        }

        private void ToolWndContainer_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            bDragMove = false;
        }

        #endregion

        /// <summary>
        /// 吞掉alt+F4默认快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // While Alt is held, WPF reports Key.System and places the actual key in
                // SystemKey.
                Key key = (e.Key == Key.System ? e.SystemKey : e.Key);
                // Only Alt pressed alone counts; if Ctrl or Shift is also held, the keys pass
                // through. Alt+Enter is swallowed along with Alt+F4.
                if (Keyboard.Modifiers == ModifierKeys.Alt)
                {
                    if (key == Key.F4 || key == Key.Return)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

       
    }
}
