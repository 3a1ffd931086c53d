/*
 * Code-behind for a result window that uses the TVViewModel singleton as its data context. It
 * closes itself and hands focus back to the main window, opens a fixed web page through the shell
 * when its link area is clicked, and can be dragged with the left mouse button. Each of its
 * handlers ignores exceptions.
 */
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using BelvaTra;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.ExtraBoxs.Module.TVView
{
    /// <summary>
    /// 翻牌结果窗口
    /// </summary>
    public partial class ResultWnd : Window
    {
        public ResultWnd()
        {
            InitializeComponent();
            // The same singleton backs the other TV windows and the TV control, so bindings here
            // show the same state they do.
            DataContext = TVViewModel.Instance();
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
                // Activating after Close returns focus to the main window rather than to whatever
                // window the system would pick next.
                Application.Current.MainWindow.Activate();
            }
            catch (Exception exception)
            {

            }
        }

        private void GoTVPlayInfo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string url = "https://blog.streamvendor.example/product/433";
                if (url.Length > 0)
                {
                    // UseShellExecute true lets the OS open the address with its default handler;
                    // without it Process.Start treats the name as an executable path on .NET Core.
                    Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
                }
            }
            catch (Exception exception)
            {

            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, so the state is checked first.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            }
            catch (Exception exception)
            {

            }
        }
    }
}
