/*
 * A browser window. NavigateTo loads a URL into Wb, dragging with the left button moves the
 * window, the icon button closes it, and closing invokes the WndOnclose callback.
 */
using Zenterix.WatchFrame.FansView.Ui;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zenterix.WatchFrame.FansView
{
    /// <summary>
    /// WebWnd.xaml 的交互逻辑
    /// </summary>
    public partial class WebWnd : Window
    {
        // 关闭超级粉丝服务窗口事件
        public Action WndOnclose;
        public WebWnd()
        {
            InitializeComponent();
            // Closing is raised for the icon button and for any other Close, so WndOnclose runs on
            // each close path.
            Closing += WebWnd_Closing;
        }

        void WebWnd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (WndOnclose != null)
                    WndOnclose();
            }
            catch (Exception)
            {
            }
        }

        public void NavigateTo(string sUrl)
        {
            try
            {
                // new Uri throws on a relative or malformed string. The exception is caught and
                // nothing is loaded.
                Wb.Navigate(new Uri(sUrl));
            }
            catch
            { }
        }

        private void IconButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Grid_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is down. The check avoids that, and the
                // catch covers the remaining cases.
                if (e.LeftButton == MouseButtonState.Pressed)
                    DragMove();
            }
            catch
            { }
        }
    }
}
