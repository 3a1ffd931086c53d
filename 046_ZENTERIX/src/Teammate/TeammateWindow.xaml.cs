/*
 * Main teammate window bound to the TeammateViewModel singleton. It switches between the hall,
 * room and search views by setting the model's showMode, and it offers search, room creation, and
 * custom minimize, maximize and close handling. A static constructor measures the screen DPI once,
 * so that maximizing can convert the working area into WPF units. The close button runs
 * ExitInstance and then closes the window, and the Closed handler clears the model's MainWindow
 * and calls ReInit.
 */
using Zenterix.Component;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Zenterix;
using Zenterix.AudioModule.Interface;
using Zenterix.Teammate;
using Zenterix.Teammate.ViewModel;
using GalaSoft.MvvmLight.Threading;

namespace Zenterix.Teammate
{
    /// <summary>
    /// TeammateWindow.xaml 的交互逻辑
    /// </summary>
    public partial class TeammateWindow : Window
    {
        /// <summary>
        /// Ratio of the screen's horizontal logical DPI to the 96 baseline, for example 144 / 96 =
        /// 1.5. It stays 1 if the device context cannot be read.
        /// </summary>
        public static double dDpiScale;
        static TeammateWindow()
        {
            dDpiScale = 1;
            try
            {
                IntPtr desktopWnd = Win32.GetDC(IntPtr.Zero);
                if (desktopWnd != IntPtr.Zero)
                {
                    int widthRatio = Win32.GetDeviceCaps(desktopWnd, (int)Win32.DeviceCap.LOGPIXELSX);
                    // The screen DC is released right after the one query that needs it.
                    Win32.ReleaseDC(IntPtr.Zero, desktopWnd);
                    dDpiScale = (double)widthRatio / 96;
                }
            }
            catch { }
        }
        public TeammateWindow()
        {
            this.DataContext = TeammateViewModel.Instance();
            InitializeComponent();
            Closed += (object s, EventArgs e) =>
            {
                try
                {
                    TeammateViewModel.Instance().MainWindow = null;
                    TeammateViewModel.Instance().ReInit();
                }
                catch
                {
                }
            };
            TeammateViewModel.Instance().UpdateRadioAction += () =>
            {
            };
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch { };
        }

        public void entry()
        {
            TeammateViewModel.Instance().EntryInstance();
        }

        /// <summary>
        /// The model exits first. Closing is sent through the dispatcher helper so that it runs on
        /// the UI thread even when called from elsewhere.
        /// </summary>
        private void exit()
        {
            TeammateViewModel.Instance().ExitInstance();
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                this.Close();
            });
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            TeammateViewModel.Instance().reportImpl?.ReportClickEvent("Click/Audience/LiveRoom/interaction/Officialroom/Exitroom", "");
            exit();
        }

        /// <summary>
        /// Toggles a fill-the-work-area mode: the first click saves the position and size and fills
        /// the working area, and the next click restores the saved values. WorkingArea is given in
        /// device pixels, so width and height are divided by the scale; a 2880×1620 area at 1.5
        /// becomes 1920×1080.
        /// </summary>
        private void Max_Click(object sender, RoutedEventArgs e)
        {
            if (!bFullScreen)
            {
                bFullScreen = true;

                TeammateViewModel.Instance().bWinFullScreen = true;
                dOldx = this.Left;
                dOldy = this.Top;
                dOldW = this.Width;
                dOldH = this.Height;

                Left = System.Windows.Forms.SystemInformation.WorkingArea.Left;
                Top = System.Windows.Forms.SystemInformation.WorkingArea.Top;
                Width = System.Windows.Forms.SystemInformation.WorkingArea.Width / dDpiScale;
                Height = System.Windows.Forms.SystemInformation.WorkingArea.Height / dDpiScale;
            }
            else
            {
                bFullScreen = false;

                TeammateViewModel.Instance().bWinFullScreen = false;

                Left = dOldx;
                Top = dOldy;

                Width = dOldW;
                Height = dOldH;
            }
        }

        /// <summary>
        /// A second click while minimized restores the normal state.
        /// </summary>
        private void Min_Click(object sender, RoutedEventArgs e)
        {
            if (WindowState != WindowState.Minimized)
            {
                WindowState = WindowState.Minimized;
            }
            else
            {
                WindowState = WindowState.Normal;
            }
        }

        private void Hall_Click(object sender, RoutedEventArgs e)
        {
            TeammateViewModel.Instance().showMode = TeammateViewModel.ShowMode.Mode_Hall;
        }

        private void Room_Click(object sender, RoutedEventArgs e)
        {
            TeammateViewModel.Instance().showMode = TeammateViewModel.ShowMode.Mode_Room;
        }

        private void Search_Click(object sender, RoutedEventArgs e)
        {
            TeammateViewModel.Instance().showMode = TeammateViewModel.ShowMode.Mode_Search;
        }
        /// <summary>
        /// Only Enter with a non-empty box sends a search. The box is cleared afterwards, so the
        /// next Enter does nothing until text is typed again.
        /// </summary>
        private void TbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                if (e.Key == Key.Return && tbSearch.Text.Length > 0)
                {
                    TeammateViewModel.Instance().ReqSearchRoom(tbSearch.Text);
                    tbSearch.Text = "";
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reports the click before anything else, and a joined room must be left through
        /// confirmation first. lPid is reset to 0 after the dialog whether or not the user
        /// confirmed. The request uses ReqCreateRoom with the dialog's index.
        /// </summary>
        private void CreateRoom_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TeammateViewModel.Instance().reportImpl?.ReportClickEvent("VoiceHall/CreateVoiceRoom", "");
                if (TeammateViewModel.Instance().lJoinRoomId != 0)
                {
                    TipWindow proWin = new TipWindow("提示", "你已在房间内，是否退出并创建新的房间？", "确定");
                    proWin.Owner = GetWindow(this);
                    proWin.ShowDialog();

                    if (!proWin.bConfirm)
                    {
                        return;
                    }
                    //退出当前房间
                    TeammateViewModel.Instance().CloseTabCmd.Execute("0");
                }
                
                _createWin = new CreateRoomWindow(false);
                _createWin.Owner = GetWindow(this);
                _createWin.ShowDialog();

                TeammateViewModel.Instance().lPid = 0;

                if (_createWin.bConfirm)
                {
                    TeammateViewModel.Instance().ReqCreateRoom(_createWin.sRoomName, _createWin.sPassword,
                        _createWin.iRoomNum, _createWin.iIndex, _createWin.Forbid);
                    TeammateViewModel.Instance().reportImpl?.ReportClickEvent("VoiceHall/CreateVoiceRoom/Create", "");
                }
                else
                {
                    TeammateViewModel.Instance().reportImpl?.ReportClickEvent("VoiceHall/CreateVoiceRoom/Cancel", "");
                }
            }
            catch
            {
            }
        }

        private CreateRoomWindow _createWin;
        /// <summary>
        /// The saved bounds are meaningful only while bFullScreen is true; Max_Click sets them
        /// before filling the screen.
        /// </summary>
        bool bFullScreen = false;
        double dOldx, dOldy, dOldW, dOldH;
    }
}
