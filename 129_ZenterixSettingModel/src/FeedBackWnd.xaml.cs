/*
 * Collects a feedback report: a problem category chosen by radio buttons, a free-text description
 * and optional QQ contact, then builds a query string and hands the full request address to the
 * shared SettingViewModel before closing. Callers are expected to call _initial after construction
 * so the ids used in the request are set; otherwise they stay 0 and their parameters are sent
 * empty. A separate link opens the online support page with a login token attached. Every handler
 * swallows exceptions, so a failure leaves the window as it was.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using static BelvaTra.Kit.Config;
using BelvaTra.Login;
using BelvaTra.Report;
using Zenterix.SettingModel.ViewModel;
using Zenterix.SettingModel.Ui;
using Zenterix.MsgBus;

namespace Zenterix.SettingModel
{
    public partial class FeedBackWnd
    {
        public long lPid { get; set; }
        public long lTid { get; set; }
        public long lSid { get; set; }

        /// <summary>
        /// Default category, matching the label that problem10 sets, so sending without picking a
        /// radio still has a type.
        /// </summary>
        private string Problem { get; set; } = "其他";

        private readonly SettingViewModel vm;
        public FeedBackWnd()
        {
            vm = SettingViewModel.Instance;
            DataContext = vm;
            InitializeComponent();

            //禁用抗锯齿
            UseLayoutRounding = true;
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
        /// Stores the ids used later by SendBtn_Click; lPid becomes anchorId and lTid becomes ssid.
        /// </summary>
        public void _initial(long _lPid, long _lTid, long _lSid)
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
        /// Shared Checked handler for all category radios; it maps the sender's control name to a
        /// fixed label, and an unknown name leaves the previous value.
        /// </summary>
        private void problem_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                var radio = sender as ImageTextRadio;
                if (radio == null)
                {
                    return;
                }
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
            catch (Exception)
            {
            }
        }

        private void SendBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Builds the contact string: a uid longer than 12 digits is used bare, a shorter
                // one gets an "id" prefix, e.g. 12345 gives "id12345", and a QQ entry "678" then
                // makes "id12345;QQ678".
                var uid = CenterInfo.Instance.UserInfo.lCurUid;
                var dest = "";
                if (uid != 0)
                {
                    if (uid.ToString().Length > 12)
                                dest += uid.ToString();
                    else
                                dest = dest + "id" + uid.ToString();
                }

                if (QQText.Text != "")
                {
                    dest += ";";
                    dest = dest + "QQ" + QQText.Text;
                }

                // Only when neither a uid nor a QQ value was added does the anonymous uid,
                // prefixed "an:", identify the sender.
                if (String.IsNullOrEmpty(dest))
                {
                    dest = "an:" + MsgBus.CenterInfo.Instance.UserInfo.lAnonymousUid.ToString();
                }

                var details = problemDesc.Text;
                if (String.IsNullOrEmpty(details))
                {
                    // An empty description is replaced by "1" so fbDetails always carries a value.
                    details = "1";
                }
                var userId = "";
                if (lPid != 0)
                {
                    userId = lPid.ToString();
                }

                var ssid = "";
                if (lTid != 0)
                {
                    ssid = "Tid:" + lTid.ToString();
                }

                // Version of the entry assembly; if there is no entry assembly the value is null
                // and appVersion is sent empty.
                var sAppVer = Assembly.GetEntryAssembly()?.GetName().Version.ToString();
                // The description and contact are URL escaped; the other values are inserted as they are.
                var param = String.Format("fbType={0}&fbDetails={1}&uid={2}&appVersion={3}&deviceType=17&appId=200&anchorId={4}&ssid={5}",
                    Problem, Uri.EscapeDataString(details), Uri.EscapeDataString(dest), sAppVer, userId, ssid);
                var execUrlStr = String.Format("http://feedback.example/addFeedBack?{0}", param);
                // The request itself is made by the view model; the window closes right after
                // handing it over without waiting for a result.
                vm?.ReqFeedBackHttp(execUrlStr);
                Close();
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
                if (e.ButtonState == MouseButtonState.Pressed) DragMove();
            }
            catch (Exception)
            {
            }
        }

        private void OnlineServiceTB_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var uri = "https://support.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2";
                // The test environment uses its own support page.
                if (Impl.IsInTestEnvironment())
                {
                    uri = "https://support-test.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2";
                }
                // The page is opened only if the login service returned a non-empty address; the
                // click is reported either way.
                var url = LoginService.Instance.GetWebTokenUri(uri);
                if (url.Length > 0)
                {
                    // UseShellExecute is needed so Process.Start opens the address in the default
                    // browser rather than treating it as an executable.
                    Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                }
                ReportProxy.WelritoEvent("Click/Audience/LiveRoom/Feedback/CustomerService", "点击/观众端/直播间/反馈/在线客服");
            }
            catch (Exception)
            {
            }
        }
    }
}
