/*
 * A draggable window that shows a web page for the stored ids in its embedded browser.
 * InitGuildWnd only stores the user id, type, channel id and game id. Window_Loaded puts those
 * four values into a fixed page URL and passes it to CenterInfo's GetWebtokenUri. The browser
 * navigates only when the returned string is non-empty. It then posts a log message with the
 * unconverted URL. InitGuildWnd must run before the window loads, or the query string carries 0
 * for every id and 1 for the type. Every handler swallows its exceptions, and only Window_Loaded
 * logs the exception message.
 */
using Zenterix.MessageBus;
using MsgBus;
using System;
using System.Windows;
using System.Windows.Input;

namespace Zenterix.LiveInfoContainer
{
    /// <summary>
    /// GuardWnd.xaml 的交互逻辑
    /// </summary>
    public partial class GuardWnd : Window
    {
        /// <summary>
        /// Defaults to 1, so a window loaded without InitGuildWnd still sends type=1 in the query
        /// string.
        /// </summary>
        private int GuardType { get; set; }= 1;//守护类型
        public GuardWnd()
        {
            InitializeComponent();
        }
        private long Puid
        {
            get;
            set;
        }
        private long Tid
        {
            get;
            set;
        }
        private long GameId {get;set;}
        /// <summary>
        /// Only stores the values; nothing is fetched until Window_Loaded, so calling this after
        /// the window has loaded has no effect on the page shown.
        /// </summary>
        public void InitGuildWnd(long puid, int type,long tid,long gameid)
        {
            try
            { 
                Puid = puid; 
                 GuardType=type;
                Tid = tid;
                GameId = gameid;
            }
            catch (Exception )
            {
            }
        }
        
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                CmdLogin.WebTokenUrlReq tWUR = new CmdLogin.WebTokenUrlReq();
                string url = $"https://hd.guard-portal.example/guardOpen/index.html?uid={Puid}&type={GuardType}&channelId={Tid}&gameid={GameId}&source=pc";
                // Navigation happens only for a non-empty result; an empty string leaves the
                // browser blank, but the log below is still posted.
                string strNewUrl = CenterInfo.Instance().GetWebtokenUri(url);
                if (strNewUrl.Length > 0)
                {
                    this.GuardWeb.Navigate(new Uri(strNewUrl));
                }
                // The log carries the URL as built above, not the converted one, with the second
                // argument false; the catch path posts the exception message with true.
                CmdLog.TafLog log = new CmdLog.TafLog(url, false);
                CommImpl.Impl.PostMessage(log);
            }
            catch (Exception ex)
            {
                CmdLog.TafLog log = new CmdLog.TafLog(ex.Message, true);
                CommImpl.Impl.PostMessage(log);
            }
        }
        
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove is only valid while the left button is down, which is why the pressed
                // state is checked first.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// 关闭按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception )
            {
            }
        }
    }
}
