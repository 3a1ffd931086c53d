/*
 * Feedback form bound to the shared settings view model. The caller supplies the room context
 * (pid, game id, source type) through _initial or the properties. Radio buttons pick the problem
 * category, and Send builds a query string from the user id, the description with device details,
 * an optional contact, the anchor id and a game ssid, then hands it to the view model and closes.
 * Other controls open the support page, join a group, or post an update-check message.
 */
using DaldeVio.TitleBar.Setting.ViewModel;
using Zenterix.SettingModel.Ui;
using System;
using System.Diagnostics;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace DaldeVio.TitleBar.Setting.Windows
{
    /// <summary>
    /// FeedBackWnd.xaml 的交互逻辑
    /// </summary>
    public partial class FeedBackWnd : Window
    {
        public long lPid { set; get; }
        public int iGameId { set; get; }
        public int iSourceType { set; get; }
        /// <summary>
        /// 标识反馈问题类型
        /// </summary>
        private string Problem { set; get; } = "其他";

        public bool bIsVideoShow { set; get; }

        public FeedBackWnd()
        {

            // DataContext is set before InitializeComponent, so the bindings it creates find the
            // singleton view model already in place.
            this.DataContext = ViewModel.SettingViewModel.Instance;
            InitializeComponent();
            // Hooked to Loaded because the window's HwndSource is only available once the window
            // has been created.
            Loaded += FeedBackWnd_Loaded;
            UseLayoutRounding = true;
        }

        private void FeedBackWnd_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                //解决CPU使用率过高的问题
                if (BelvaTra.FXService.Instance.bUseSoftwareRenderMode == true)
                {
                    var winSource = PresentationSource.FromVisual(this) as HwndSource;
                    if (winSource != null && winSource.CompositionTarget != null)
                    {
                        // Only this window's render target is switched to software rendering.
                        winSource.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 响应窗口关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
        /// Sets the context that SendBtn_Click puts into anchorId and ssid. Without this call,
        /// anchorId is empty and ssid reads "gameid:0:0".
        /// </summary>
        public void _initial(long _lPid,int gameId,int sourceType)
        {
            try
            {
                lPid = _lPid;
                iGameId = gameId;
                iSourceType = sourceType;
            }
            catch
            {

            }
        }
        #region 控件响应
        ////问题选择逻辑
        private void problem_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                ImageTextRadio selected = sender as ImageTextRadio;
                if (selected == null) 
                {
                    return;
                }

                // Matched against the radio buttons' control names. An unknown name leaves Problem
                // unchanged, and its starting value is the same text as problem11.
                switch (selected.Name)
                {
                    case "problem1":
                        this.Problem = "画面卡顿";
                        break; 
                    case "problem2":
                        this.Problem = "声音和画面不同步";
                        break;
                    case "problem3":
                        this.Problem = "发送不了道具";
                        break;
                    case "problem4":
                        this.Problem = "花屏";
                        break;
                    case "problem5":
                        this.Problem = "产品建议";
                        break;
                    case "problem6":
                        this.Problem = "无限缓冲";
                        break;
                    case "problem7":
                        this.Problem = "有画面没声音";
                        break;
                    case "problem8":
                        this.Problem = "有声音没画面";
                        break;
                    case "problem9":
                        this.Problem = "黑屏";
                        break;
                    case "problem10":
                        this.Problem = "开播问题";
                        break;
                    case "problem11":
                        this.Problem = "其他";
                        break;
                    default:
                        break;
                }


            }
            catch (Exception)
            {

            }
        }

        //发送反馈的点击响应
        private void SendBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string feedbackuid = "";
                // A logged-in user is identified by uid; otherwise the anonymous uid is sent with
                // an "An:" prefix.
                if (BelvaTra.FXService.Instance.lUid != 0)
                {
                    feedbackuid += BelvaTra.FXService.Instance.lUid.ToString();
                }
                else
                {
                    feedbackuid = feedbackuid + "An:" + BelvaTra.FXService.Instance.lAnonymousUid.ToString();
                }

                if (feedbackuid == "")
                {
                    feedbackuid = "0";
                }

                string stdet = this.problemDesc.Text;
                if (string.IsNullOrEmpty(stdet))
                {
                    // An empty description is sent as "1".
                    stdet = "1";
                }

                string lastPlayerVer = DaldeVio.Helpers.UnityHelper.GetLatestPlayerVersion();
                // Device details are appended after the user's text, giving for example "lag ,
                // player ver:… OS:… CPU:… GPU:… M:…".
                stdet = $"{stdet} , player ver:{lastPlayerVer} OS:{BelvaTra.Management.Utils.GetOsVersion()} CPU:{BelvaTra.Management.Utils.GetCpuName()} " +
                    $"GPU:{BelvaTra.Management.Utils.GetGraphicsCard()} M:{BelvaTra.Management.Utils.GetPhysicalMemory()}";

                if (this.QQText.Text != "")
                {
                    // The contact is added only when the box is not empty.
                    stdet = stdet + " QQ:" + this.QQText.Text;
                }

                String stAnchorID = "";
                if (lPid != 0)
                {
                    // A pid of 0 leaves anchorId empty in the query.
                    stAnchorID = lPid.ToString();
                }

                // For example, game id 2 and source type 1 give "gameid:2:1".
                string stGameSsid = string.Format("gameid:{0}:{1}", iGameId, iSourceType);

                String cli = BelvaTra.FXService.Instance.ExeVersion;
                // The description and contact are URL encoded; the other values are inserted as they are.
                string url = String.Format("fbType={0}&fbDetails={1}&uid={2}&appVersion={3}&deviceType=9" +
                "&appId=200&anchorId={4}&ssid={5}", Problem, Uri.EscapeDataString(stdet), Uri.EscapeDataString(feedbackuid), cli, stAnchorID, stGameSsid);
                string httphead = "http://feedback.example/addFeedBack?" + url;

                LogHelper.LogInfo(stdet);

                // The view model receives the full URL plus the category and the raw description
                // without the device details. If anything above throws, the catch swallows it and
                // the window stays open.
                TitleBar.Setting.ViewModel.SettingViewModel.Instance?.ReqFeedBackHttp(httphead, Problem, problemDesc.Text, bIsVideoShow);
                this.Close();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 响应窗口移动
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
                {
                    // Same drag handling as in the about dialog: DragMove only while the left
                    // button is pressed.
                    DragMove();
                }
            }
            catch (Exception)
            {
            }
        }

        private void OnlineServiceTB_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var url = $@"https://support.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2";
                // The dev environment selects the test support host. For a logged-in user, the
                // address is then passed through GetWebTokenUri.
                if (BelvaTra.FXService.Instance.bDevEnv)
                {
                    url = $@"https://support-test.example/s/dist/tpl/kefupc.html?product=HYPC&typeId=2";
                }
                var final = url;
                if (BelvaTra.FXService.Instance.bLogined)
                {
                    final = BelvaTra.Login.LoginService.Instance.GetWebTokenUri(url);
                }
                if (final.Length > 0)
                {
                    // Shell execute opens the address with the system's default handler; an empty
                    // address is skipped.
                    Process.Start(new ProcessStartInfo(final) { UseShellExecute = true });
                }

                BelvaTra.Report.WelriTo.ReportEvent("Click/Audience/LiveRoom/Feedback/CustomerService", "点击/观众端/直播间/反馈/在线客服");
            }       
            catch (Exception)
            {

            }
        }

        private void onAddQQGroupClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                var url = $@"https://qm.qq.com/cgi-bin/qm/qr?k=YOUR_QQ_GROUP_KEY&jump_from=webapi";
                // Opened through the shell in the same way, then the click is reported.
                Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
                BelvaTra.Report.WelriTo.ReportEvent("usr/click/addqqgroup/feedback", "");
            }
            catch
            { 
            }
        }

        private void CheckUpdate_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The update check is not done here; an EnterUpdate request for "pc_exe" is posted
                // on the local message bus.
                var msg = new VelreNex.SolvoVo.EnterUpdate() { sProName = "pc_exe" };
                BelvaTra.MsgBus.MsgService.PostMsg(msg, BelvaTra.MsgBus.MsgBusCrossMode.Local);
                BelvaTra.Report.WelriTo.ReportEvent("usr/click/checkupdate/feedback", "");
            }
            catch
            {
            }
        }
    }
    #endregion
}
