/*
 * Collects a feedback report from the user and sends it as an HTTP GET query through the view
 * model, and also opens an online support page. The caller passes IDs through _initial, a radio
 * handler records the chosen problem category, and the send button turns login state, form text,
 * those IDs and the entry assembly version into one query string. Every handler swallows its own
 * exceptions, so a failure leaves the window open and silent.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Zenterix.Utility;
using Zenterix.WatchFrame.Ui;
using static Zenterix.MessageBus.NetImpl;
using System.Windows.Controls;
using Zenterix.MessageBus.Login;
using Zenterix.MessageBus.CmdReport;

namespace Zenterix.WatchFrame.FeedBack
{
    /// <summary>
    /// FeedBackWnd
    /// </summary>
    public partial class FeedBackWnd : Window
    {
        /// <summary>
        /// Set through _initial; SendBtn_Click sends lPid as anchorId and lTid as the ssid value,
        /// and leaves either one empty when it is 0.
        /// </summary>
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }

        FeedBackViewModel vm;
        /// <summary>
        /// Sent as fbType. It starts with the label that problem10 sets, so sending with no radio
        /// checked reports that category.
        /// </summary>
        private string Problem { get; set; } = "其他";
        /// <summary>
        /// Read once, when the window is constructed; SendBtn_Click takes the user id from its
        /// LoginArgs.
        /// </summary>
        LoginProxy loginProxy = Impl.loginProxy;

        public FeedBackWnd()
        {
           // The view model becomes the DataContext before InitializeComponent, so bindings in the
           // XAML find it as soon as they load.
           vm = new FeedBackViewModel();
           this.DataContext = vm;
           InitializeComponent();
           this.UseLayoutRounding = true;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
               this.Close();
            }
            catch(Exception)
            {
            }
        }
        /// <summary>
        /// Call this before the user sends. Otherwise lPid and lTid stay 0 and anchorId and ssid go
        /// out empty.
        /// </summary>
        public void _initial(long _lPid, long _lTid, long _lSid)
        {
            try
            {
                this.lPid = _lPid;
                this.lTid = _lTid;
                this.lSid = _lSid;
            }
            catch(Exception)
            {
            }
        }
        private void problem_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // One handler serves all the category radios and tells them apart by control Name.
                // A Name outside problem1 to problem10 leaves Problem unchanged.
                ImageTextRadio radio = sender as ImageTextRadio;
                if (radio == null)
                   return;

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
                else if(radio.Name == "problem9")
                {
                    Problem = "黑屏";
                }
                else if(radio.Name == "problem10")
                {
                    Problem = "其他";
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void SendBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
               // A user id of 0 counts as not logged in and adds nothing to the uid field.
               long Uid = 0;
               if (loginProxy.LoginArgs.lUid!= 0)
               {
                   Uid = loginProxy.LoginArgs.lUid;
               }
               string Lid = "";
                if ( Uid != 0)
                {
                    // Ids longer than 12 digits go in bare, shorter ones get an "id" prefix. For
                    // example, uid 12345 with QQ text 678 gives "id12345;QQ678".
                    if (Uid.ToString().Length > 12 )
                    {
                        Lid += Uid.ToString();
                    }
                    else
                    {
                        Lid = Lid +"id" + Uid.ToString();
                    }
                    Lid += ";";
                }
                if (QQText.Text != "")
                {
                    Lid = Lid + "QQ" +  QQText.Text;
                }
                // With no login and no QQ text, the uid field falls back to "0" instead of going
                // out empty.
                if (Lid == "")
                {
                   Lid = "0";
                }

               string FeedBackType = Problem;

               string str = problemDesc.Text;
               // An empty description is replaced by "1", so fbDetails is never blank.
               if (string.IsNullOrEmpty(str))
               {
                   str = "1";
               }

               string Pid = "";
               if (lPid != 0)
               {
                   Pid = lPid.ToString();
               }

               string Sid = "";
                if (lTid != 0)
                {
                    Sid = "Tid:" + lTid.ToString();
                }

               // Uses the version of the process's entry assembly, not of this library.
               string AppVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();

               // The description and uid are URL encoded; the other values are inserted as they are.
               string requestParam = string.Format("fbType={0}&fbDetails={1}&uid={2}&appVersion={3}&deviceType=9&anchorId={4}&ssid={5}", FeedBackType, Uri.EscapeDataString(str), Uri.EscapeDataString(Lid), AppVersion, Pid, Sid);
               string url = "http://feedback-log.example/addFeedBack" + "?" + requestParam;

                // The window closes right after this call returns, so no result of the request is
                // shown here.
                vm?.ReqFeedBackHttp(url);
                this.Close();
            }
            catch (Exception ex)
            {

            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove is only called while the left button is still down, because DragMove
                // throws when it is not.
                if (e.ButtonState == MouseButtonState.Pressed)
                    DragMove();
            }
            catch (Exception ex)
            {
            }
        }
        private void OnlineServiceTB_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string url = "";

                MessageBus.CmdLogin.WebTokenUrlReq tokenReq = new MessageBus.CmdLogin.WebTokenUrlReq();
                // The test or production support base URL is chosen from the message bus
                // environment flag.
                if (MessageBus.NetImpl.Impl.IsTestEnviroment())
                {
                    tokenReq.BaseUrl = "https://support-test.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2";
                }
                else
                {
                    tokenReq.BaseUrl = "https://support.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2";
                }
                // The callback writes the captured url. This takes effect only if it has run by
                // the time SendMessage returns.
                tokenReq.act += (obj) =>
                {
                    if (null == obj)
                        return;

                    var tokenRes = obj as MessageBus.CmdLogin.WebTokenUrlRsp;
                    if (tokenRes != null)
                    {
                        url = tokenRes.WebTokenUrl;
                    }
                };
                MessageBus.CommImpl.Impl.SendMessage(tokenReq);

                //report
                MessageBus.CommImpl.Impl.PostMessage(new MessageBus.CmdReport.ClickEvent()
                {
                    sEventKey = "Audience/LiveRoom/Feedback/CustomerService",
                    sEventDes = "点击/观众端/直播间/反馈/在线客服"
                });

                // If no token URL arrived in time, url is still empty and no browser is started.
                if(url.Length > 0)
                {
                    System.Diagnostics.Process.Start(url);
                }
            }
            catch(Exception ex)
            {
            }
        }
    }
}
