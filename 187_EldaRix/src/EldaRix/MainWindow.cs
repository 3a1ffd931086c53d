using System;
using System.Windows;
using EldaRix.ViewModel;

namespace EldaRix
{
    /// <summary>
    /// The gen-B main window that MainViewModel drives (full screen, minimize, close, channel
    /// title); BorderWindow is the frame drawn around it. Its content is placed by its host.
    /// </summary>
    public class MainWindow : Window
    {
        public MainWindow()
        {
            MainViewModel vm = MainViewModel.Instance();
            vm.MainWin = this;
            // Views placed in the window (027's RootFrameView) read the view model from here.
            DataContext = vm;
        }

        /// <summary>
        /// Lays the window over the inside of the border window, after it left full screen.
        /// </summary>
        public void UpdateMainWindowsPostion()
        {
            try
            {
                BorderWindow bw = MainViewModel.Instance().BorderWindow;
                if (bw == null || !bw.IsVisible)
                    return;

                Point pt = bw.border.TranslatePoint(new Point(0, 0), bw);
                Left = bw.Left + pt.X;
                Top = bw.Top + pt.Y;
                Width = bw.border.ActualWidth;
                Height = bw.border.ActualHeight;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Brings the window back from the tray, the task bar or behind other windows.
        /// </summary>
        public void DoShowWindow()
        {
            Show();
            if (WindowState == WindowState.Minimized)
            {
                WindowState = WindowState.Normal;
            }
            Activate();
        }
    }
}
