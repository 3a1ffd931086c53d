/*
 * Code-behind for a window that hosts a web page for opening a guard. The owner must call
 * InitGuildWnd with the user id, guard type, channel id and game id before the window loads. On
 * load, those values go into the query string of a base URL, which is sent as a web-token request,
 * and the token URL from the reply is loaded into the embedded browser. The request URL, or any
 * exception message, is posted as a TafLog. Pressing the left button anywhere on the window drags
 * it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.MessageBus;
using Zenterix.MessageBus.CmdLog;
using Zenterix.WatchFrame.InformationView.ViewModel;

namespace Zenterix.WatchFrame.InformationView
{
    public partial class GuardWnd : Window
    {
        public GuardWnd()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 打开守护类型
        /// </summary>
        private int GuardType { get; set; } = 1;
        /// <summary>
        /// 开通守护的用户id
        /// </summary>
        private long Puid { get; set; }
        /// <summary>
        /// 直播间id
        /// </summary>
        private long Tid { get; set; }
        /// <summary>
        /// 游戏id
        /// </summary>
        private long GameId { get; set; }

        /// <summary>
        /// 初始化窗口参数
        /// </summary>
        /// <param name="puid"></param>
        /// <param name="type"></param>
        /// <param name="tid"></param>
        /// <param name="gameid"></param>
        public void InitGuildWnd(long puid, int type,long tid,long gameid)
        {
            try
            {
                // These values are only stored. Window_Loaded reads them once, so calling this
                // after load does not change the page.
                Puid = puid;
                GuardType = type;
                Tid = tid;
                GameId = gameid;
            }
            catch (Exception ex)
            {
                
            }
        }

        /// <summary>
        /// 窗口加载,先获取token信息,再构建超链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                string aimUrl = "";
                var webTokenReq = new Zenterix.MessageBus.CmdLogin.WebTokenUrlReq();
                webTokenReq.BaseUrl = "https://hd.streamsite.example/guardOpen/index.html"
                                                    + "?uid="+Puid+"&type="+GuardType + "&channelId="+Tid+"&gameid="+GameId+"&source=pc";
                // The callback ignores a null reply or a reply that is not a WebTokenUrlRsp, and
                // aimUrl then stays empty.
                webTokenReq.act += (obj) =>
                {
                    if (obj == null)
                        return;

                    var tmp = obj as Zenterix.MessageBus.CmdLogin.WebTokenUrlRsp;
                    if (tmp != null)
                    {
                        aimUrl = tmp.WebTokenUrl;
                    }

                };

                //获取webtoken
                CommImpl.Impl.SendMessage(webTokenReq);
                // aimUrl is read as soon as SendMessage returns, so the page loads only if the
                // reply callback has already run by then. An empty value skips navigation, but the
                // request is still logged.
                if (aimUrl.Length>0)
                {
                    GuardWeb.Navigate(new Uri(aimUrl)); // 跳转到请求页面
                }


                // Logs the request's base URL with the flag false. The catch block below logs an
                // exception message with the flag true.
                var log = new TafLog(webTokenReq.BaseUrl, false);
                CommImpl.Impl.PostMessage(log);
            }
            catch (Exception ex)
            {
                var log = new TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove may only be called while the left button is pressed, hence this check.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
            }
        }
    }
}
