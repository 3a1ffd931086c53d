/*
 * Feedback window that records a problem category from radio buttons, a description and a QQ
 * contact. On send, after a login check, it packs these with the user, anchor and channel IDs and
 * the entry assembly version into a query string and hands the URL to the view model. The caller
 * should pass IDs through _initial before the user sends, or they stay zero and go out as empty
 * fields. A separate handler asks the message bus for a tokenised support-chat URL and opens it.
 */
using Zenterix.WatchFrame.Ui;
using System.Windows;
using GalaSoft.MvvmLight.Ioc;

using System.Windows.Input;
using static Zenterix.MessageBus.CommImpl;
using static Zenterix.MessageBus.NetImpl;
using Zenterix.WatchFrame.FeedBack;
using Zenterix.MessageBus.CmdWin;
using Zenterix.MessageBus.Login;
using System;
using System.Reflection;

namespace Zenterix.WatchFrame.FeedBack
{
    public partial class FeedBackWnd
    {
        /// <summary>
        /// Created in the constructor and used as DataContext, so the XAML bindings and the send
        /// request share this instance.
        /// </summary>
        FeedBackViewModel vm;
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }
        /// <summary>
        /// Read once when the window is constructed, so later login checks go through this same
        /// proxy object.
        /// </summary>
        private LoginProxy loginProxy = Zenterix.MessageBus.NetImpl.Impl.loginProxy;
        /// <summary>
        /// The default equals problem1's text, so sending before any radio is checked reports this
        /// category.
        /// </summary>
        private string Problem { get; set; } = "画面卡顿";
        public FeedBackWnd()
        {
            vm = new FeedBackViewModel();
            // DataContext is assigned before InitializeComponent, so bindings declared in XAML
            // resolve against vm as soon as they are created.
            DataContext = vm;
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Close();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Stores the anchor, channel and session IDs for SendBtn_Click; a zero anchor or channel
        /// ID is later sent as an empty value.
        /// </summary>
        public void _initial(  long _lPid, long _lTid, long _lSid)
        {
            try
            {
                lPid = _lPid;
                lTid = _lTid;
                lSid = _lSid;
            }
            catch 
            {
            }
        }

        /// <summary>
        /// 点击错误类型
        /// </summary>
        private void problem_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                ImageTextRadio radio = sender as ImageTextRadio;
                if (radio == null)
                {
                    return;
                }
                // Matched by control name; a radio whose name is outside problem1 to problem10
                // leaves the previous category in place.
                if (radio.Name == "problem1")
                {
                    Problem = "画面卡顿";
                }
                else if (radio.Name == "problem2")
                {
                    Problem = "声音和画面不同步";
                }
                else if (radio.Name == "problem3")
                {
                    Problem = "发送不了道具";
                }
                else if (radio.Name == "problem4")
                {
                    Problem = "花屏";
                }
                else if (radio.Name == "problem5")
                {
                    Problem = "产品建议";
                }
                else if (radio.Name == "problem6")
                {
                    Problem = "无限缓冲";
                }
                else if (radio.Name == "problem7")
                {
                    Problem = "有画面没声音";
                }
                else if (radio.Name == "problem8")
                {
                    Problem = "有声音没画面";
                }
                else if (radio.Name == "problem9")
                {
                    Problem = "黑屏";
                }
                else if (radio.Name == "problem10")
                {
                    Problem = "其他";
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 发送反馈
        /// </summary>
        private void SendBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // When not logged in, the toast shows the failure icon ("0"), and nothing is sent
                // or closed.
                if (!loginProxy.LoginArgs.bLogin)
                {
                    ToastWnd wnd = new ToastWnd();
                    wnd.ShowToastWindow("您还没有登陆，请先登陆", "0");
                    return;
                }

                //用户ID
                long lUid = 0;
                if (loginProxy.LoginArgs.lUid != 0)
                {
                    lUid = loginProxy.LoginArgs.lUid;
                }

                //描述
                string reporter = "";
                if (lUid != 0)
                {
                    // IDs longer than 12 digits go in bare, while shorter ones get an "id" prefix,
                    // e.g. 12345 becomes "id12345" and a 13-digit ID stays as is.
                    if (lUid.ToString().Length > 12) //如果是新ID
                    {
                        reporter += lUid.ToString();
                    }
                    else
                    {
                        reporter += "id" + lUid.ToString();
                    }
                }

                if (QQText.Text != "")
                {
                    // With no user ID this still prepends the separator, e.g. QQ 678 alone gives
                    // ";QQ678", while ID 12345 plus QQ 678 gives "id12345;QQ678".
                    reporter += ";";
                    reporter += "QQ" + QQText.Text;
                }

                if (reporter == "")  //如果都为空
                {
                    // "0" is the placeholder sent when neither a user ID nor a QQ number is
                    // available.
                    reporter = "0";
                }

                string details = problemDesc.Text;
                if (string.IsNullOrEmpty(details))
                {
                    // An empty description is sent as "1" so the fbDetails field is never blank.
                    details = "1";
                }
                //主播ID
                string pid = "";
                if (lPid != 0)
                {
                    pid = lPid.ToString();
                }
                //频道ID
                string sid = "";
                if (lTid != 0)
                {
                    // The channel ID is prefixed, e.g. 42 becomes "Tid:42", and it is sent in the
                    // ssid field.
                    sid = "Tid:"+lTid.ToString();
                }
                // The reported version comes from the executable that started the process, not
                // from this assembly.
                string appVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
                string data = string.Format("fbType={0}&fbDetails={1}&uid={2}&appVersion={3}&deviceType=9&anchorId={4}&ssid={5}", 
                                             Problem,
                                             details,
                                             reporter,
                                             appVersion,
                                             pid,
                                             sid);
                string url = string.Format("http://feedback.example/addFeedBack?{0}", data);
                // The window closes straight after the request is handed off, whatever the
                // request's result; if vm is null, it closes without sending.
                vm?.ReqFeedBackHttp(url);
                this.Close();
            }
            catch (System.Exception)
            {
            }
        }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // Dragging only while the left button is held lets the borderless window be moved
                // from any point that does not handle the click itself.
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// 点击 在线客服 回到客服聊天界面
        /// </summary>
        private void OnlineServiceTB_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string url = "";
                MessageBus.CmdLogin.WebTokenUrlReq req = new MessageBus.CmdLogin.WebTokenUrlReq();

                // The test environment and production use different support-chat base URLs; the
                // product and type parameters are the same.
                if (Zenterix.MessageBus.NetImpl.Impl.IsTestEnviroment())
                {
                    req.BaseUrl = "https://support-test.example/s/dist/tpl/kefupc.html?product=PC&typeId=2";
                }
                else
                {
                    req.BaseUrl = "https://support.example/webim/user/rd?product=PC&typeId=2";
                }

                // The callback fills url, and the check after SendMessage sees it only if the
                // callback has already run by the time SendMessage returns. Otherwise url is still
                // empty and no browser opens.
                req.act += (t) =>
                {
                    if (t == null)
                        return;

                    MessageBus.CmdLogin.WebTokenUrlRsp rsp = t as MessageBus.CmdLogin.WebTokenUrlRsp;
                    if (rsp != null)
                    {
                        url = rsp.WebTokenUrl;
                    }
                };

                Zenterix.MessageBus.CommImpl.Impl.SendMessage(req);

                if (url.Length > 0)
                {
                    // Process.Start on a URL string opens it with the system's default handler.
                    System.Diagnostics.Process.Start(url);
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
