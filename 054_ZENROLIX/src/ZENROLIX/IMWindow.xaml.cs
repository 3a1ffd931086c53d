/*
 * Code-behind for the main IM window, which binds to IMVM.Instance. When loaded it registers
 * itself with the view model and mounts the order and customer-service modules into grids of
 * NormalView; on close it unloads them and clears the view model's reference. It flashes the
 * taskbar button through the Win32 FlashWindowEx call when shown or alerted while inactive, stops
 * the flash on activation and reports visibility changes to the view model.
 */
using ZENTERIX;
using ZENROLIX.JiaoyouOrder.ViewModel;
using ZENROLIX.ViewModel;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using IntPtr = System.IntPtr;
using MessageBox = System.Windows.MessageBox;
using Zenterix.IMEx.JiaoyouOrder;

namespace ZENROLIX
{
    /// <summary>
    /// IMWindow.xaml 的交互逻辑
    /// </summary>
    public partial class IMWindow : System.Windows.Window
    {
        #region 窗体闪动提醒
        /// <summary>
        /// ChatTabView中的方法
        /// 设置聊天tab中的几个消息的状态
        /// 显示订阅|设置订阅是否设置打扰
        /// </summary>
        /// <param name="iType"></param>
        /// <param name="bCheck"></param>
        public void ChatTabViewSelectItem(long iType, bool bCheck, bool bIsSubsribed)
        {
            // Forwards to the chat tab view; if that element is not present the call does nothing.
            ChatTabView?.TabSubMsgViewSelectItem(iType,bCheck, bIsSubsribed);
        }

        [DllImport("user32.dll")]
        public static extern bool FlashWindowEx(ref FLASHWINFO pwfi);

        /// <summary>
        /// 使窗体标题闪动
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool flashTaskBar(IntPtr hWnd, falshType type)
        {
            FLASHWINFO info = new FLASHWINFO();

            // FlashWindowEx requires cbSize to hold the struct's own marshalled size, so it is
            // computed from the filled struct.
            info.cbSize = System.Convert.ToUInt32(Marshal.SizeOf(info));
            info.hwnd = hWnd;
            info.dwFlags = (uint)type;

            // The largest count makes the flash run as long as possible; the Activated handler in
            // the constructor stops it with FLASHW_STOP.
            info.uCount = uint.MaxValue;
            info.dwTimeout = 0;

            return FlashWindowEx(ref info);
        }
        #endregion

        public IMWindow()
        {
            this.DataContext = IMVM.Instance;
            Loaded += IMWindow_Loaded;
            // Unloads the order module and clears the view model before nulling ImWin, so the view
            // model no longer holds this closed window; failures are swallowed so closing always
            // completes.
            Closed += (s, e) =>
            {
                try
                {
                    IMJiaoYouOrderVM.Instance.unLoadJiaoYouModule();
                    IMVM.Instance.CloseWindowClear();
                    IMVM.Instance.ImWin = null;
                }
                catch
                { }
            };
            // Activating the window stops any taskbar flash started by FlashActive.
            Activated += (s, e) =>
            {
                try
                {
                    //页面激活的时候停止整个任务上的标题闪动
                    //变成普通的化任务
                    flashTaskBar(new WindowInteropHelper(this).Handle, falshType.FLASHW_STOP);
                }
                catch
                {

                }
            };

            // 是否到前台
            IsVisibleChanged += (object sender, DependencyPropertyChangedEventArgs args) =>
            {
                try
                {
                    // NewValue is the boxed bool of IsVisible; it goes through its string form and
                    // bool.Parse, and any parse failure is swallowed.
                    var strBool = args.NewValue.ToString();
                    var isBool = bool.Parse(strBool);
                    IMVM.Instance.ImWndStateNotice(isBool);
                }
                catch
                {
                }
            };

            InitializeComponent();
        }

        private void IMWindow_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var VM = IMVM.Instance;
                // Registers this window and its top-level window with the view model before
                // mounting modules; each module is loaded only when its grid exists.
                VM.ImWin = this;
                VM.MainWin = Window.GetWindow(this);
                if (this.NormalView.JiaoYouOrderGrid != null)
                {
                    IMJiaoYouOrderVM.Instance.loadJioaYouModule(this.NormalView.JiaoYouOrderGrid);
                }
                if(this.NormalView.PeiWanCustomerServiceGrid != null)
                {
                    JiaoyouOrder.CustomerService.ViewModel.Instance.LoadTopHeaderPanel(this.NormalView.PeiWanCustomerServiceGrid);
                }
            }
            catch
            { }
        }

        void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        void Min_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void Grid_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
                {
                    // DragMove throws if the left button is not down, which is why it is guarded
                    // and wrapped.
                    this.DragMove();
                }
            }
            catch { }
        }

        public void FlashActive()
        {
            try
            {
                // An active window is not flashed; otherwise it is made visible and its taskbar
                // button flashes until the window is activated.
                if (this.IsActive) return;
                Visibility = Visibility.Visible;
                flashTaskBar(new WindowInteropHelper(this).Handle, falshType.FLASHW_TIMER);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Declared with new, so it hides Window.Show: only calls made through an IMWindow-typed
        /// reference run the flash before showing, while calls through a Window reference go
        /// straight to the base method.
        /// </summary>
        public new void Show()
        {
            try
            {
                this.FlashActive();
                base.Show();
            }
            catch
            {
            }
        }

        private void ChatContentView_Loaded(object sender, RoutedEventArgs e)
        {
            // The settings popup opens from the button and closes from the menu's MouseLeave
            // handler.
            this.btnSetting.Click += (object obj, RoutedEventArgs args) =>
            {
                this.pop_setting.IsOpen = true;
            };
        }

        private void SettingMenu_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.pop_setting.IsOpen = false;
        }
    }
}
