/*
 * Hosts the main chat window and uses the shared IMVM.Vm as its data context. Once loaded, it
 * registers itself as ImWin and records MainWin, and on close it clears the view model and drops
 * ImWin. Title-bar buttons close or minimize the window, or toggle maximize, with the toggle state
 * kept in IMVM.Vm.bMax.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Zenterix.IM.ViewModel;

namespace Zenterix.IM
{
    /// <summary>
    /// IMWindow.xaml 的交互逻辑
    /// </summary>
    public partial class IMWindow : Window
    {          
        public IMWindow()
        {
            this.DataContext = IMVM.Vm;
            this.Loaded += IMWindow_Loaded;
            this.Closed += (s, e) =>
            {
                IMVM.Vm.Clear();
                IMVM.Vm.ImWin = null;
            };

            InitializeComponent();
        }

        private void IMWindow_Loaded(object sender, RoutedEventArgs e)
        {
            IMVM.Vm.ImWin = this;
            // MainWin becomes the owner that BlacklistWnd.ShowBlacklistWnd assigns before showing
            // its dialog.
            IMVM.Vm.MainWin = Window.GetWindow(this);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Max_Click(object sender, RoutedEventArgs e)
        {
            // The direction comes from the bMax flag, not from WindowState. False maximizes and
            // sets the flag to true; true restores to Normal and clears it.
            if (!IMVM.Vm.bMax)
            {
                IMVM.Vm.bMax = true;
                this.WindowState = WindowState.Maximized;
            }
            else
            {
                IMVM.Vm.bMax = false;
                this.WindowState = WindowState.Normal;
            }
        }

        private void Min_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    // DragMove throws when the left button is not held down, for example when the
                    // pressed button is the right one. The empty catch keeps that throw inside the
                    // handler.
                    this.DragMove();
                }
            }
            catch { }
        }

        private void ChatContentView_Loaded(object sender, RoutedEventArgs e)
        {
            // The button click opens the settings popup, and SettingMenu_MouseLeave closes it once
            // the pointer leaves the menu.
            btnSetting.Click += (obj, args) =>
            {
                pop_setting.IsOpen = true;
            };
        }

        private void SettingMenu_MouseLeave(object sender, MouseEventArgs e)
        {
            pop_setting.IsOpen = false;
        }
    }
}
