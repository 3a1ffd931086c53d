/*
 * Shows an online support page in an embedded browser: when the window loads, it asks the message
 * bus for a token-bearing URL built from a fixed base address and navigates to it. Dragging
 * anywhere with the left button moves the window, and the close button closes it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLogin;

namespace Zenterix.Setting.Layout
{
    /// <summary>
    /// OnlieServiceWnd.xaml 的交互逻辑
    /// </summary>
    public partial class OnlineServiceWnd
    {
        public OnlineServiceWnd()
        {
            InitializeComponent();
            // Snaps layout to whole device pixels so edges and text render sharply.
            UseLayoutRounding = true;
        }

        /// <summary>
        /// 嵌入客服链接
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Stays empty unless the response callback assigns it, and an empty value skips
                // navigation.
                string url = "";
              
                var req = new WebTokenUrlReq
                {
                    BaseUrl = "http://support.example/s/home/online.html?product=ZENTERIX_PC&source=PC&typeId=46"
                };
                // The callback ignores null and any object that is not a WebTokenUrlRsp.
                req.act += obj =>
                {
                    if (obj == null)
                        return;

                    var res = obj as WebTokenUrlRsp;
                    if (res != null)
                        url = res.WebTokenUrl;
                };
                CommImpl.Impl.SendMessage(req);
                // Checked right after SendMessage returns, so only a URL the callback set by then
                // is used.
                if (url.Length > 0)
                {
                    OnlieWeb.Navigate(new Uri(url));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 响应鼠标左键点击事件
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);

                // DragMove throws unless the left button is still held, hence this check.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 点击关闭
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
