/*
 * A result window bound to whatever TVViewModel.Instance() returns. Its close button hands
 * activation back to the application's main window, a left press on the element wired to
 * GoTVPlayInfo_PreviewMouseLeftButtonDown opens a fixed web page in the default browser, and a
 * left press elsewhere drags the window.
 */
using System.Windows.Markup;

using BelvaTra;

using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Input;
using Zenterix.ExtraBoxs.Module.TVView.ViewModel;
using Zenterix.ExtraBoxs.Module.TVView.UI;

namespace Zenterix.ExtraBoxs.Module.TVView.Module
{
    /// <summary>
    /// ResultWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ResultWnd : Window
    {
        public ResultWnd()
        {
            InitializeComponent();
            DataContext = TVViewModel.Instance();
        }
          

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
                // Runs after Close so that focus returns to the main window. If MainWindow is
                // null, the exception is swallowed, and the result window is already closed by
                // then.
                Application.Current.MainWindow.Activate();
            }
            catch (Exception)
            {
            }
        }



        private void GoTVPlayInfo_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                String url = "https://blog.vendor.example/product/433";
                if (url.Length > 0)
                {
                    // UseShellExecute = true lets the shell open the address with the registered
                    // browser. On .NET Core and later it defaults to false, and starting a URL
                    // without it fails.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = url, UseShellExecute = true });
                }
            }
            catch (Exception)
            {
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
