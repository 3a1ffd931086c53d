/*
 * Shows a web page in a window that can be dragged from any point. The constructor builds a
 * WebViewAdapter, choosing the engine from a shared setting, and puts it in the gdWeb grid.
 * InitGuildWnd stores the ids and type. On load, those values go into a query string, CenterInfo
 * turns it into a tokenised URL, and the adapter opens it. InitGuildWnd must run before the window
 * loads, or the URL carries the defaults (type 1, ids 0).
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Zenterix.MsgBus;
using BelvaTra.Kit;
using BelvaTra.Log;

namespace Zenterix.Recharge.Guard
{
    /// <summary>
    /// GuardWnd.xaml 的交互逻辑
    /// </summary>
    public partial class GuardWnd : Window
    {
        private WebViewAdapter adapterWebView;
        /// <summary>
        /// Stays 1 whenever InitGuildWnd is not called or fails before it assigns the type.
        /// </summary>
        private int GuardType { get; set; } = 1;

        //构造
        public GuardWnd()
        {
            InitializeComponent();
            try
            {

                bool bUseIEPriority = CenterInfo.Instance.bIEPriority;
                adapterWebView = new WebViewAdapter(bUseIEPriority);
                Logging.Impl.Info($"use ie:{bUseIEPriority}");
                // If building the adapter throws, adapterWebView stays null, and Window_Loaded's
                // null-conditional call skips navigation.
                adapterWebView.AddGridParrent(gdWeb);
  
            }
            catch
            {
                //ignore
            }
        }

        private double _pixelPerDip = 1;    //屏幕的dpi比例        

        private long Puid { get; set; }             //开通的目标

        private long Tid { get; set; }

        private long GameId { get; set; }

        //初始化窗口信息
        public void InitGuildWnd(long puid, int type, long tid, long gameid)
        {
            try
            {
                // The DPI is read first, so if it throws, none of the ids below are assigned.
                _pixelPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;
                this.Puid = puid;
                this.GuardType = type;  
                this.Tid = tid;
                this.GameId = gameid;
            }
            catch (Exception)
            {

            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {

                string navString = $"https://events.example/guardOpen/index.html?uid={this.Puid}&type={this.GuardType}&channelId={Tid}&gameid={GameId}&source=pc";
                string strNav = CenterInfo.Instance.GetWebtokenUri(navString);
                // An empty result stops the load before navigating or logging.
                if (strNav.Length == 0) return;
                adapterWebView?.NavigateUrl(strNav);
                if (Config.Impl.IsInTestEnvironment())
                {
                   // Logs the URL as it was before the token was added, not the one navigated to.
                   Logging.Impl.Info("web url :" + navString);
                }
            }
            catch (Exception)
            {

            }
        }

        //重载拖动，任意位置

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)

        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, so it runs only while the button
                // is pressed.
                if (e.ButtonState == MouseButtonState.Pressed)

                {
                    this.DragMove();
                }
            }
            catch (Exception)
            {

            }
        }


        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception)
            {

            }
        }
    }

}
