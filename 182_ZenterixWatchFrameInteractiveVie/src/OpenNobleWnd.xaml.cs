/*
 * Window that shows a web page for opening a noble subscription, with a floating image placed over
 * it. The caller must call InitOpenNobleWnd before the window loads, because Window_Loaded builds
 * the page's query string from the stored ids. On load the window subscribes to both controls'
 * completion events, navigates to a tokenized URL, sets the logo, and logs the URL. Two flags
 * record which control has finished, and whichever finishes second gives the floating image the
 * web control's float window as its owner, so the order does not matter.
 */
#region using declarations

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.Utility;
#endregion
namespace Zenterix.WatchFrame.InteractiveView
{
    /// <summary>
    /// OpenNobleWnd.xaml 的交互逻辑
    /// </summary>
    public partial class OpenNobleWnd
    {
        public OpenNobleWnd()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 开通贵族webload完成
        /// </summary>
        private bool _bNobleWebInitFinish;

        /// <summary>
        /// wap开通贵族url图片load完成
        /// </summary>
        private bool _bNobleImageInitFinish;

        /// <summary>
        /// 传进来的单身初始化wap开通贵族界面
        /// </summary>
        /// <param name="puid"></param>
        /// <param name="tid"></param>
        /// <param name="sid"></param>
        /// <param name="gameid"></param>
        public void InitOpenNobleWnd(long puid,long tid,long sid,long gameid)
        {
            try
            {
                Puid = puid;
                Tid = tid;
                Sid = sid;
                GameId = gameid;
            }
            catch (Exception)
            {

            }

        }

        /// <summary>
        /// Set by InitOpenNobleWnd and zero until then; these four values become the query
        /// parameters in the order anchor uid, channel, sub-channel, game.
        /// </summary>
        private long Puid { get; set; }

        private long Tid { get; set; }

        private long Sid { get; set; }

        private long GameId { get; set; }


        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The handlers are attached before navigation and image loading begin, so the
                // completion events can reach them.
                NobleWeb.InitialFinish += NobleWebInitFinish;
                FloatNobleImage.InitialFinish += NobleImageInitFinish;

                //方法1拼接url，传入puid tid等参数load wap url
                string strUri = "";
                // The test environment uses the http form of the page and every other environment
                // uses https; the query string is the same in both.
                if (Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment())
                {
                    strUri = String.Format("http://activity.example/gzopen/reChargeLayer.html?anchorUid={0}&channelId={1}&subChannelId={2}&gameid={3}", Puid, Tid, Sid, GameId);
                }
                else
                {
                    strUri = String.Format("https://activity.example/gzopen/reChargeLayer.html?anchorUid={0}&channelId={1}&subChannelId={2}&gameid={3}", Puid, Tid, Sid, GameId);
                }

                // When GetWebtokenUri returns an empty string, navigation is skipped, but the logo
                // is still set and the empty value is still logged.
                string uri = global::MsgBus.CenterInfo.Instance().GetWebtokenUri(strUri);

                if (uri.Length != 0)
                {
                    NobleWeb.Navigate(new Uri(uri));
                }

                FloatNobleImage.SetImage(new Uri("pack://application:,,,/Zenterix.WatchFrame.InteractiveView;Component/Resources/NobleWnd/logo.png"));

                // Logs the final URL with the flag false; the catch below logs the exception
                // message with the flag true.
                var msg = new Zenterix.MessageBus.CmdLog.TafLog(uri, false);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(msg);
            }
            catch (Exception ex)
            {
                var err = new Zenterix.MessageBus.CmdLog.TafLog(ex.Message, true);
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(err);
            }

        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove needs the left button to be held, so it is called only while the button
                // state is Pressed.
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
                Close();
            }
            catch (Exception)
            {
            }
        }
        private void NobleWebInitFinish(object sender, EventArgs e)
        {
            try
            {
                // The flag is set before the check, so whichever handler runs second sees both
                // flags true.
                _bNobleWebInitFinish = true;  
                if (_bNobleWebInitFinish && _bNobleImageInitFinish)            //wap贵族网页和hd贵族图片都load完
                {
                    FloatNobleImage.SetOwner(NobleWeb.GetFloatWindow());
                }
            }
            catch (Exception)
            {
            }
        }
      
        private void NobleImageInitFinish(object sender, EventArgs e)
        {
            try
            {
                _bNobleImageInitFinish = true;  
                if (_bNobleWebInitFinish && _bNobleImageInitFinish)            //wap贵族网页和hd贵族图片都load完
                {
                    FloatNobleImage.SetOwner(NobleWeb.GetFloatWindow());
                }
               
                // Copies the size, alignments and margin of the NobleImage placeholder so the
                // floating image covers the same spot; this runs on every image completion,
                // whatever the state of the web control.
                FloatNobleImage.setCtrlSize(new Size(NobleImage.Width, NobleImage.Height)); 
                FloatNobleImage.setCtrlVerticalAlignment(NobleImage.VerticalAlignment);
                FloatNobleImage.setCtrlHorizontalAlignment(NobleImage.HorizontalAlignment); 
                FloatNobleImage.setCtrlMargin(NobleImage.Margin);
            }
            catch (Exception )
            {
            }
        }
    }
}
